/*
 * Drives a boss that appears either as a crab or as a mech, chosen by isCrab, and runs it as a
 * state machine over AtlasStates. Update advances the current state each frame. Spine animation
 * events arrive through HandleEvent and animation ends through HandleEnd, and these move the boss
 * between states. PickTask chooses the next action (grab, jump or charge) against the nearest
 * player. AttackHit applies incoming damage, using blinkTimer and doneBlinking as a short
 * invulnerability window. On death the deactivate animation, or endless mode, leads into the
 * WaitThenExplode coroutine, which plays out the gibs or explosions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Spine;

[Serializable]
public class AtlasBehavior : MonoBehaviour
{
	public bool isCrab;

	public GameObject crabGib1;

	public GameObject crabGib2;

	public GameObject crabGib3;

	public GameObject crabGib4;

	public GameObject crabGib5;

	public GameObject crabGib6;

	public Texture crabTexture;

	public Texture mechTexture;

	public GameObject crabGorePrefabMut1;

	public GameObject crabGorePrefabMut2;

	public GameObject miniBossTrap;

	/// <summary>
	/// Position of the nearest player, captured by PickTask; the jump and step events steer toward
	/// it.
	/// </summary>
	public Vector3 targetLocation;

	public Transform held;

	public SkeletonAnimation anim;

	public ParticleSystem landingPs;

	public Rigidbody _rigidbody;

	/// <summary>
	/// Facing convention used throughout: localScale.x equals minus the sign of the horizontal
	/// direction the boss faces, so a scale of 1 faces left.
	/// </summary>
	public AtlasStates currentState;

	/// <summary>
	/// Counts down during Idle; the value set on the component is copied to _idleTimer in OnEnable
	/// and restored from there after each task pick.
	/// </summary>
	public float idleTimer;

	public bool grounded;

	public LayerMask groundMask;

	public LayerMask enemyMask;

	public AudioSource sound;

	public AudioClip[] walkSounds;

	public AudioClip jumpChargeSound;

	public AudioClip jumpSound;

	public AudioClip landSound;

	public AudioClip grabSound;

	public AudioClip grabChargeSound;

	public AudioClip crabDeathSound;

	/// <summary>
	/// Index of the next clip in walkSounds, wrapped by PlayWalk.
	/// </summary>
	private int walkIndex;

	public ParticleSystem hurtPs;

	public Transform rightGrip;

	/// <summary>
	/// Enemy currently held in rightGrip by a FixedJoint; null when nothing is held.
	/// </summary>
	public Transform victim;

	public float hurtTimer;

	public float health;

	public GameObject pathBlockers;

	public GameObject pilot;

	public ParticleSystem destroyedPS;

	/// <summary>
	/// Next health level at which hurt and damage particles burst; it steps down by a tenth of
	/// maxHealth each time it is passed.
	/// </summary>
	private float nextEmitHealth;

	/// <summary>
	/// World region whose A* graphs are rebuilt after each landing, and which OnDrawGizmos
	/// outlines.
	/// </summary>
	public Bounds refreshBounds;

	public float maxHealth;

	private float _idleTimer;

	/// <summary>
	/// Becomes true on the first Update after blinkTimer runs out; AttackHit ignores hits while it
	/// is false.
	/// </summary>
	private bool doneBlinking;

	public Renderer rend;

	public SkeletonAnimation skeletonAnim;

	public float blinkTimer;

	public float stuckTimer;

	public GameObject wreckage;

	public GameObject explodeAnim;

	public GameObject bigExplosionPrefab;

	/// <summary>
	/// The last waiting state whose stuck timer is running; a new waiting state resets stuckTimer
	/// to zero.
	/// </summary>
	public AtlasStates stuckState;

	public GameObject mutagen;

	public GameObject mutagenSpawn;

	public GameObject crabPuke;

	public bool isDead;

	public bool endless;

	public GameObject endlessManager;

	/// <summary>
	/// Default health, which OnEnable also takes as maxHealth.
	/// </summary>
	public AtlasBehavior()
	{
		health = 1000f;
	}

	public virtual void Start()
	{
		_rigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));
		anim = (SkeletonAnimation)GetComponent(typeof(SkeletonAnimation));
		anim.state.Event += HandleEvent;
		anim.state.End += HandleEnd;
		rend = (Renderer)GetComponent(typeof(Renderer));
		// Sets the texture on sharedMaterial, so every renderer using that material shows the crab
		// or mech skin too.
		if (isCrab) rend.sharedMaterial.SetTexture("_MainTex", crabTexture);
		else rend.sharedMaterial.SetTexture("_MainTex", mechTexture);
		if (endless)
		{
			endlessManager = GameObject.Find("Endless Mode Manager");
		}
	}

	public virtual void OnEnable()
	{
		// With the default health of 1000, maxHealth becomes 1000 and the first particle burst
		// comes below 900.
		_idleTimer = idleTimer;
		maxHealth = health;
		nextEmitHealth = maxHealth * 0.9f;
		// Any state ordered at or below Dead is reset to Idle, so a re-enabled boss starts active.
		if (currentState <= AtlasStates.Dead) currentState = AtlasStates.Idle;
		_rigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));
		if (!endless)
		{
			GameManager.pauseBlinker = true;
		}
	}

	/// <summary>
	/// Disabling this component stops Update, which freezes the state machine.
	/// </summary>
	public virtual void ElevatorDown()
	{
		((AtlasBehavior)((GameObject)gameObject).GetComponent(typeof(AtlasBehavior))).enabled = false;
	}

	public virtual void Update()
	{
		// Grounded value from the previous frame; comparing it with the new raycast detects
		// take-off and landing edges.
		var flag = grounded;
		grounded = Physics.Raycast(transform.position, Vector3.up * -1f, 1.6f, groundMask);
		blinkTimer -= Time.deltaTime;
		switch (currentState)
		{
			case AtlasStates.Dead:
			{
				break;
			}
			// Idle: while the timer is nonnegative, turn to face the crowd leader; once it runs
			// out, reset it and pick a task.
			case AtlasStates.Idle:
			{
				idleTimer -= Time.deltaTime;
				if (idleTimer >= 0)
				{
					anim.loop = true;
					anim.AnimationName = "main_claw_idle";
					if (CrowdManager.currentLeader1 == null) return;
					float d = CrowdManager.currentLeader1.position.x - transform.position.x;
					if (Mathf.Abs(d) <= 1f) break;
					// Example: leader at x=5 and boss at x=2 gives d=3, so scale.x becomes -1; a
					// walk sound plays only when the facing actually flips.
					if (transform.localScale.x != -Mathf.Sign(d))
					{
						PlayWalk();
						var r = -Mathf.Sign(d);
						var vector = transform.localScale;
						vector.x = r;
						var vector1 = transform.localScale = vector;
					}
				}
				else
				{
					idleTimer = _idleTimer;
					PickTask();
				}
				break;
			}
			// ReadyToJump waits for the jump animation's "jump" event; if 5 seconds pass with no
			// state change, PickTask is forced.
			case AtlasStates.ReadyToJump:
			{
				anim.loop = false;
				anim.AnimationName = "main_claw_jump";
				if (blinkTimer > 9) PickTask();
				if (stuckState != AtlasStates.ReadyToJump)
				{
					stuckState = AtlasStates.ReadyToJump;
					stuckTimer = 0;
				}
				else stuckTimer += Time.deltaTime;
				if (stuckTimer > 5)
				{
					Debug.Log("Mech Got Stuck!  Recovering...");
					PickTask();
				}
				break;
			}
			// Moves to Jumping on the frame the boss leaves the ground.
			case AtlasStates.AboutToJump:
			{
				if (flag && !grounded)
				{
					sound.PlayOneShot(jumpChargeSound);
					currentState = AtlasStates.Jumping;
				}
				break;
			}
			case AtlasStates.Jumping:
			{
				// Touchdown frame: shakes the camera, damages anything within 1.5 units and starts
				// the land animation.
				if (grounded && !flag)
				{
					GameObject.FindGameObjectWithTag("Cameraman").BroadcastMessage("Shake", 0.12f);
					sound.PlayOneShot(landSound);
					DamageSurroundings();
					landingPs.Emit(100);
					anim.loop = false;
					anim.AnimationName = "main_claw_land";
				}
				break;
			}
			// ReadyToCharge loops the walk animation; the "step" events move the boss, and the
			// stuck timer limits how long this lasts.
			case AtlasStates.ReadyToCharge:
			{
				anim.loop = true;
				anim.AnimationName = "main_claw_walk";
				if (blinkTimer > 4.5f) PickTask();
				if (stuckState != AtlasStates.ReadyToCharge)
				{
					stuckState = AtlasStates.ReadyToCharge;
					stuckTimer = 0;
				}
				else stuckTimer += Time.deltaTime;
				if (stuckTimer > 5) PickTask();
				break;
			}
			case AtlasStates.ReadyToGrab:
			{
				anim.loop = false;
				anim.AnimationName = "main_claw_attack";
				break;
			}
			// Every 0.5 seconds of holding: the crab pushes the victim, restarts its puke effect
			// by toggling it and throws a mutagen pickup forward for 0.1 damage, while the mech
			// deals 2 damage.
			case AtlasStates.Grabbing:
			{
				if (victim != null)
				{
					hurtTimer -= Time.deltaTime;
					if (hurtTimer < 0)
					{
						hurtTimer = 0.5f;
						var dmg = (Damageable)victim.GetComponent(typeof(Damageable));
						if (isCrab)
						{
							crabPuke.SetActive(false);
							crabPuke.SetActive(true);
							((Rigidbody)victim.GetComponent(typeof(Rigidbody))).AddForce(transform.localScale.x, 0, 0, ForceMode.VelocityChange);
							mutagenSpawn = (GameObject)Instantiate(mutagen, transform.position, Quaternion.Euler(0, 0, 0));
							((Rigidbody)mutagenSpawn.GetComponent(typeof(Rigidbody))).AddForce(new Vector3(20*transform.localScale.x, 0, 0), ForceMode.Impulse);
							if (dmg != null) dmg.Damage(0.1f);
						}
						else if (dmg != null) dmg.Damage(2f);
					}
				}
				break;
			}
		}
		// A positive blinkTimer clears doneBlinking; the first frame at zero or below sets it
		// again, which ends the invulnerability window.
		if (blinkTimer > 0)
		{
			doneBlinking = false;
		}
		else
		{
			if (doneBlinking) return;
			doneBlinking = true;
		}
	}

	/// <summary>
	/// Returning IEnumerator lets Unity run this collision message as a coroutine, so the wait
	/// below pauses without blocking the frame.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter(Collision col)
	{
		if (currentState == AtlasStates.Jumping)
		{
			// Only a descending jump stomps: it deals 15 damage and launches the target, and the
			// boss ignores collision with it for half a second so it is not hit twice.
			if (_rigidbody.velocity.y < 0)
			{
				var dmg = (Damageable)col.gameObject.GetComponent(typeof(Damageable));
				if (dmg != null)
				{
					dmg.Damage(15f);
					Physics.IgnoreCollision(col.collider, (Collider)GetComponent(typeof(Collider)), true);
					((Rigidbody)col.gameObject.GetComponent(typeof(Rigidbody))).AddExplosionForce(5f, transform.position, 5f, 3f, ForceMode.VelocityChange);
					yield return new WaitForSeconds(0.5f);
					Physics.IgnoreCollision(col.collider, (Collider)GetComponent(typeof(Collider)), false);
				}
			}
		}
		if (col.gameObject.tag == "Sandbag")
		{
			((Animator)col.gameObject.GetComponent(typeof(Animator))).SetTrigger("Death");
			Destroy(col.gameObject, 0.4f);
		}
	}

	/// <summary>
	/// Picks the next action unless dead: grab when an enemy is within 2 units in front; otherwise
	/// a 50/50 choice between a jump and a charge toward the nearest player.
	/// </summary>
	public virtual void PickTask()
	{
		if (isDead) return;
		var hit = new RaycastHit();
		if (Physics.SphereCast(transform.position, 1f, Vector3.right * -transform.localScale.x,  out hit, 2f, enemyMask))
		{
			sound.PlayOneShot(grabChargeSound);
			currentState = AtlasStates.ReadyToGrab;
			// The crab always keeps the grab; the mech keeps it half the time and otherwise
			// overwrites it with a jump or charge below.
			if (isCrab) return;
			if (UnityEngine.Random.Range(0f, 1f) < 0.5f) return;
		}
		var followerList = RuntimeServices.AddArrays(typeof(GameObject), GameObject.FindGameObjectsWithTag("follower1"), GameObject.FindGameObjectsWithTag("follower2"));
		var enemiesCount = Extensions.get_length(followerList);
		// With no followers left, the boss idles for only 0.3 seconds between tasks and its health
		// is capped at 120.
		if (enemiesCount == 0)
		{
			idleTimer = 0.3f;
			if (health > 120) health = 120;
		}
		var playerList = GameObject.FindGameObjectsWithTag("Player");
		// min holds the distance truncated to an int; a player at 3.7 stores 3, so a later player
		// must be nearer than 3 to replace it.
		int min = 1000;
		foreach (GameObject player in (playerList))
		{
			if (min > Vector3.Distance(((GameObject)gameObject).transform.position, player.transform.position))
			{
				min = (int)Vector3.Distance(((GameObject)gameObject).transform.position, player.transform.position);
				targetLocation = player.transform.position;
			}
		}
		if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
		{
		sound.PlayOneShot(jumpChargeSound);
		currentState = AtlasStates.ReadyToJump;
		}
		else
		{
			currentState = AtlasStates.ReadyToCharge;
		}
		
	}

	public virtual void EnemySighted(Transform t)
	{
	}

	/// <summary>
	/// Acts on Spine event names; offset is the vector from the boss to targetLocation.
	/// </summary>
	public virtual void HandleEvent(Spine.AnimationState state, int index, Spine.Event e)
	{
		var offset = targetLocation - transform.position;
		if (string.Compare(e.ToString(), "jump") == 0 && grounded)
		{
			sound.PlayOneShot(jumpSound);
			Camera.main.BroadcastMessage("Shake", 0.015f);
			// Example: a target 8 units to the left gives offset.x=-8, so the boss faces left with
			// scale.x 1, and 0.75 scales that to a -6 horizontal launch, with a fixed upward speed
			// of 16.
			var r = -Mathf.Sign(offset.x);
			var vector = transform.localScale;
			vector.x = r;
			var vector1 = transform.localScale = vector;
			offset *= 0.75f;
			offset.y = 16;
			_rigidbody.AddForce(offset, ForceMode.VelocityChange);
			currentState = AtlasStates.Jumping;
		}
		if (string.Compare(e.ToString(), "landed") == 0)
		{
			// Rebuilds the pathfinding graphs inside refreshBounds so agents can route around the
			// boss at its new spot.
			AstarPath.active.UpdateGraphs(refreshBounds);
			currentState = AtlasStates.Idle;
		}
		if (string.Compare(e.ToString(), "grabbing") == 0)
		{
			var hit = new RaycastHit();
			// Repeats PickTask's sphere cast; a hit is parented to the grip, pinned by a
			// FixedJoint to the boss body and stored as victim.
			if (Physics.SphereCast(transform.position, 1f, Vector3.right * -transform.localScale.x, out hit, 2f, enemyMask))
			{
				hit.transform.parent = rightGrip;
				hit.transform.localPosition = new Vector3(0, 0, -0.15f);
				var joint = (FixedJoint) hit.transform.gameObject.AddComponent(typeof(FixedJoint));
				joint.connectedBody = _rigidbody;
				victim = hit.transform;
			}
			sound.PlayOneShot(grabSound);
			currentState = AtlasStates.Grabbing;
		}
		if (string.Compare(e.ToString(), "dropping") == 0)
		{
			sound.PlayOneShot(grabChargeSound);
			if (victim != null)
			{
				Destroy(((FixedJoint)victim.gameObject.GetComponent(typeof(FixedJoint))));
				victim.parent = null;
				victim = null;
			}
		}
		if (string.Compare(e.ToString(), "step") == 0)
		{
			PlayWalk();
			Camera.main.BroadcastMessage("Shake", 0.025f);
			landingPs.Emit(2);
			// Each step faces the target, lurches 8 units/s forward and 2.5 up, then deals 5
			// damage to every Damageable within 1.5 units just ahead, except the boss itself.
			var r = -Mathf.Sign(offset.x);
			var vector = transform.localScale;
			vector.x = r;
			var vector1 = transform.localScale = vector;
			if (_rigidbody) _rigidbody.AddForce(new Vector3(-8*transform.localScale.x, 2.5f, offset.z), ForceMode.VelocityChange);
			var collision = Physics.OverlapSphere(transform.position + Vector3.right*-transform.localScale.x, 1.5f);
			foreach (var collider in collision)
			{
				var dmg = (Damageable)collider.gameObject.GetComponent(typeof(Damageable));
				if (dmg != null && collider.gameObject != ((UnityEngine.Component)this).gameObject) dmg.Damage(5f);
			}
		}
	}

	/// <summary>
	/// Ignores hits while dead or inside the blink window; each accepted hit opens a new 0.1 second
	/// window.
	/// </summary>
	public virtual void AttackHit(float amount)
	{
		if (currentState == AtlasStates.Dead || !doneBlinking) return;
		blinkTimer = 0.1f;
		health -= amount;
		if (health < nextEmitHealth && health > 0)
		{
			nextEmitHealth -= maxHealth/10;
			// Burst sizes grow with lost health: at 850 of 1000, the hurt burst is (0.15*4)
			// truncated to 0 and the destroyed burst is 1.
			hurtPs.Emit((int)((1 - health/maxHealth)*4));
			destroyedPS.Emit((int)((1 - health/maxHealth)*10));
			if (victim != null)
			{
				Destroy(((FixedJoint)victim.gameObject.GetComponent(typeof(FixedJoint))));
				victim.parent = null;
				victim = null;
			}
		}
		// Death runs once, guarded by isDead: it releases any victim, frees the mini-boss trap and
		// starts the deactivate animation.
		if (health <= 0 && !isDead)
		{
			isDead = true;
			((GameObject)gameObject).layer = 21;
			sound.enabled = false;
			_rigidbody.drag = 3;
			if (miniBossTrap != null) miniBossTrap.SendMessage("ReleaseTrap");
			destroyedPS.Play();
			float r = -1f;
			var vector = transform.localScale;
			vector.x = r;
			var vector1 = transform.localScale = vector;
			currentState = AtlasStates.Dead;
			if (victim != null)
			{
				Destroy(((FixedJoint)victim.gameObject.GetComponent(typeof(FixedJoint))));
				victim.parent = null;
				victim = null;
			}
			anim.loop = false;
			anim.AnimationName = "main_claw_deactivate";
			// Endless mode explodes at once; otherwise time slows to 0.7 and the music stops until
			// HandleEnd sees the deactivate animation finish.
			if (endless)
			{
				StartCoroutine("WaitThenExplode");
			}
			else
			{
				if (isCrab)
				{
					sound.PlayOneShot(crabDeathSound);
				}
				MusicBox.StopMusic();
				Time.timeScale = 0.7f;
				GameManager.wait = true;
			}
		}
	}

	public virtual void DamageSurroundings()
	{
		// The landing stomp: 5 damage to every Damageable within 1.5 units, except the boss
		// itself.
		var collision = Physics.OverlapSphere(transform.position, 1.5f);
		foreach (var collider in collision)
		{
			var dmg = (Damageable)collider.gameObject.GetComponent(typeof(Damageable));
			if (dmg != null && collider.gameObject != ((UnityEngine.Component)this).gameObject) dmg.Damage(5f);
		}
	}

	public virtual void PlayWalk()
	{
		sound.PlayOneShot(walkSounds[walkIndex]);
		// Cycles through the clips in order: with three clips the index runs 0, 1, 2, 0.
		walkIndex = (walkIndex + 1)%Extensions.get_length(walkSounds);
	}

	/// <summary>
	/// Matches animation names inside the state's string form on track 0; attack animations return
	/// to Idle, and deactivate restores time and clears the path blockers before the explosion.
	/// </summary>
	public virtual void HandleEnd(Spine.AnimationState state, int index)
	{
		if (index == 0 && state.ToString().Contains("main_claw_attack")) currentState = AtlasStates.Idle;
		if (index == 0 && state.ToString().Contains("main_claw_alt_claw_attack")) currentState = AtlasStates.Idle;
		if (index == 0 && state.ToString().Contains("main_claw_deactivate"))
		{
			Time.timeScale = 1f;
			if (!endless)
			{
				MusicBox.WonGame();
			}
			GameManager.wait = false;
			GameManager.pauseBlinker = false;
			if (pathBlockers != null) pathBlockers.SetActive(false);
			StartCoroutine("WaitThenExplode");
		}
	}

	public virtual void OnDrawGizmos()
	{
		Gizmos.DrawWireCube(refreshBounds.center, refreshBounds.size);
	}

	/// <summary>
	/// Releases the pilot from the mech: activates it, pushes it right and unparents it so it stays
	/// behind when the mech is gone.
	/// </summary>
	public virtual void SpawnBusinessMan()
	{
		pilot.SetActive(true);
		((Rigidbody) pilot.GetComponent(typeof (Rigidbody))).AddForce(Vector3.right*2, ForceMode.VelocityChange);
		pilot.transform.parent = null;
	}

	public virtual IEnumerator WaitThenExplode()
	{
		var gibCount = 50;
		var blinkCount = 10;
		var blinkCount2 = 18;
		var blinkCount3 = 25;
		var blinkCount4 = 120;
		// The crab waits one second, sprays gibs, frees the six chunks with their own impulses and
		// destroys itself.
		if (isCrab)
		{
			yield return new WaitForSeconds(1f);
			crabPuke.SetActive(true);
			((ParticleSystem)crabPuke.GetComponent(typeof (ParticleSystem))).Emit(gibCount);
			((GameObject) gameObject).layer = 23;
			crabGib1.SetActive(true);
			crabGib1.transform.parent = null;
			crabGib1.SendMessage("ExplodeBarrel");
			crabGib2.SetActive(true);
			crabGib2.transform.parent = null;
			((Rigidbody) crabGib2.GetComponent(typeof (Rigidbody))).AddForce(new Vector3(6.4f, 5.5f, -3), ForceMode.Impulse);
			crabGib3.SetActive(true);
			crabGib3.transform.parent = null;
			((Rigidbody) crabGib3.GetComponent(typeof (Rigidbody))).AddForce(new Vector3(9, 5.4f, 0.5f), ForceMode.Impulse);
			crabGib4.SetActive(true);
			crabGib4.transform.parent = null;
			((Rigidbody) crabGib4.GetComponent(typeof (Rigidbody))).AddForce(new Vector3(4, 7, 2), ForceMode.Impulse);
			crabGib5.SetActive(true);
			crabGib5.transform.parent = null;
			((Rigidbody) crabGib5.GetComponent(typeof (Rigidbody))).AddForce(new Vector3(8.4f, 4.5f, -3), ForceMode.Impulse);
			crabGib6.SetActive(true);
			crabGib6.transform.parent = null;
			((Rigidbody) crabGib6.GetComponent(typeof (Rigidbody))).AddForce(new Vector3(7, 5.4f, 0.5f), ForceMode.Impulse);
			Destroy(((GameObject) gameObject), 0.01f);
		}
		else
		{
			SpawnBusinessMan();
			// Outside endless mode, three explosions 0.7 seconds apart grow in shake, particle
			// count and blink length before the final blast.
			if (!endless)
			{
				yield return new WaitForSeconds(0.7f);
				Instantiate(explodeAnim, transform.position, Quaternion.identity);
				destroyedPS.Emit(blinkCount);
				blinkTimer = 0.1f;
				yield return new WaitForSeconds(0.7f);
				Camera.main.BroadcastMessage("Shake", 0.02f);
				Instantiate(explodeAnim, transform.position, Quaternion.identity);
				sound.PlayOneShot(landSound);
				destroyedPS.Emit(blinkCount2);
				blinkTimer = 0.14f;
				yield return new WaitForSeconds(0.7f);
				Camera.main.BroadcastMessage("Shake", 0.04f);
				Instantiate(explodeAnim, transform.position, Quaternion.identity);
				sound.PlayOneShot(landSound);
				destroyedPS.Emit(blinkCount3);
				blinkTimer = 0.18f;
				yield return new WaitForSeconds(0.7f);
			}
			// Midpoint of the two offsets: x 0, y -0.05, z 0.01 from the boss position.
			var halfPos = Vector3.Lerp(transform.position + new Vector3(-0.2f, 0, 0), transform.position + new Vector3(0.2f, -0.1f, 0.02f), 0.5f);
			var clone = (GameObject) PoolMaster.SpawnReference("isoSplodeB", "isoSplodeB", halfPos, Quaternion.identity);
			if (clone != null)
			{
				Instantiate(clone, transform.position + new Vector3(-0.01f, -0.1f, 0.2f), Quaternion.identity);
				Instantiate(clone, transform.position + new Vector3(0.03f, -0.15f, 0.3f), Quaternion.identity);
				Instantiate(clone, transform.position + new Vector3(0.01f, -0.2f, -0.2f), Quaternion.identity);
			}
			Instantiate(explodeAnim, transform.position, Quaternion.identity);
			Instantiate(bigExplosionPrefab, transform.position, Quaternion.identity);
			wreckage.transform.position = transform.position;
			wreckage.SetActive(true);
			Camera.main.BroadcastMessage("Shake", 0.1f);
			hurtPs.Emit(100);
			landingPs.Emit(100);
			destroyedPS.Emit(blinkCount4);
			// Zero alpha hides the skeleton while the wreckage object stands in its place.
			anim.skeleton.SetColor(new Color(0.858f, 0.858f, 0.858f, 0));
			RemoveFromEndlessList();
		}
	}

	/// <summary>
	/// In endless mode, deactivates the boss and its Damageable and reports the removal to the
	/// endless manager found in Start.
	/// </summary>
	public virtual void RemoveFromEndlessList()
	{
		if (endless)
		{
			gameObject.SetActive(false);
			((Damageable) GetComponent(typeof (Damageable))).enabled = false;
			endlessManager.SendMessage("RemoveMiniBoss");
		}
	}
}
