/*
 * When spawned, pushes every Rigidbody on the decoration or Water layers within radius away from
 * this point, once.
 */
using UnityEngine;

public class KrakenBurstThrough : MonoBehaviour {

    public float radius;
    public float power;

	void Start () {
        Collider[] colliders = Physics.OverlapSphere(gameObject.transform.position, radius, LayerMask.GetMask("decoration","Water"));

        for(int i = 0; i<colliders.Length; i++)
        {
            if (colliders[i].GetComponent<Rigidbody>() != null)
            {
                // A zero explosion radius applies the full power at any distance, and
                // VelocityChange ignores mass.
                colliders[i].GetComponent<Rigidbody>().AddExplosionForce(power, gameObject.transform.position, 0, 0.75f, ForceMode.VelocityChange);
            }
        }
	}
}
