using UnityEngine;

/// <summary>
/// A leader's flag (tag "LeaderFlag" for player 1, "PinkFlag" for player 2). The first time its
/// leader touches it, it is claimed and rides on the leader as "Flag1" or "Flag2". While a living
/// leader holds it, the followers fight, and when that leader dies a follower takes it over.
/// </summary>
public class FlapWithMovement : MonoBehaviour
{
	public bool hasBeenClaimed;
	public Vector3 holdOffset = new Vector3(0f, 1.2f, 0f);

	int LeaderNumber()
	{
		return CompareTag("PinkFlag") ? 2 : 1;
	}

	public void OnTriggerEnter(Collider other)
	{
		if (!hasBeenClaimed && other.transform == CrowdManager.GetLeader(LeaderNumber()))
			GoToNewPlayer(other.gameObject);
	}

	public void GoToNewPlayer(GameObject newPlayer)
	{
		hasBeenClaimed = true;
		name = "Flag" + LeaderNumber();
		transform.parent = newPlayer.transform;
		transform.localPosition = holdOffset;
		newPlayer.SendMessage("PickedUpFlag", SendMessageOptions.DontRequireReceiver);
	}

	public bool FlagHeld()
	{
		if (!hasBeenClaimed || transform.parent == null)
			return false;
		FollowLeader holder = (FollowLeader)transform.parent.GetComponent(typeof(FollowLeader));
		return holder != null && !holder.dead;
	}
}
