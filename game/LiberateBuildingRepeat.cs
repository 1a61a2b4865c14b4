/*
 * A building that players can liberate once at a time. The Liberate coroutine clears the highlight
 * on every object tagged Player. It then plays the flag sound, stops the listed particles, starts
 * the listed animations and sets liberated. While liberated is set, Update counts countDown down
 * and disables the box collider. When countDown falls below zero, Update switches the spawner on,
 * playing liberateSound only on that switch. After the spawner's whole spawn time plus one second,
 * the coroutine hides the door sprite, reveals and plays the door animation, and clears liberated.
 * countDown is never reset in this class, so once it passes zero the spawner stays on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LiberateBuildingRepeat : MonoBehaviour {
		public tk2dSpriteAnimator[] animations;
		public ParticleSystem[] particleSystemsStop;
		public spawnGoodGuy spawner;
		public float countDown = 1;
		public bool liberated = false;
		public GameObject doorSprite;
		public tk2dSpriteAnimator doorAnim;
		public tk2dSpriteAnimator indicator;
		public bool playerPresent = false;
		public AudioSource sound;

		public AudioClip liberateTick;
		public AudioClip liberateSound;
		public float tickTimeout;
		public AudioClip flagSound;

		public Animator animator;

		public AudioSource noise;
		// Use this for initialization
		public void Start () {

			// The door animation is kept invisible with a clear colour until the end of Liberate.
			if(doorAnim != null)
			doorAnim.Sprite.color = Color.clear;

		}

		public void Update () {
			if(liberated){

				countDown -= Time.deltaTime;
				GetComponent<BoxCollider>().enabled = false;
			}
			if(countDown < 0){
				// The sound plays only when shouldSpawn goes from false to true; the flag is then
				// forced true every frame.
				if(!spawner.shouldSpawn)
					sound.PlayOneShot(liberateSound);
				spawner.shouldSpawn = true;
			}
			tickTimeout -= Time.deltaTime;
		}

		public void FixedUpdate () {

			// Each physics step moves the indicator colour fixedDeltaTime of the way toward clear,
			// so it fades out gradually.
			if(liberated)
				indicator.Sprite.color = Color.Lerp(indicator.Sprite.color, Color.clear, Time.fixedDeltaTime);


		}
		public void PlayTick() {

			sound.PlayOneShot(liberateTick);
		}

		public IEnumerator Liberate(int numToSpawn){
			// These steps run on every call, even while a liberation is already in progress; only
			// the part after the guard is once per liberation.
			spawner.ChangeNumber(numToSpawn);
			doorSprite.SetActive(true);
			GameObject[] players;
			players = GameObject.FindGameObjectsWithTag("Player");
			for(var i = 0; i < players.Length;i++)
				players[i].GetComponent<FollowLeader>().LibarateHighlight.SetActive(false);
			if(liberated)
				yield break;//once only
			sound.PlayOneShot(flagSound);
			liberated = true;
			if(animator != null)
			animator.SetBool("liberated",true);
			if(noise != null)
			noise.Stop();
			for(var j =0; j < particleSystemsStop.Length; j++)
			particleSystemsStop[j].Stop();
			for(var k =0; k < animations.Length; k++)
			animations[k].Play();
			// numToSpawn is read after ChangeNumber. For example, 5 spawns at spawnTime 2 gives a
			// wait of 11 seconds.
			yield return new WaitForSeconds(spawner.numToSpawn * spawner.spawnTime + 1);
			doorSprite.SetActive(false);
			if(doorAnim != null){
			doorAnim.Sprite.color = Color.white;
			doorAnim.Play();
			}
			liberated = false;


		}
}
