/*
 * Turns off the parent's BoxCollider while the player is inside this trigger and turns it back on
 * when the player leaves.
 */
using UnityEngine;

public class LeftScreenWallFixHack : MonoBehaviour
{		
	Collider leftWall;

	void Start ()
	{
		// The parent must carry a BoxCollider.
		leftWall = transform.parent.gameObject.GetComponent<BoxCollider>();
	}

	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "Player") 
		{
			leftWall.enabled = false;
		};
	}

	void OnTriggerExit(Collider other) 
	{
		if(other.gameObject.tag == "Player") 
		{
			leftWall.enabled = true;
		};
	}
}
