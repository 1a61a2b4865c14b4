/*
 * When spawned, drops the splash to a fixed height and knocks back every Rigidbody on the player
 * or friendly layers within 1.5 units, sending each one an AttackHit and a FreakOut message.
 */
using UnityEngine;

public class VomitSplashFixer : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(transform.position.x, 1.48f, transform.position.z);

        Collider[] toppled = Physics.OverlapSphere(gameObject.transform.position, 1.5f, LayerMask.GetMask("player", "friendly"));
        for (int i = 0; i < toppled.Length; i++)
        {
            if(toppled[i].GetComponent<Rigidbody>() != null)
            {
                toppled[i].GetComponent<Rigidbody>().AddExplosionForce(2, gameObject.transform.position, 0, 0.75f, ForceMode.VelocityChange);
                toppled[i].gameObject.SendMessage("AttackHit", 0f, SendMessageOptions.DontRequireReceiver);
                toppled[i].SendMessage("FreakOut", 3, SendMessageOptions.DontRequireReceiver);

                // Random.value above 0.83 gives about a 17% chance per body. A non-Player body
                // with a TurnIntoMutantScript may become the mutant, and the break limits this to
                // one per splash, leaving any later bodies untouched.
                if(Random.value > 0.83 && toppled[i].GetComponent<TurnIntoMutantScript>() != null && toppled[i].gameObject.tag != "Player")
                {
                    toppled[i].gameObject.GetComponent<TurnIntoMutantScript>().BecomeTheMutant(-13);
                    break;
                }
            }
        }
    }


}
