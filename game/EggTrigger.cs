/*
 * Sends Talk to any collider entering this trigger; objects without a Talk receiver are ignored.
 */
using UnityEngine;

public class EggTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
            other.gameObject.SendMessage("Talk",SendMessageOptions.DontRequireReceiver);
    }
}
