/*
 * When the player first enters its trigger, the collider switches itself off and the parent object
 * is destroyed if fewer than numFollowers follower1 and follower2 objects exist.
 */
using UnityEngine;

public class Balancer : MonoBehaviour
{

    public int numFollowers;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<BoxCollider>().enabled = false;

            if (GameObject.FindGameObjectsWithTag("follower1").Length + GameObject.FindGameObjectsWithTag("follower2").Length < numFollowers)
            {
                Destroy(transform.parent.gameObject);
            }
        }
    }
}
