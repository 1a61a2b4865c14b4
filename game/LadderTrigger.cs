/*
 * Grants a ladder achievement once, after the player has stayed in this trigger for more than half
 * a second.
 */
using UnityEngine;

public class LadderTrigger : MonoBehaviour
{  
	public bool alreadyTriggered;
	public float timeTrying = 0;
	
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			// Leaving resets the dwell time, so the half second must be continuous.
			timeTrying = 0;
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if (!alreadyTriggered && other.tag == "Player")
		{
			timeTrying += Time.deltaTime;
			if (timeTrying > 0.5f)
			{
				alreadyTriggered = true;
				GameObject.Find("MenuCanvasAndScript").SendMessage("HandleAchievement", "TWR_Ladder");
			}
		}
	}
}
