/*
 * Spawns stickyFire copies at this object's position when colliders touch its trigger, and sends
 * the player a hit of 2 on entry.
 */
using UnityEngine;

public class FireHurts : MonoBehaviour
{
    public GameObject stickyFire;
    bool firstBurnt;
    bool secondBurnt;

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            col.SendMessage("AttackHit",2);
            Instantiate(stickyFire, transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Runs for any collider, but the two flags are never reset, so this spawns at most two
    /// stickyFire copies over the component's lifetime.
    /// </summary>
    void OnTriggerStay (Collider other)
    {
        if(firstBurnt == false){
            firstBurnt = true;
            Instantiate(stickyFire, transform.position, Quaternion.identity);
        }
        else if(secondBurnt == false)
        {
            secondBurnt = true;
            Instantiate(stickyFire, transform.position, Quaternion.identity);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            Instantiate(stickyFire, transform.position, Quaternion.identity);
        }
    }
}
