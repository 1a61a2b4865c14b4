/*
 * Acts as a damaging trigger. Characters tagged Player, follower1 or follower2 start this object's
 * sound on entry, and decoration-layer objects or objects tagged Propane Tank get one AttackHit of
 * 50. While a character stays inside it gets AttackHit every physics step with blood playing; on
 * exit the pitch returns to 1 and the blood stops.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour
{
    public int Damage;
    public ParticleSystem bloodSpray;
    public AudioSource chainsawSound;
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2")
        {
            GetComponent<AudioSource>().Play();
        }

        if(other.gameObject.layer == LayerMask.NameToLayer("decoration") || other.gameObject.tag == "Propane Tank")
        {
            other.gameObject.SendMessage("AttackHit", 50f, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag =="Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2")
        {
            other.gameObject.SendMessage("AttackHit", Damage * 0.7);
            if (chainsawSound.pitch > 0.9f)
            {
                // Pitch drops 0.0001 per step while above 0.9, so going from 1 to 0.9 takes about
                // 1000 steps of contact.
                chainsawSound.pitch -= 0.0001f;
            }
            bloodSpray.Play();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2")
        {
            chainsawSound.pitch = 1;
            bloodSpray.Stop();
        }
    }
}
