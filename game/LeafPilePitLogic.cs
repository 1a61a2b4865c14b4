/*
 * Springs a leaf pile the first time the player enters it. A trap first sends AttackHit with 17
 * damage; then the sprites swap to exposed and the particles and sound play.
 */
using UnityEngine;

public class LeafPilePitLogic : MonoBehaviour
{

	public bool isATrap;
	public bool exposed;
	public ParticleSystem leafBlower;
	public GameObject coveredSprite;
	public GameObject exposedSprite;
	public AudioSource audioSource;

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player" && !exposed)
		{
			
			if (isATrap)
			{
				col.SendMessage ("AttackHit", 17);
			}
			
			leafBlower.Play();
			
			coveredSprite.SetActive(false);
			exposedSprite.SetActive(true);
			audioSource.Play();
			
			// Blocks any later entry.
			exposed = true;
		}

	}
}
