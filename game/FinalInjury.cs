/*
 * Reacts to a hit by firing the animator's shot trigger and playing its audio. CalmDown sets
 * stayCalm and clears IsAlarmed.
 */
using UnityEngine;

public class FinalInjury : MonoBehaviour
{
	public void AttackHit (float damage)
	{
		base.GetComponent<Animator> ().SetTrigger ("shot");
		base.GetComponent<AudioSource> ().Play ();
	}

	public void CalmDown ()
	{
		base.GetComponent<Animator> ().SetBool ("stayCalm", true);
		base.GetComponent<Animator> ().SetBool ("IsAlarmed", false);
	}
}
