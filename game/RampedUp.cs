/*
 * Sends RampUp to a collider on each physics step it stays inside the trigger, and RampExit when
 * it leaves.
 */
using UnityEngine;

public class RampedUp : MonoBehaviour {

	void OnTriggerStay ( Collider col  )
	{
		col.gameObject.SendMessage("RampUp", SendMessageOptions.DontRequireReceiver);

	}

	void OnTriggerExit ( Collider col  )
	{
		col.gameObject.SendMessage("RampExit", SendMessageOptions.DontRequireReceiver);

	}
}
