/*
 * Makes a barrel that bursts into fire when its health runs out. Collisions deal 5 damage: any
 * collision counts when isDroppable is set, and so does any hit by a player_projectile, so a
 * droppable barrel struck by a projectile takes 10. On the first drop to zero or below,
 * DeathFunction hides the sprite, shakes the camera, broadcasts Smash, disables the collider and
 * spawns an explosion, a flung lid and nine fire blobs. It also calls damageAndRepel and destroys
 * the barrel 1.5 seconds later.
 */
using UnityEngine;

public class FireBarrelImpLogic : MonoBehaviour {

	public int Health;

	public Color32 DamagedColor;

	public GameObject Fire;
	public GameObject BigExplosion;
	public GameObject[] DestroyedParts;
	public AudioClip[] SFXClips;

	public DamageAndRepel damageAndRepel;
	public GameObject stickyFire;
	public GameObject bounceFire;
	public bool isDroppable;

	private bool IsDead;

	AudioSource audioSource;
	ScreenShake screenShake;
	Renderer spriteRenderer;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource> ();
		screenShake = FindObjectOfType<ScreenShake> ();
		spriteRenderer = GetComponent<SpriteRenderer> ();
	}

	void OnCollisionEnter(Collision col) 
	{

		if (isDroppable) {
			AttackHit (5);

		}
		if (col.gameObject.tag == "player_projectile") {
			AttackHit (5);

		}

	}

	void AttackHit(int damageTaken = 5) 
	{
		Health -= damageTaken;
		// IsDead stops later hits from running the death sequence again, although Health keeps
		// dropping.
		if (Health <= 0 && IsDead == false) 
		{
			DeathFunction ();
			IsDead = true;

		}
	}

	void DeathPreperation() 
	{
		Fire.SetActive (true);
		Invoke ("DeathFunction", 4.0f);
	}

	void DeathFunction() 
	{

		// The delay keeps the object alive for 1.5 seconds after the sprite is hidden, and with it
		// the audio source played below.
		Object.Destroy (gameObject, 1.5f);
		spriteRenderer.enabled = false;
		Destroy (Fire);
		ShakeScreen ();

		//broadcast kill message
		gameObject.BroadcastMessage ("Smash", SendMessageOptions.DontRequireReceiver);

		//Decolider the blasted box
		GetComponent<BoxCollider> ().enabled = false;

		//create a big explosion
		GameObject bigExplosion = Instantiate (BigExplosion, transform.position, Quaternion.identity);
		// SFXClips must hold at least one clip, and element 0 is the one played here.
		PlaySFX (SFXClips [0]);

		damageAndRepel.F_Em_Up();

		//create left Lid
		GameObject LeftLid = Instantiate (DestroyedParts [0], new Vector3 (transform.position.x, transform.position.y, transform.position.z-0.5f), Quaternion.identity);
		// The int overload of RandomRange returns -5 to 4. The lid flies up with an impulse of 10,
		// plus a sideways x kick and a spin drawn from that range.
		LeftLid.GetComponent<Rigidbody> ().AddForce (new Vector3 (Random.RandomRange (-5, 5), 10, 0), ForceMode.Impulse);
		LeftLid.GetComponent<Rigidbody>().AddTorque(new Vector3(0,0,Random.RandomRange(-5,5)));

		//create fire
		GameObject Fire1 = Instantiate(stickyFire,transform.position,Quaternion.Euler(0,0,-45));
		GameObject Fire2 = Instantiate(bounceFire,transform.position,Quaternion.Euler(0,0,-90));
		GameObject Fire3 = Instantiate(stickyFire,transform.position,Quaternion.Euler(0,0,-135));

		// Each group of three is tilted -45, -90 and -135 degrees about z. The first group's
		// impulses point toward +z, the second toward -z and the third mixes both, so fire spreads
		// to the front and back.
		Fire1.GetComponent<Rigidbody> ().AddForce (new Vector3 (-0.38f, 0.22f, 0.32f), ForceMode.Impulse);
		Fire2.GetComponent<Rigidbody> ().AddForce (new Vector3 (0, 0.29f, 0.36f), ForceMode.Impulse);
		Fire3.GetComponent<Rigidbody> ().AddForce (new Vector3 (0.33f, 0.21f, 0.39f), ForceMode.Impulse);
		//back fire
		GameObject Fire4 = Instantiate(stickyFire,transform.position,Quaternion.Euler(0,0,-45));
		GameObject Fire5 = Instantiate(bounceFire,transform.position,Quaternion.Euler(0,0,-90));
		GameObject Fire6 = Instantiate(bounceFire,transform.position,Quaternion.Euler(0,0,-135));

		Fire4.GetComponent<Rigidbody> ().AddForce (new Vector3 (-0.38f, 0.29f, -0.32f), ForceMode.Impulse);
		Fire5.GetComponent<Rigidbody> ().AddForce (new Vector3 (0, 0.29f, -0.36f), ForceMode.Impulse);
		Fire6.GetComponent<Rigidbody> ().AddForce (new Vector3 (0.38f, 0.21f, -0.33f), ForceMode.Impulse);

		//last three fires
		GameObject Fire7 = Instantiate(stickyFire,transform.position,Quaternion.Euler(0,0,-45));
		GameObject Fire8 = Instantiate(bounceFire,transform.position,Quaternion.Euler(0,0,-90));
		GameObject Fire9 = Instantiate(bounceFire,transform.position,Quaternion.Euler(0,0,-135));

		Fire7.GetComponent<Rigidbody> ().AddForce (new Vector3 (-0.5f, 0.22f, -0.32f), ForceMode.Impulse);
		Fire8.GetComponent<Rigidbody> ().AddForce (new Vector3 (-0.5f, 0.29f, 0.36f), ForceMode.Impulse);
		Fire9.GetComponent<Rigidbody> ().AddForce (new Vector3 (0.5f, 0.21f, -0.39f), ForceMode.Impulse);
	}

	void PlaySFX(AudioClip clip) {
		audioSource.clip = clip;
		audioSource.Play ();
	}

	void ShakeScreen() 
	{
		screenShake.CameraShake (0.5f, 1.25f);
	}
}
