/*
 * Throws the anchor forward and up, and a tenth of a second later damages and knocks back whatever
 * is near it.
 */
using UnityEngine;

public class AchorLogic : MonoBehaviour
{
	public void ThrowAnchor()
	{
		base.GetComponent<Rigidbody>().velocity = new Vector3(25f, 8f, 0f);
		base.Invoke("FThemUp", 0.1f);
	}

	public void FThemUp()
	{
		// This hits colliders within 0.6 units on the whoToHurt layers. Damage is 550 divided by
		// distance, for example 1100 at 0.5, and a collider centred exactly on the anchor gets
		// infinity.
		Collider[] array = Physics.OverlapSphere(base.gameObject.transform.position, 0.6f, this.whoToHurt);
		for (int i = 0; i < array.Length; i++)
		{
			Vector3 a = base.gameObject.transform.position - array[i].gameObject.transform.position;
			float magnitude = a.magnitude;
			if (array[i].GetComponent<Rigidbody>() != null)
			{
				array[i].GetComponent<Rigidbody>().AddExplosionForce(2f, base.gameObject.transform.position, 0f, 0.1f, ForceMode.VelocityChange);
			}
			float num = 550f / magnitude;
			if (num > 0f)
			{
				array[i].SendMessage("AttackHit", num, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public LayerMask whoToHurt;
}
