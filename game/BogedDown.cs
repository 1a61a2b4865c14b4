/*
 * Sends BogDown to each collider inside this trigger every physics step, and BogExit when it
 * leaves; objects without those methods are ignored.
 */
using UnityEngine;

public class BogedDown : MonoBehaviour
{
    private void OnTriggerStay(Collider col)
    {
        col.gameObject.SendMessage("BogDown", SendMessageOptions.DontRequireReceiver);
    }

    private void OnTriggerExit(Collider col)
    {
        col.gameObject.SendMessage("BogExit", SendMessageOptions.DontRequireReceiver);
    }
}
