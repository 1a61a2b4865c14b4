/*
 * Aims a gun at the nearest player character and fires either water spray or rubber bullets,
 * chosen by WaterAPC. Start picks the nearest Player-tagged object. Every 101 physics steps,
 * FixedUpdate re-picks among Player, follower1 and follower2 objects to the left and arms rubber
 * fire. Update turns the gun from the target's depth and runs a repeating fire timer. It spawns
 * projectiles only while the target is to the left and the menu is not paused.
 */
using System;
using UnityEngine;

public class APCGunScript : MonoBehaviour
{
	private void Start()
	{
		this.FindClosestPlayer();
		// The scene needs an object named MenuCanvasAndScript with a MenuLogic, because Update
		// reads its pause flag.
		this.menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
	}

	private void FixedUpdate()
	{
		this.counter++;
		// holdupASec stays true after the first re-target, so rubber fire is held off only for the
		// first 101 steps.
		if (this.counter > 100)
		{
			this.holdupASec = true;
			this.counter = 0;
			this.FindClosestPlayerOnLeft();
		}
	}

	private void FindClosestPlayerOnLeft()
	{
		// One running best distance covers all three tags, so a follower replaces the choice only
		// when it is nearer than every earlier candidate. Objects at or right of this x, or 1000
		// units or more away, are never picked. If none qualify, the old target stays.
		GameObject[] array = GameObject.FindGameObjectsWithTag("Player");
		float num = 1000f;
		foreach (GameObject gameObject in array)
		{
			if (num > Vector3.Distance(base.gameObject.transform.position, gameObject.transform.position) && gameObject.transform.position.x < base.transform.position.x)
			{
				num = Vector3.Distance(base.gameObject.transform.position, gameObject.transform.position);
				this.Player = gameObject;
			}
		}
		GameObject[] array3 = GameObject.FindGameObjectsWithTag("follower1");
		foreach (GameObject gameObject2 in array3)
		{
			if (num > Vector3.Distance(base.gameObject.transform.position, gameObject2.transform.position) && gameObject2.transform.position.x < base.transform.position.x)
			{
				num = Vector3.Distance(base.gameObject.transform.position, gameObject2.transform.position);
				this.Player = gameObject2;
			}
		}
		GameObject[] array5 = GameObject.FindGameObjectsWithTag("follower2");
		foreach (GameObject gameObject3 in array5)
		{
			if (num > Vector3.Distance(base.gameObject.transform.position, gameObject3.transform.position) && gameObject3.transform.position.x < base.transform.position.x)
			{
				num = Vector3.Distance(base.gameObject.transform.position, gameObject3.transform.position);
				this.Player = gameObject3;
			}
		}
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

	private void Update()
	{
		if (this.Player == null)
		{
			return;
		}
		// Modifier moves only while the target's z is above -4.6. From below 10 it climbs 0.5 per
		// frame, then alternates between 10.5 and 10, because the decrease branch runs only once
		// it passes 10.
		if (this.Player.transform.position.z > -4.6 && this.Modifier <= 10f)
		{
			this.Modifier += 0.5f;
		}
		else if (this.Player.transform.position.z > -4.6 && this.Modifier >= 0f)
		{
			this.Modifier -= 0.5f;
		}
		// The angle is z squared over 2.37 minus Modifier. For z = -2 that is 4 / 2.37 ≈ 1.69,
		// minus 10, giving about -8.3 degrees.
		this.Multipy = this.Player.transform.position.z / 2.37f;
		this.CurrentRotation = this.Player.transform.position.z * this.Multipy - this.Modifier;
		base.transform.eulerAngles = new Vector3(0f, 0f, this.CurrentRotation);
		// RateOfFire is a timer in seconds that climbs to just past 5 and wraps to 0; the fire
		// checks below key off it.
		if (this.RateOfFire <= 5f)
		{
			this.RateOfFire += 1f * Time.deltaTime;
		}
		else
		{
			this.RateOfFire = 0f;
		}
		if (this.Player.transform.position.z > -4.6)
		{
			if (!this.WaterAPC)
			{
				this.SplashAimer = 30f + this.Player.transform.position.z;
			}
		}
		else
		{
			this.SplashAimer = 6f + this.Player.transform.position.z;
		}
		if (this.RateOfFire < 7f)
		{
			this.Force = 30f;
		}
		else
		{
			this.Force -= 0.95f;
			if (this.Force < 0f)
			{
				this.Force = 0f;
			}
		}
		// Aiming and the timer above keep running; only firing stops here.
		if (this.Player.transform.position.x > base.transform.position.x || this.menu.isPaused)
		{
			return;
		}
		if (this.RateOfFire > 2f && this.RateOfFire < 5f && this.WaterAPC)
		{
			// Inside the 2 to 5 second window, spray runs except in the last 0.05 s of each 0.8 s
			// slice. For example, 2.3 % 0.8 = 0.7 fires while 2.38 % 0.8 = 0.78 pauses, which
			// gives bursts. A bullet spawns on every frame of a burst.
			if (this.RateOfFire % 0.8f <= 0.75f)
			{
				this.sprayTimer += Time.deltaTime;
				// The spray sound restarts at most once per 0.7 s of spraying, not on every frame.
				if (this.sprayTimer > 0.7f)
				{
					base.GetComponent<AudioSource>().Play();
					this.sprayTimer = 0f;
				}
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.WaterBullet, this.SpawnPoint.transform.position, this.SpawnPoint.transform.rotation);
				Vector3 a = this.Player.transform.position - gameObject.transform.position;
				a = a.normalized;
				gameObject.GetComponent<Rigidbody>().AddForce(a * 50f, ForceMode.Impulse);
			}
		}
		else if (this.RateOfFire >= 0.3f && !this.WaterAPC && this.holdupASec)
		{
			this.bulletCaseSpitter.Play();
			GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.RubberBullet, this.SpawnPoint.transform.position, this.SpawnPoint.transform.rotation);
			// Shots fly left with random spread: y between -2.4 and -0.2, and an integer z from -7
			// to 8, since the int overload of Random.Range excludes its maximum.
			gameObject2.GetComponent<Rigidbody>().AddForce(new Vector3(-30f, -0.4f + UnityEngine.Random.Range(-2f, 0.2f), (float)UnityEngine.Random.Range(-7, 9)), ForceMode.Impulse);
			base.GetComponent<AudioSource>().Play();
			this.RateOfFire = 0f;
		}
	}

	/// <summary>
	/// APCTipOverScript calls this once when health runs out. It throws a gun gib from 2 units up
	/// with a random sideways impulse and spin of -15 to 14, plus a small explosion.
	/// </summary>
	public void SpawnGibs()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gunGib, new Vector3(base.transform.position.x, base.transform.position.y + 2f, base.transform.position.z), Quaternion.identity);
		gameObject.GetComponent<Rigidbody>().AddForce(new Vector3((float)UnityEngine.Random.Range(-15, 15), 8f, 0f), ForceMode.Impulse);
		gameObject.GetComponent<Rigidbody>().AddTorque(new Vector3(0f, 0f, (float)UnityEngine.Random.Range(-15, 15)), ForceMode.Impulse);
		UnityEngine.Object.Instantiate<GameObject>(this.smlExplosion, base.transform.position, Quaternion.identity);
	}

	[Range(0f, 10f)]
	public float Modifier;

	public float SplashAimer;

	public float RateOfFire;

	public bool WaterAPC;

	public Transform SpawnPoint;

	public Transform SpawnPoint1;

	public Transform SpawnPoint2;

	public GameObject WaterBullet;

	public GameObject RubberBullet;

	public GameObject gunGib;

	public GameObject smlExplosion;

	public float sprayTimer;

	private float CurrentRotation;

	private float Multipy;

	private float Force;

	private GameObject Player;

	public ParticleSystem bulletCaseSpitter;

	private MenuLogic menu;

	private int counter;

	private bool holdupASec;
}
