using UnityEngine;

/// <summary>
/// The final mech's body. Its guns and hands report here when they blow up; once all four are gone
/// the core is told its arms are gone, and from then on it takes damage.
/// </summary>
public class WhippleMechLogic : MonoBehaviour
{
	// The nearest player, kept current by FinalBossSeaker.
	public GameObject player;

	// Found in the scene when left empty.
	public FinalStageFinalBossLogic core;

	bool leftGunGone;

	bool rightGunGone;

	bool leftHandGone;

	bool rightHandGone;

	public void GunExplode(bool right)
	{
		if (right)
		{
			rightGunGone = true;
		}
		else
		{
			leftGunGone = true;
		}
		CheckArmsGone();
	}

	public void HandExplode(bool right)
	{
		if (right)
		{
			rightHandGone = true;
		}
		else
		{
			leftHandGone = true;
		}
		CheckArmsGone();
	}

	void CheckArmsGone()
	{
		if (!leftGunGone || !rightGunGone || !leftHandGone || !rightHandGone)
		{
			return;
		}
		if (core == null)
		{
			core = FindObjectOfType<FinalStageFinalBossLogic>();
		}
		if (core != null)
		{
			core.armsGone = true;
		}
	}
}
