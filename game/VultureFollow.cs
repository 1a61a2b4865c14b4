/*
 * The first Player-tagged object to enter the trigger broadcasts StartVulture to this object and
 * its children, once only.
 */
using UnityEngine;

public class VultureFollow : MonoBehaviour
{
    private bool alreadyTriggered;

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player" && !alreadyTriggered)
        {
            alreadyTriggered = true;

            BroadcastMessage("StartVulture");
        }
    }

}
