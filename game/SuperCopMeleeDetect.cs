/*
 * When a player or follower enters this trigger, it tells the parent cop it has something to
 * melee.
 */
using UnityEngine;

public class SuperCopMeleeDetect : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2" || other.gameObject.tag == "follower")
        {

            this.gameObject.transform.parent.SendMessage("SomethingToMelee");

        }
    }

}
