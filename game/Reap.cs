/*
 * Broadcasts AttackHit with 10000 to anything entering the trigger and to that object's children.
 */
using UnityEngine;

public class Reap : MonoBehaviour
{
    public virtual void OnTriggerEnter (Collider col)
    {
        col.gameObject.BroadcastMessage("AttackHit", 10000f);
    }


    public virtual void Main ()
    {
    }


    public Reap()
    {
    }

}
