/*
 * The first player or follower to enter makes the parent cop jump toward them, and then this
 * trigger turns itself off.
 */
using UnityEngine;

public class SuperCopStartTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2" || other.gameObject.tag == "follower")
        {

            this.gameObject.transform.parent.SendMessage("Jump", other.gameObject.transform.position);

            this.gameObject.SetActive(false);

        }
    }
}
