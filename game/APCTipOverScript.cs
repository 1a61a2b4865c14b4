/*
 * Models a vehicle that players push over. Its tilt is derived from how far the body has slid
 * sideways from its start, and past set angles it loses its gun, burns and explodes. Each Update
 * derives the tilt, refreshes the target, sets drag in TipChecker and the gun state in
 * CheckPlayerDistance, then drives the tire particles, self-righting and the death sequence.
 * Projectile hits while tilted left lower Health and shove the body. Zero health or an 89-degree
 * tilt both lead to DeathFunction after half a second. The gun is an APCGunScript on Hose that
 * this script switches on and off.
 */
using System;
using System.Collections;
using UnityEngine;

public class APCTipOverScript : MonoBehaviour
{
	private void Start()
	{
		this.StartPositon = base.transform.position;
		this.Van = base.transform.Find("Van").gameObject;
		// The first target is the LeaderFlag object; FindClosestPlayer later replaces it with the
		// nearest Player-tagged object.
		this.Player = GameObject.FindGameObjectWithTag("LeaderFlag");
		this.VanspriteRenderer = this.Van.GetComponent<SpriteRenderer>();
		this.Fire.SetActive(false);
		this.screenShake = GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>();
		foreach (GameObject gameObject in this.LeftTireParticles)
		{
			gameObject.SetActive(false);
		}
		foreach (GameObject gameObject2 in this.RightTireParticles)
		{
			gameObject2.SetActive(false);
		}
	}

