/*
 * Drives a boss that rises from below the water, then loops between a tentacle attack and a vomit
 * attack until it dies. Each frame, Update first pulls it toward a point five units left of the
 * target if it has fallen behind, then runs the handler chosen by krakenStates. Intro waits for
 * IsRevealed and then for RevealDone. BeginAttack counts five seconds, switches to TentacleAttack
 * and starts ResetTentacleAttack, which five seconds later picks VomitAttack or Death; VomitAttack
 * returns to BeginAttack after ten seconds. StartingPosition is assigned only in RevealDone, so
 * the attack states need RevealDone to have run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KrakenStalkerLogic : MonoBehaviour {

	public float Health;
	public float Speed;

	public float HeadBobSpeed;

	public Transform TargetPlayer;

	/// <summary>
	/// Value sent to the animator's AttackIndex while in TentacleAttack: DecidingAttack sets 3 and
	/// ResetTentacleAttack sets 0.
	/// </summary>
	private int TentacleAttackIndex;

	/// <summary>
	/// Seconds spent in BeginAttack; reaching 5 starts the tentacle attack and resets this to 0.
	/// </summary>
	private float AttackDecideTimer;

	public GameObject VomitProjectile;
	public Transform VomitSpawnPoint;

	public bool IsDead;

	/// <summary>
	/// SmoothDamp's running velocity, carried between frames by ref.
	/// </summary>
	private Vector3 velocity = Vector3.zero;

	public GameObject TentacleObject01;
	public GameObject TentacleObject02;

	public TentacleCollider Tentacle01;
	public TentacleCollider Tentacle02;

	public GameObject BackUpDock;

	public KrakenStates krakenStates;

	public bool IsRevealed;

	/// <summary>
	/// Holds this object's own Transform, a reference rather than a copy, so
	/// StartingPosition.position is always the kraken's current position.
	/// </summary>
	private Transform StartingPosition;

	private bool HasStartingShake;

	/// <summary>
	/// Limits VomitAimer to one projectile per vomit phase; cleared when VomitAttack ends.
	/// </summary>
	private bool HasVomited;

	private float VomitAttackLengthTimer;
	private float VomitBurstTimer;

	private ScreenShake screenShake;

	private Animator KrakanAnim;

	public Animator EyeAnim;

	public SplashLogic splashLogic;

	void Start() 
	{
		// Starts at y -5; RevealLogic raises it to -1 at 2 units per second, so the rise takes 2
		// seconds.
		transform.position = new Vector3(transform.position.x, -5f, transform.position.z);

		ShowDock();
		GetProperties();
	}

	/// <summary>
	/// Gets the properties.
	/// </summary>
	void GetProperties()
	{
		screenShake = GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>();

		KrakanAnim = GetComponent<Animator>();
	}

	void Update () 
	{
		// Only catches up when the kraken is more than 5 units left of the target; this step does
		// not move it back if it is ahead.
		if (TargetPlayer.position.x - 5f > transform.position.x) 
		{
			transform.position = Vector3.SmoothDamp (transform.position, new Vector3 (TargetPlayer.position.x - 5f, transform.position.y, transform.position.z), ref velocity, 1000f / (transform.position.x - (TargetPlayer.position.x - 5f)));	
		}

		CheckStates();
	}

	void CheckStates()
	{
		switch (krakenStates) 
		{
			case KrakenStates.Intro:
				RevealLogic();
				break;

			case KrakenStates.BeginAttack:
				DecidingAttack();
				break;

			case KrakenStates.TentacleAttack:
				TentacleAttack (TentacleAttackIndex);
				break;

			case KrakenStates.VomitAttack:
				VomitAttack ();
				break;

			case KrakenStates.Death:
				ActivateDeath ();
				break;

			default:
				break;
		}
	}

	void RevealLogic()
	{
		if (IsRevealed) 
		{
			if (transform.position.y <= -1f) 
			{
				// Rises while at or below -1; only the first such frame shakes the camera.
				transform.position = transform.position + new Vector3(0, 2, 0) * Time.deltaTime;

				if (!HasStartingShake) 
				{
					HasStartingShake = true;
					screenShake.CameraShake (1f, 2f);
				}						
			}
			else 
			{
				// krakenStates leaves Intro only when RevealDone is called.
				KrakanAnim.SetBool ("IsRevealed", true);
			}
		}
	}

	void MoveTowardPlayer()
	{
		// Since StartingPosition is this transform, this compares the target with the kraken's
		// current x and steps Speed units per second toward it.
		if (TargetPlayer.position.x > StartingPosition.position.x) 
		{
             transform.position = transform.position + new Vector3(Speed, 0f, 0f) * Time.deltaTime;
        }
		else
		{
    		transform.position = transform.position + new Vector3(-Speed, 0f, 0f) * Time.deltaTime;
		}
	}

	void DecidingAttack()
	{
		// AllPurposeTimer returns this frame's deltaTime, so this accumulates seconds.
		AttackDecideTimer += AllPurposeTimer (AttackDecideTimer);

		EyeAnim.SetBool ("IsAttacking", true);
		// IdleEye clears IsAttacking again, so the eye ends each frame idle.
		IdleEye ();

		MoveTowardPlayer ();	

		// Adds a small vertical offset to the current position each frame: with HeadBobSpeed 1 at
		// 60 fps the step peaks at 0.25 * 0.0167, about 0.004 units.
		transform.position = StartingPosition.position + new Vector3 (0f, Mathf.Sin(Time.time) * 0.25f, 0f) * Time.deltaTime * HeadBobSpeed;

		if (AttackDecideTimer >= 5f) 
		{
			// After five seconds, index 3 is sent to the animator every frame until the coroutine
			// ends the phase.
			TentacleAttackIndex = 3;

			krakenStates = KrakenStates.TentacleAttack;

			//Turn Off Tentacle
			StartCoroutine (ResetTentacleAttack (5f));

			transform.position = new Vector3 (transform.position.x, StartingPosition.position.y, transform.position.z);

			AttackEye ();

			AttackDecideTimer = 0f;
		}
	}

	void TentacleAttack(int AttackIndex)
	{
		KrakanAnim.SetInteger ("AttackIndex", AttackIndex);		
	}

	IEnumerator ResetTentacleAttack (float seconds)
	{
		// Uses scaled time. IsDead is read only here, so death begins at the end of a tentacle
		// phase.
		yield return new WaitForSeconds (seconds);
		TentacleAttackIndex = 0;

		if (IsDead) 
		{
			krakenStates = KrakenStates.Death;
		}
		else 
		{
			krakenStates = KrakenStates.VomitAttack;
		}

	}

	void VomitAttack()
	{
		KrakanAnim.SetInteger ("AttackIndex", 0);

		VomitAttackLengthTimer +=  AllPurposeTimer (VomitAttackLengthTimer);
		VomitBurstTimer += AllPurposeTimer (VomitBurstTimer);

		KrakanAnim.SetFloat ("VomitPrepareTimer", VomitAttackLengthTimer);

		AttackEye ();

		transform.position = StartingPosition.position + new Vector3 (0f, Mathf.Sin(Time.time) * 0.25f, 0f) * Time.deltaTime * HeadBobSpeed;

		MoveTowardPlayer ();

		// Phase timeline in seconds: after 4 the tentacle colliders switch on, after 8 the vomit
		// animation plays and one projectile fires, after 10 the clock resets and the kraken
		// returns to BeginAttack.
		if (VomitAttackLengthTimer >= 4f && VomitAttackLengthTimer < 10f) 
		{
			if (VomitAttackLengthTimer > 4f && VomitAttackLengthTimer < 10f) 
			{
				TurnOnTentacleCollider ();
			}		

		}

		// Runs on every frame past 8 seconds; HasVomited keeps it to one projectile per phase.
		if (VomitAttackLengthTimer > 8f) 
		{
			KrakanAnim.SetBool ("IsVomiting", true);
			VomitAimer ();
		}

		if (VomitAttackLengthTimer > 10f) 
		{
			VomitAttackLengthTimer = 0f;
			KrakanAnim.SetBool ("IsVomiting", false);
			HasVomited = false;
			krakenStates = KrakenStates.BeginAttack; 
		}

	}

	void VomitAimer()
	{
		if (HasVomited) 
		{
			return;
		}

		HasVomited = true;

		GameObject ball = Instantiate (VomitProjectile, VomitSpawnPoint.position, Quaternion.identity);

		// Aims at the target's x and z at a fixed height of 10, measured from the spawned ball.
		Vector3 targetDirection = new Vector3 (TargetPlayer.position.x, 10f, TargetPlayer.position.z) - ball.transform.position;

		targetDirection = targetDirection.normalized;

		// Normalising first makes the impulse size 5 at any distance; the prefab needs a
		// Rigidbody.
		ball.GetComponent<Rigidbody> ().AddForce (targetDirection * 5f, ForceMode.Impulse);

	}

	void FlipSquid()
	{
		// Positive x scale when the target is right of StartingPosition, negative otherwise.
		if (TargetPlayer.position.x > StartingPosition.position.x) 
		{
			transform.localScale = new Vector3 (1f, 1f, 1f);
		} 
		else 
		{
			transform.localScale = new Vector3 (-1f, 1f, 1f);
		}
	}

	///CallbackEvents

	/// <summary>
	/// Shakes the camera
	/// </summary>
	public void ShakeCamera()
	{
		screenShake.CameraShake (1f, 1f);
	}

	/// <summary>
	/// Ends the intro and starts attacking
	/// </summary>
	public void RevealDone()
	{
		KrakanAnim.SetBool ("IntroDone", true);

		splashLogic.IsMoving = false;

		// The attack methods read StartingPosition, so they need this assignment to have run.
		StartingPosition = gameObject.transform;

		krakenStates = KrakenStates.BeginAttack;	
	}

	public void TentaclesActive()
	{
		TentacleObject01.SetActive (true);
		TentacleObject02.SetActive (true);
	}

	public void TurnOffTentacleCollider()
	{
		Tentacle01.IsAttacking = false;
		Tentacle02.IsAttacking = false;
	}

	public void TurnOnTentacleCollider()
	{
		Tentacle01.IsAttacking = true;
		Tentacle02.IsAttacking = true;
	}

	public void TurnOnTentacleHitSprite()
	{
		Tentacle01.ShowHitSprite ();
		Tentacle02.ShowHitSprite ();
	}

	/// <summary>
	/// Turns on the waves
	/// </summary>
	public void TurnOnWaves()
	{
		splashLogic.IsMoving = true;
	}

	public void TurnOffWaves()
	{
		splashLogic.IsMoving = false;
	}

	public void IdleEye()
	{
		EyeAnim.SetBool ("IsIdle", true);
		EyeAnim.SetBool ("IsHurt", false);
		EyeAnim.SetBool ("IsAttacking", false);	
	}

	public void AttackEye()
	{
		EyeAnim.SetBool ("IsIdle", false);
		EyeAnim.SetBool ("IsHurt", false);
		EyeAnim.SetBool ("IsAttacking", true);	
	}

	public void HurtEye()
	{
		EyeAnim.SetBool ("IsIdle", false);
		EyeAnim.SetBool ("IsHurt", true);
		EyeAnim.SetBool ("IsAttacking", false);	
	}

	private float AllPurposeTimer(float Timer)
	{
		// The argument is overwritten, so this always returns Time.deltaTime; callers add it to
		// their own timer.
		Timer = Time.deltaTime;

		return(Timer);
	}

	public void AttackHit(float DamageTaken = 5f)
	{
	}

	void ActivateDeath()
	{
		// Sinks 2 units per second with waves on until y drops below -9.5, then turns the waves
		// off; every frame in this state also hides the tentacles and sets the eye to hurt.
		if (transform.position.y >= -9.5f) 
		{

			transform.position = transform.position + new Vector3(0, -2, 0) * Time.deltaTime;

			splashLogic.IsMoving = true;

		}
		else 
		{
			splashLogic.IsMoving = false;
		}

		TentacleObject01.SetActive (false);
		TentacleObject02.SetActive (false);

		HurtEye ();
	}

	public void ShowDock()
	{
	}

	public void UnshowDock()
	{
	}

	public enum KrakenStates {Intro, BeginAttack, TentacleAttack, VomitAttack, Death};
}
