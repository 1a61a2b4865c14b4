/*
 * Whenever something collides with this object and has a parent, that parent is sent ACDie.
 */
using UnityEngine;

public class ACDistroyer : MonoBehaviour
{
	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.transform.parent)
		{
			collision.gameObject.transform.parent.SendMessage("ACDie", SendMessageOptions.DontRequireReceiver);
		}
	}
}
