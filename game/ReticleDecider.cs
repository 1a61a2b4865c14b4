/*
 * At Start, sets the P1Targeting or P2Targeting trigger on the reticle's Animator according to
 * PlayerID, once only; changing PlayerID later has no effect.
 */
using UnityEngine;

public class ReticleDecider : MonoBehaviour
{
	public enum PlayerReticleID
	{
		Player1,
		Player2
	}

	public PlayerReticleID PlayerID;
	public GameObject Reticle;

	private Animator anim;


	void Start()
	{
		GetProperties();
	}

	void GetProperties()
	{
		anim = Reticle.GetComponent<Animator>();
		switch (PlayerID)
		{
			case PlayerReticleID.Player1:
				anim.SetTrigger("P1Targeting");
				break;
			case PlayerReticleID.Player2:
				anim.SetTrigger("P2Targeting");
				break;

		}
	}
}