	private void Update()
	{
		// Each unit of rightward slide adds 40 degrees of leftward tilt. Sliding 0.5 right gives
		// -20, and 89 degrees is reached at about 2.2 units.
		this.CurrentRotation = (base.transform.position.x - this.StartPositon.x) * -40f;
		this.Van.transform.eulerAngles = new Vector3(0f, 0f, this.CurrentRotation);
		// This counts frames, so re-targeting happens every 101 Update calls and depends on frame
		// rate.
		this.counterForRefreshingPlayer++;
		if (this.counterForRefreshingPlayer > 100)
		{
			this.counterForRefreshingPlayer = 0;
			this.FindClosestPlayer();
		}
		this.CheckPlayerDistance();
		this.TipChecker();
		if (this.CurrentRotation != 0f && this.CurrentRotation < 0f && this.CurrentRotation >= -89f)
		{
			foreach (GameObject gameObject in this.LeftTireParticles)
			{
				gameObject.SetActive(true);
			}
			// Before the point of no return, the body slides back toward its start, so a partial
			// tip rights itself. After it, the negative step makes MoveTowards move away from the
			// start at double speed, which carries the tip through.
			if (!this.PointOfNoReturn)
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, this.StartPositon, this.TipSpeed * Time.deltaTime);
			}
			else if (this.CurrentRotation < 0f)
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, this.StartPositon, -this.TipSpeed * 2f * Time.deltaTime);
			}
			else
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, this.StartPositon, this.TipSpeed * 2f * Time.deltaTime);
			}
		}
		else if (this.CurrentRotation != 0f && this.CurrentRotation > 0f && this.CurrentRotation <= 89f)
		{
			foreach (GameObject gameObject2 in this.RightTireParticles)
			{
				gameObject2.SetActive(true);
			}
		}
		else
		{
			foreach (GameObject gameObject3 in this.LeftTireParticles)
			{
				gameObject3.SetActive(false);
			}
			foreach (GameObject gameObject4 in this.RightTireParticles)
			{
				gameObject4.SetActive(false);
			}
		}
		// This runs after CheckPlayerDistance and overrides it: past 50 degrees either way the gun
		// is off, otherwise it turns on when the target's x gap is under 14.
		if (this.CurrentRotation <= -50f || this.CurrentRotation >= 50f)
		{
			this.Hose.GetComponent<APCGunScript>().enabled = false;
		}
		else if (this.PlayerDistance < 14f)
		{
			this.Hose.GetComponent<APCGunScript>().enabled = true;
		}
		// When fully tipped, the sprite swaps, the physics freezes and the fire shows. The crash
		// clip restarts on each frame while the timer is at most 0.04 s, and the vehicle explodes
		// after 0.5 s.
		if (this.CurrentRotation <= -89f || this.CurrentRotation >= 89f)
		{
			this.VanspriteRenderer.sprite = this.TippedOverSprites[0];
			this.Hose.SetActive(false);
			base.GetComponent<Rigidbody>().isKinematic = true;
			this.Fire.SetActive(true);
			this.DestroyTimer += 1f * Time.deltaTime;
			if (this.DestroyTimer <= 0.04f)
			{
				this.PlaySFX(this.SFXClips[0]);
			}
			// A tip to the right mirrors the body vertically.
			if (this.CurrentRotation >= 89f)
			{
				base.transform.localScale = new Vector3(1f, -1f, 1f);
			}
			if (this.DestroyTimer >= 0.5f)
			{
				this.DeathFunction();
			}
		}
		else if (this.Health <= 0)
		{
			if (!this.hasSpawned)
			{
				this.hasSpawned = true;
				this.apcGunScript.SpawnGibs();
				this.Hose.SetActive(false);
			}
			base.GetComponent<Rigidbody>().isKinematic = true;
			this.Fire.SetActive(true);
			this.DestroyTimer += 1f * Time.deltaTime;
			if (this.CurrentRotation >= 89f)
			{
				base.transform.localScale = new Vector3(1f, -1f, 1f);
			}
			if (this.DestroyTimer >= 0.5f)
			{
				this.DeathFunction();
			}
		}
	}

	/// <summary>
	/// Drag bands by absolute tilt: 15 to 30 degrees gives 24, 30 to 45 gives 14, and 45 or more
	/// gives 4 and sets the point of no return, which is never cleared. Under 15 degrees the last
	/// drag value stays.
	/// </summary>
	private void TipChecker()
	{
		if (this.CurrentRotation <= -45f || this.CurrentRotation >= 45f)
		{
			this.PointOfNoReturn = true;
			base.GetComponent<Rigidbody>().drag = 4f;
			return;
		}
		if (this.CurrentRotation <= -30f || this.CurrentRotation >= 30f)
		{
			base.GetComponent<Rigidbody>().drag = 14f;
			return;
		}
		if (this.CurrentRotation <= -15f || this.CurrentRotation >= 15f)
		{
			base.GetComponent<Rigidbody>().drag = 24f;
		}
	}

	private void CheckPlayerDistance()
	{
		// The value is positive when the target is left of the vehicle. A target to the right
		// gives a negative value, which also counts as under 14.
		this.PlayerDistance = base.transform.position.x - this.Player.transform.position.x;
		if (this.PlayerDistance < 14f && (this.CurrentRotation >= -50f || this.CurrentRotation <= 50f))
		{
			this.Hose.GetComponent<APCGunScript>().enabled = true;
			return;
		}
		this.Hose.GetComponent<APCGunScript>().enabled = false;
	}

	private void FindClosestPlayer()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("Player");
		float num = 1000f;
		foreach (GameObject gameObject in array)
		{
			if (num > Vector3.Distance(base.gameObject.transform.position, gameObject.transform.position))
			{
				num = Vector3.Distance(base.gameObject.transform.position, gameObject.transform.position);
				this.Player = gameObject;
			}
		}
	}

	private void OnCollisionEnter(Collision col)
	{
		// Projectile hits count only once the vehicle tilts 40 degrees or more to the left, and
		// each costs 5 health.
		if (col.gameObject.tag == "player_projectile" && this.CurrentRotation <= -40f)
		{
			this.AttackHit(5);
		}
	}

	private void AttackHit(int damageTaken = 5)
	{
		// DamageRecover resets the sprite tint to opaque white one second after each hit.
		base.Invoke("DamageRecover", 1f);
		this.Health -= damageTaken;
		// The creak plays once and stays blocked until ResetCreak clears the flag.
		if (!this.CreakAlreadyPlayed)
		{
			this.CreakAlreadyPlayed = true;
			this.PlaySFX(this.SFXClips[2]);
		}
		// The 500 impulse pushes away from the target. A push to the right raises x and so tips
		// the body further left. Equal x gives no push.
		if (this.Player.transform.position.x < base.transform.position.x)
		{
			base.GetComponent<Rigidbody>().AddForce(new Vector3(500f, 0f, 0f), ForceMode.Impulse);
		}
		else if (this.Player.transform.position.x > base.transform.position.x)
		{
			base.GetComponent<Rigidbody>().AddForce(new Vector3(-500f, 0f, 0f), ForceMode.Impulse);
		}
	}

	private IEnumerator ResetCreak(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		this.CreakAlreadyPlayed = false;
		yield break;
	}

	private void DamageRecover()
	{
		this.VanspriteRenderer.color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
	}

	/// <summary>
	/// Destroy takes effect only after the current frame's updates, so the lines below still run:
	/// the camera shake, a big explosion, and two debris parts thrown 0.5 units apart in z with
	/// opposing impulses. DestroyedParts needs at least two entries.
	/// </summary>
	private void DeathFunction()
	{
		UnityEngine.Object.Destroy(base.gameObject);
		UnityEngine.Object.Destroy(this.Fire);
		this.ShakeScreen();
		base.GetComponent<BoxCollider>().enabled = false;
		UnityEngine.Object.Instantiate<GameObject>(this.BigExplosion, base.transform.position, Quaternion.identity);
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.DestroyedParts[0], new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.5f), Quaternion.identity);
		gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(10f, 5f, -4f), ForceMode.Impulse);
		GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.DestroyedParts[1], new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z + 0.5f), Quaternion.identity);
		gameObject2.GetComponent<Rigidbody>().AddForce(new Vector3(-5f, 5f, 4f), ForceMode.Impulse);
	}

	private void PlaySFX(AudioClip clip)
	{
		// One AudioSource plays every clip, so each call cuts off the previous sound.
		this.audioSource.clip = clip;
		this.audioSource.Play();
	}

	private void ShakeScreen()
	{
		this.screenShake.CameraShake(0.5f, 1.25f);
	}

	private void EndlessUpdate()
	{
		base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y + 0.4f, base.transform.position.z);
		base.GetComponent<Rigidbody>().isKinematic = true;
	}

	private Color DamagedColor = new Color32(byte.MaxValue, 141, 141, byte.MaxValue);

	public int Health;

	public float CurrentRotation;

	public float TipSpeed;

	private bool hasSpawned;

	public GameObject Hose;

	public GameObject Fire;

	public GameObject BigExplosion;

	public Sprite[] TippedOverSprites;

	public GameObject[] DestroyedParts;

	public GameObject[] LeftTireParticles;

	public GameObject[] RightTireParticles;

	public AudioSource audioSource;

	public AudioClip[] SFXClips;

	public APCGunScript apcGunScript;

	private ScreenShake screenShake;

	private Vector3 StartPositon;

	private GameObject Van;

	private GameObject Player;

	private SpriteRenderer VanspriteRenderer;

	private float DestroyTimer;

	public float PlayerDistance;

	private int counterForRefreshingPlayer;

	private bool PointOfNoReturn;

	private bool CreakAlreadyPlayed;
}
