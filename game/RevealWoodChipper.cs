/*
 * When the player enters, the trigger disables its own box collider so it fires only once, then
 * activates the wood chipper, resets its z position and starts it moving.
 */
using UnityEngine;

public class RevealWoodChipper : MonoBehaviour
{
	public GameObject WoodChipper;


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			GetComponent<BoxCollider>().enabled = false;
			WoodChipper.SetActive(true);
			WoodChipper.GetComponent<WoodChipperScript>().ResetZposition();
			WoodChipper.GetComponent<WoodChipperScript>().StartMoving();
		}
	}
}
