/*
 * Sends ReleaseTrap up the hierarchy the first time the player or a follower enters; triggered
 * blocks any repeats.
 */
using UnityEngine;

public class ReleaseTrap : MonoBehaviour
{
	public bool triggered;

	void OnTriggerEnter(Collider other)
	{
		if(!triggered)
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2")
		{
			triggered = true;
			SendMessageUpwards("ReleaseTrap");
		}
	}
}
