/*
 * Handles an enemy projectile that expires after 5 seconds. A touched player or follower takes
 * Damage; any other trigger contact plays a hit animation and freezes the projectile in place.
 */
using UnityEngine;

public class BlastCollisionScript : MonoBehaviour
{
    public float Damage;

    private Rigidbody RB;
    private Animator anim;

    public AudioClip Impact;

    void Start()
    {
        RB = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();

        Destroy(gameObject, 5);
    }

    //Hit player//

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2")
        {
            other.SendMessage("AttackHit", Damage);
        }

        else
        {
            anim.SetTrigger("HasHit");

            RB.isKinematic = true;
        }

        // Runs on every trigger contact, but PlaySFX skips it while the source is already playing.
        PlaySFX(Impact);
    }

    void PlaySFX(AudioClip NewClip)
    {
        if(!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = NewClip;
            GetComponent<AudioSource>().Play();
        }
    }

    void Destroy()
    {
        Destroy(gameObject);
    }
}
