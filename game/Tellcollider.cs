/*
 * Trigger hazard that sends AttackHit with 5 damage to a Player-tagged object each time it enters.
 */
using UnityEngine;

public class Tellcollider : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.SendMessage("AttackHit", 5f);
        }
    }
}
