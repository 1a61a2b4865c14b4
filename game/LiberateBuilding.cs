/*
 * Lets the player free a building. While a Player-tagged collider is inside the trigger and the
 * game is not over, an indicator fades in and ticks, and a press of command, Follow, Use or
 * Liberate by any Rewired player starts Liberate. Liberate marks the building, stops its noise and
 * particles, plays its animations and, after the spawner's run time plus one second, reveals the
 * door animation. Once liberated, Update counts countDown below zero and then keeps
 * spawner.shouldSpawn on. Buildings with firstLib run the same sequence from Start.
 */
using UnityEngine;
using System.Collections;
using Rewired;

[System.Serializable]
public class LiberateBuilding : MonoBehaviour
{
	public tk2dSpriteAnimator[] animations;
	public ParticleSystem[] particleSystemsStop;
	public spawnGoodGuy spawner;

	public float countDown = 1.0f;
	public bool liberated;
 
	public GameObject doorSprite;
	public tk2dSpriteAnimator doorAnim;

	public tk2dSpriteAnimator indicator;
	public bool playerPresent;
	public AudioSource sound;
	public AudioClip liberateTick;
	public AudioClip liberateSound;
	public float tickTimeout;
	public AudioClip flagSound;

	public Animator animator;
	public AudioSource noise;
	public bool firstLib;

	public void Start ()
	{
		// The door stays invisible until the liberation sequence sets it white.
		if (doorAnim != null) doorAnim.Sprite.color = Color.clear;
		if (firstLib) StartCoroutine(FirstLiberate());
	}

	public void Update()
	{
		if (liberated) {
			countDown -= Time.deltaTime;
			// A disabled collider produces no further trigger enter or stay callbacks for this
			// building.
			GetComponent<BoxCollider>().enabled = false;
		}
		if (countDown < 0.0f)
		{
			// shouldSpawn is still false only on the first frame past zero, so the sound plays
			// once; with countDown at 1.0, spawning starts about a second after liberation.
			if (!spawner.shouldSpawn && !firstLib) sound.PlayOneShot(liberateSound);
			spawner.shouldSpawn = true;
		}
		tickTimeout -= Time.deltaTime;
		if (!CrowdManager.instance().gameOver && playerPresent)
		{
			Player player;
			if (!liberated) {
				indicator.gameObject.SetActive(true);
				indicator.Sprite.color = Color.Lerp(indicator.Sprite.color, Color.white, Time.fixedDeltaTime * 5.0f);
			}

			for (int i = 0; i < ReInput.players.playerCount; i++) {
				player = ReInput.players.GetPlayer(i);
				// Use and Liberate pressed together start Liberate twice; the first run sets
				// liberated before yielding, so the second stops after clearing highlights.
				if (player.GetButtonDown("command") || 
					player.GetButtonDown("Follow") || player.GetButtonDown("Use")) StartCoroutine(Liberate());
				 if (player.GetButtonDown("Liberate")) StartCoroutine(Liberate());
			}
			if (liberated)
			{
				doorSprite.SetActive(true);
				indicator.Sprite.color = Color.Lerp(indicator.Sprite.color, Color.clear, Time.fixedDeltaTime * 5.0f);
				if (indicator.Sprite.color.a < 0.1f) indicator.gameObject.SetActive(false); 
				indicator.Stop();
			}
			else {
				indicator.Play();
				// Assigning with = replaces the callback each frame rather than stacking handlers.
				indicator.AnimationEventTriggered = (anim, clip, frameNum) => PlayTick();
			}
		}
		else {
			indicator.Sprite.color = Color.Lerp(indicator.Sprite.color, Color.clear, Time.fixedDeltaTime * 5.0f);
			if (indicator.Sprite.color.a < 0.1f) indicator.gameObject.SetActive(false); 
			indicator.Stop();
		}
	}

	public void FixedUpdate()
	{
		// This fade runs alongside the one in Update, so a liberated indicator clears faster.
		if (liberated) indicator.Sprite.color = Color.Lerp(indicator.Sprite.color, Color.clear, Time.fixedDeltaTime);
	}

	public void OnTriggerEnter (Collider col)
	{
		if (liberated) return;
		if (col.tag == "Player")
		{
			playerPresent = true;
			indicator.Sprite.color = Color.Lerp(indicator.Sprite.color, Color.white, Time.fixedDeltaTime * 4.0f);
			col.gameObject.GetComponent<FollowLeader>().LibarateHighlight.SetActive(true);
		}
	}

	public void OnTriggerStay (Collider col)
	{
		// While liberated, Players inside keep their highlight hidden; before that, this re-sets
		// playerPresent, restoring it if another Player's exit cleared it.
		bool isLiberated = true;
		if (col.tag == "Player") {
			if (liberated == isLiberated) col.gameObject.GetComponent<FollowLeader>().LibarateHighlight.SetActive(false);
			else playerPresent = true;
		}
	}

	public void OnTriggerExit (Collider col)
	{
		if (col.tag == "Player")
		{
			playerPresent = false;
			col.gameObject.GetComponent<FollowLeader>().LibarateHighlight.SetActive(false);
		}
	}

	// not sure why this needs to be an anonymous method, but assigning it straight up freaks out unity for some reason
	public void PlayTick ()
	{
		sound.PlayOneShot(liberateTick);
	}

	public IEnumerator Liberate()
	{
		// Highlights on every Player are cleared before the liberated check, so repeated calls
		// still clear them.
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		foreach (GameObject player in players)
				player.GetComponent<FollowLeader>().LibarateHighlight.SetActive(false);
		if (liberated) yield break;
		sound.PlayOneShot(flagSound);
		liberated = true;
		if (animator != null) animator.SetBool("liberated", true);
		if (noise != null) noise.Stop();
		foreach (ParticleSystem particles in particleSystemsStop) particles.Stop();
		foreach (tk2dSpriteAnimator anim in animations) anim.Play();
		// Waits out the spawner's run; with numToSpawn 5 and spawnTime 0.5 that is 3.5 seconds.
		yield return new WaitForSeconds(spawner.numToSpawn * spawner.spawnTime + 1);
		sound.PlayOneShot(flagSound);
		if (doorAnim != null) {
			doorAnim.Sprite.color = Color.white;
			doorAnim.Play();
		}
	}

	/// <summary>
	/// Unlike Liberate, this has no liberated guard and leaves highlights alone; Update also skips
	/// liberateSound for these buildings.
	/// </summary>
	public IEnumerator FirstLiberate()
	{
		sound.PlayOneShot(flagSound);
		liberated = true;
		if (animator != null) animator.SetBool("liberated", true);
		if (noise != null) noise.Stop();
		foreach (ParticleSystem particles in particleSystemsStop) particles.Stop();
		foreach (tk2dSpriteAnimator anim in animations) anim.Play();
		yield return new WaitForSeconds(spawner.numToSpawn * spawner.spawnTime + 1);
		sound.PlayOneShot(flagSound);
		if (doorAnim != null) {
			doorAnim.Sprite.color = Color.white;
			doorAnim.Play();
		} 
	} 
}
