/*
 * Pushes every rigidbody inside the trigger, on each physics step, with the configured x and y
 * force.
 */
using UnityEngine;

public class ACUnitRejector : MonoBehaviour
{
	private void OnTriggerStay(Collider other)
	{
		if (other.gameObject.GetComponent<Rigidbody>())
		{
			other.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(this.xVector, this.yVector, 0f));
		}
	}

	public float xVector;

	public float yVector;
}
