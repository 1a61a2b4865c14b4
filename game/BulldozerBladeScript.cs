/*
 * On contact, pushes the player or a follower along negative x with a 60-unit impulse and deals 5
 * damage; the hit object needs a Rigidbody.
 */
using UnityEngine;

public class BulldozerBladeScript : MonoBehaviour
{
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "follower1" || col.gameObject.tag == "follower2")
        {
            col.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-60, 0, 0), ForceMode.Impulse);
            col.gameObject.SendMessage("AttackHit", 5f);
        }
    }
}
