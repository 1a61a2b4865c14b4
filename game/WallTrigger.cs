/*
 * When the Player-tagged object enters, fires the Hide animator trigger and shakes the camera held
 * by the Cameraman-tagged object.
 */
using UnityEngine;

public class WallTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<Animator>().SetTrigger("Hide");
            //Camera shake, ouch
            GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>().CameraShake(.05F, 1.1f);
        }
    }

}
