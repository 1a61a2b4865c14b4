/*
 * Plays an opening sound each time the can is enabled and a hit sound on its first collision only,
 * then deactivates the object four seconds after enabling. Enabling it again resets the hit flag.
 */
using UnityEngine;

public class CanLogic : MonoBehaviour {

    public AudioClip openCan;
    public AudioClip canHit;
    public bool alreadyHitGround;

    private void OnEnable()
    {
        GetComponent<AudioSource>().PlayOneShot(openCan);
        alreadyHitGround = false;
        Invoke("Disable", 4.0f);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(!alreadyHitGround)
        {
            GetComponent<AudioSource>().PlayOneShot(canHit);
            alreadyHitGround = true;
        }
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }
}
