/*
 * Keeps a group of enemies hidden until a player or follower enters the trigger, then reveals them
 * all.
 */
using UnityEngine;

public class AmbushLeftTriggerScript : MonoBehaviour
{
	private void Start()
	{
		for (int i = 0; i < this.EnemiesToSpawn.Length; i++)
		{
			this.EnemiesToSpawn[i].SetActive(false);
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2")
		{
			// Disabling the collider makes the ambush fire only once.
			base.GetComponent<BoxCollider>().enabled = false;
			for (int i = 0; i < this.EnemiesToSpawn.Length; i++)
			{
				this.EnemiesToSpawn[i].SetActive(true);
			}
		}
	}

	public GameObject[] EnemiesToSpawn;
}
