/*
 * Each time this object is enabled, waits 0.9 seconds, sphere-casts forward with radius 1.75
 * against the badguy layer and broadcasts JoinConversation to the first object hit and its
 * children.
 */
using UnityEngine;

public class ConversationStarter : MonoBehaviour
{
    void OnEnable()
    {
        Invoke("StartConvo",0.9f);
    }

    void StartConvo()
    {
        RaycastHit hit;

        int layerMask = 1 << LayerMask.NameToLayer("badguy");

        if (Physics.SphereCast(gameObject.transform.position, 1.75f, transform.forward, out hit, Mathf.Infinity, layerMask))

        {
            hit.transform.gameObject.BroadcastMessage("JoinConversation", SendMessageOptions.DontRequireReceiver);
        }
    }
}
