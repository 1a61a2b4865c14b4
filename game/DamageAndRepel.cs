/*
 * Applies an area blast around this object to every collider within blastRadius. Each one gets a
 * NotSoFast message and, if it has a Rigidbody, an explosion force. Damage falls off with distance
 * as worstDamageAmount / distance, so 10 at 2 units away gives 5. A random roll below fireChance
 * attaches napalm to a player, follower or enemy and makes it flammable instead of damaging it.
 * Otherwise TypeHit "bomb" and AttackHit with the computed amount are sent.
 */
using UnityEngine;

public class DamageAndRepel : MonoBehaviour
{
    public float worstDamageAmount;
    public float repelForce;
    public float blastRadius;
    public LayerMask whoToHurt;
    public float fireChance;
    public GameObject napalm;

    public void F_Em_Up()
    {
        Collider[] cols = Physics.OverlapSphere(gameObject.transform.position, blastRadius);
        for (int i = 0; i < cols.Length; i++)
        {
            cols[i].SendMessage("NotSoFast", SendMessageOptions.DontRequireReceiver);

            Vector3 difference = gameObject.transform.position - cols[i].gameObject.transform.position;
            float distance = difference.magnitude;
            Vector3 direction = difference / distance;

            if (cols[i].GetComponent<Rigidbody>() != null)
            {
                // The force uses 4.5 times the blast radius and an upward modifier of 3, so bodies
                // are lifted as well as pushed away.
                cols[i].GetComponent<Rigidbody>().AddExplosionForce(repelForce, gameObject.transform.position, blastRadius*4.5f, 3);
            }
            float finalDamageAmount = worstDamageAmount / (distance);
            

           
            if (finalDamageAmount > 0)
            {
                // The roll lies between 0.01 and 0.99, so a fireChance at or below 0.01 never
                // burns and one above 0.99 always does.
                if (Random.Range(.01f, .99f) < fireChance){
                    // When the fire roll succeeds on a collider with any other tag, that collider
                    // gets neither napalm nor damage.
                    if (cols[i].gameObject.tag == "Player" || cols[i].gameObject.tag == "follower1" || cols[i].gameObject.tag == "follower2" || cols[i].gameObject.tag == "enemy")
                    {
                        GameObject myNapalm = Instantiate(napalm, new Vector3(cols[i].transform.position.x, cols[i].transform.position.y, cols[i].transform.position.z), Quaternion.identity);
                        myNapalm.SendMessage("sudoStickTo", cols[i].gameObject);
                        cols[i].SendMessage("BeFlamable", 3, SendMessageOptions.DontRequireReceiver);
                    }
                } else { 
                cols[i].SendMessage("TypeHit", "bomb", SendMessageOptions.DontRequireReceiver);
                cols[i].SendMessage("AttackHit", finalDamageAmount, SendMessageOptions.DontRequireReceiver);

                }
            }
        }
    }
}
