/*
 * Drives a boss mech through a state machine held in currentState. Update handles the per-frame
 * work of each state. Spine animation events (HandleEvent) and animation ends (HandleEnd) move it
 * between states, and PickTask chooses the next attack. Jumps and walking steps push the rigidbody
 * toward targetLocation and damage nearby Damageables, and a grab pins the victim to rightGrip
 * with a FixedJoint. AttackHit lowers health and releases any victim. At zero health it plays the
 * deactivate animation, whose end starts WaitThenExplode. Start must run before any animation
 * event can reach this object, because that is where both handlers are subscribed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScript.Lang;
using Array = System.Array;
using Debug = UnityEngine.Debug;
using Object = System.Object;
using Random = UnityEngine.Random;
using String = System.String;

[Serializable]
public class AtlasBehaviorChainsaw : MonoBehaviour
{
	public GameObject miniBossTrap;

	public Vector3 targetLocation;

	public Transform held;

	public SkeletonAnimation anim;

	public ParticleSystem landingPs;

	/// <summary>
	/// Ready state currently watched for getting stuck; stuckTimer counts the seconds spent in it.
	/// </summary>
	public AtlasChainsawStates stuckState;

	public Rigidbody _rigidbody;

	public AtlasChainsawStates currentState;

	/// <summary>
	/// Counts down while Idle; OnEnable saves its starting value in _idleTimer, which is restored
	/// each time it expires.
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

	public ParticleSystem hurtPs;

	public Transform rightGrip;

	public Transform victim;

	public float hurtTimer;

	public float health;

	public GameObject pathBlockers;

	public GameObject pilot;

	public ParticleSystem destroyedPS;

	/// <summary>
	/// Region whose pathfinding graph is rebuilt on the "landed" event, and drawn as a wire cube by
	/// OnDrawGizmos.
	/// </summary>
	public Bounds refreshBounds;

	public float maxHealth;

	private int walkIndex;

	/// <summary>
	/// Health level at which the next batch of damage particles is emitted; each crossing lowers it
	/// by a tenth of maxHealth.
	/// </summary>
	private float nextEmitHealth;

	private float _idleTimer;

	private bool doneBlinking;

	public Renderer rend;
	public float blinkTimer;
	public float stuckTimer;

	public GameObject wreckage;

	public GameObject explodeAnim;

	public GameObject bigExplosionPrefab;

	/// <summary>
	/// Default health only; OnEnable copies whatever health holds into maxHealth, so a value set in
	/// the inspector becomes the maximum.
	/// </summary>
	public AtlasBehaviorChainsaw()
	{
		health = 1000f;
	}

	public virtual void Start()
	{
		_rigidbody = (Rigidbody) GetComponent(typeof(Rigidbody));
		anim = (SkeletonAnimation) GetComponent(typeof(SkeletonAnimation));
		anim.state.Event += HandleEvent;
		anim.state.End += HandleEnd;
	}

	/// <summary>
	/// With health 1000, maxHealth becomes 1000 and the first particle threshold 900. Any state
	/// whose enum value is below 1 is reset to Idle.
	/// </summary>
	public virtual void OnEnable()
	{
		_idleTimer = idleTimer;
		maxHealth = health;
		nextEmitHealth = maxHealth * 0.9f;
		if ((int) currentState < 1)
		{
			currentState = AtlasChainsawStates.Idle;
		}
		_rigidbody = (Rigidbody) GetComponent(typeof(Rigidbody));
		GameManager.pauseBlinker = true;
	}

	public virtual void Update()
	{
		// Previous frame's grounded value, compared below to detect the frames of takeoff and
		// landing.
		bool flag = grounded;
		grounded = Physics.Raycast(transform.position,Vector3.up*-1,1.6f,groundMask);
		blinkTimer -= Time.deltaTime;
		var state = currentState;
		if (state == AtlasChainsawStates.Dead)
		{
		}
		else if (state == AtlasChainsawStates.Idle)
		{
			// Facing rule used throughout: forward is Vector3.right * -localScale.x, so a leader
			// to the right (an > 0) gives scale.x = -1, which faces right.
			idleTimer -= Time.deltaTime;
			if (idleTimer >= 0)
			{
				anim.loop = true;
				anim.AnimationName = "main_claw_idle";
				if (CrowdManager.currentLeader1 == null)
				{
					return;
				}
				var an = CrowdManager.currentLeader1.position.x - transform.position.x;
				if (Mathf.Abs(an) > 1)
				{
					if (transform.localScale.x != -Mathf.Sign(an))
					{
						// The step sound plays only on the frame the facing flips, not every
						// frame.
						PlayWalk();
						var _scale = transform.localScale;
						var scale = _scale.x = - Mathf.Sign(an);
						transform.localScale = _scale;
					}
				}
			}
			else
			{
				// The timer resets before PickTask, so a Sudden Death override of idleTimer inside
				// PickTask applies to the next idle period.
				idleTimer = _idleTimer;
				PickTask();
			}
		}
		else if (state == AtlasChainsawStates.ReadyToJump) { 
			anim.loop = false;
			anim.AnimationName = "main_claw_jump";
			if (blinkTimer > 9)
				PickTask();
			// Recovery rule: after more than 5 seconds in the same Ready state without the
			// expected animation event, a new task is picked.
			if (stuckState == AtlasChainsawStates.ReadyToJump)
				stuckTimer += Time.deltaTime;
			else
			{
				stuckState = AtlasChainsawStates.ReadyToJump;
				stuckTimer = 0;
			}
			if (stuckTimer > 5)
			{
				Debug.Log("Mech Got Stuck!  Recovering...");
				PickTask();
			}
		}
		else if (state == AtlasChainsawStates.AboutToJump)
		{
			// Switches to Jumping on the frame grounded goes from true to false.
			if (flag && !grounded)
			{
				sound.PlayOneShot(jumpChargeSound);
				currentState = AtlasChainsawStates.Jumping;
			}
		}
		else if (state == AtlasChainsawStates.Jumping)
		{
			// The landing effects fire once, on the frame grounded becomes true; the state stays
			// Jumping until the "landed" event sets Idle.
			if (grounded && !flag)
			{
				GameObject.FindGameObjectWithTag("Cameraman").BroadcastMessage("Shake",0.12f);
				sound.PlayOneShot(landSound);
				DamageSurroundings();
				landingPs.Emit(100);
				anim.loop = false;
				anim.AnimationName = "main_claw_land";
			}
		}
		else if (state == AtlasChainsawStates.ReadyToCharge) 
		{
			anim.loop = true;
			anim.AnimationName = "main_claw_walk";
			if (blinkTimer > 4.5f)
				PickTask();
			if (stuckState == AtlasChainsawStates.ReadyToCharge)
				stuckTimer += Time.deltaTime;
			else
			{
				stuckState = AtlasChainsawStates.ReadyToCharge;
				stuckTimer = 0;
			}
			if (stuckTimer > 5)
			{
				Debug.Log("Mech Got Stuck!  Recovering...");
				PickTask();
			}
		}
		else if (state == AtlasChainsawStates.ReadyToGrab)
		{
			anim.loop = false;
			anim.AnimationName = "main_claw_attack";
		}
		else if (state == AtlasChainsawStates.Grabbing)
		{
			// Deals 2 damage to the held victim every 0.5 seconds. The first tick can come at once
			// if hurtTimer is left negative from an earlier grab.
			if (victim != null)
			{
				hurtTimer -= Time.deltaTime;
				if (hurtTimer < 0)
				{
					hurtTimer = 0.5f;
					var dmg = (Damageable) victim.GetComponent(typeof(Damageable));
					if (dmg != null)
						dmg.Damage(2);
				}
			}
		}
		// Tints the skeleton red while blinkTimer is positive. White is applied once after it
		// expires, and doneBlinking keeps it from being reapplied every frame.
		if (blinkTimer > 0)
		{
			doneBlinking = false;
			anim.skeleton.SetColor( new Color(0.87f, 0.2f, 0.176f, 1));
		}
		else
		{
			if (doneBlinking)
				return;

			doneBlinking = true;
			anim.skeleton.SetColor(new Color(0.858f, 0.858f, 0.858f, 1));
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine. Landing on a Damageable while falling deals 15 damage and
	/// knocks it away, and collisions between the two are ignored for 0.5 seconds so it is not hit
	/// again on the same contact.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter(Collision col)
	{
		if (currentState == AtlasChainsawStates.Jumping && _rigidbody.velocity.y < 0)
		{
			var dmg = (Damageable) col.gameObject.GetComponent(typeof(Damageable));
			if (dmg != null)
			{
				dmg.Damage(15);       

				Physics.IgnoreCollision(col.collider,(Collider)GetComponent(typeof(Collider)));
				((Rigidbody)col.gameObject.GetComponent(typeof(Rigidbody))).AddExplosionForce(5, transform.position,5,3,ForceMode.VelocityChange);
				yield return new WaitForSeconds(0.5f);
				Physics.IgnoreCollision(col.collider, (Collider) GetComponent(typeof(Collider)), false);
			}
		}
	}

	/// <summary>
	/// Casts a sphere of radius 1 up to 2 units forward for enemies. On a hit it sets ReadyToGrab,
	/// which stands only on a 50% roll; otherwise the jump or charge choice below overwrites it.
	/// </summary>
	public virtual void PickTask()
	{
		RaycastHit target;
		target = new RaycastHit();
		if (Physics.SphereCast(transform.position,1,Vector3.right*-transform.localScale.x,out target,2,enemyMask))
		{
			sound.PlayOneShot(grabChargeSound);
			currentState = AtlasChainsawStates.ReadyToGrab;
			if (Random.Range(0f, 1f) < 0.5f)
			{
				Debug.Log("exited during early return");
				return;
			}
		}
		var follower1s = GameObject.FindGameObjectsWithTag("follower1");
		var follower2s = GameObject.FindGameObjectsWithTag("follower2");
		var follower3s = (GameObject[]) Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(GameObject), (Array) follower1s, (Array) follower2s);
		// With no followers left, idle periods shrink to 0.3 seconds and health is capped at 120.
		if (Extensions.get_length((Array)follower3s) == 0)
		{
			Debug.Log("Sudden Death Bitches!");
			idleTimer = 0.3f;
			if(health > 120)
				health = 120;
		}

		var players = GameObject.FindGameObjectsWithTag("Player");
		// Distances are truncated to int before comparing, so 3.9 and 3.2 both count as 3 and the
		// earlier player in the array wins. Players 1000 or more units away never replace
		// targetLocation.
		int dist = 1000;
		
		foreach (var t in players)
		{
			if(dist > (int)Vector3.Distance(gameObject.transform.position,t.transform.position))
			{
				dist = (int)Vector3.Distance(gameObject.transform.position, t.transform.position);
				targetLocation = t.transform.position;
			}
			
		}
		if (Random.Range(0f, 1f) < 0.5f)
		{
			sound.PlayOneShot(jumpChargeSound);
			currentState = AtlasChainsawStates.ReadyToJump;
		}
		else
			currentState = AtlasChainsawStates.ReadyToCharge;
	}

	public virtual void EnemySighted(Transform t)
	{
	}

	/// <summary>
	/// The offset to targetLocation is taken once here and shared by the jump and step handlers.
	/// </summary>
	public virtual void HandleEvent(Spine.AnimationState state, int index, Spine.Event e)
	{
		Vector3 direction = targetLocation - transform.position;
		// Jumps only when grounded. For a target 8 units to the left, x = -8 gives scale.x = 1,
		// which faces left; the velocity change is x = -6 (0.75 of the offset) with y replaced by
		// 16.
		if (string.Compare(e.ToString(),"jump") == 0 && grounded)
		{
			sound.PlayOneShot(jumpSound);
			Camera.main.BroadcastMessage("Shake", 0.015f);
			
			var _scale = transform.localScale;
			var scale = _scale.x = - Mathf.Sign(direction.x);
			transform.localScale = _scale;
			direction *= 0.75f;
			direction.y = 16f;
			_rigidbody.AddForce(direction, ForceMode.VelocityChange);
			currentState = AtlasChainsawStates.Jumping;
		}
		// Rebuilds the pathfinding graph inside refreshBounds, since the mech has moved, then
		// returns to Idle.
		if (string.Compare(e.ToString(),"landed") == 0)
		{
			AstarPath.active.UpdateGraphs(refreshBounds);
			currentState = AtlasChainsawStates.Idle;
		}
		// Repeats PickTask's forward sphere cast; a hit is parented to rightGrip and jointed to
		// this rigidbody. The state becomes Grabbing even when nothing was caught.
		if (string.Compare(e.ToString(),"grabbing") == 0)
		{
			RaycastHit target;
			target = new RaycastHit();
			if (Physics.SphereCast(transform.position,1,Vector3.right*-transform.localScale.x,out target,2,enemyMask))
			{
				target.transform.parent =  (Transform) rightGrip;
				target.transform.localPosition = new Vector3(0, 0, -0.15f);
				var fixJoint = (FixedJoint) target.transform.gameObject.AddComponent(typeof(FixedJoint));
				fixJoint.connectedBody = _rigidbody;
				victim = target.transform;
			}

			sound.PlayOneShot(grabSound);
			currentState = AtlasChainsawStates.Grabbing;
		}
		// Releases the victim but leaves the state unchanged; HandleEnd returns to Idle when the
		// attack animation finishes.
		if (string.Compare(e.ToString(),"dropping") == 0)
		{
			sound.PlayOneShot(grabChargeSound);

			if (victim != null)
			{
				Destroy(((FixedJoint)victim.gameObject.GetComponent(typeof(FixedJoint))));
				victim.parent = null;
				victim = null;
			}
		}

		// Steps are skipped within 2.5 units of the target. Otherwise the mech faces the target
		// and lunges at 8 units/s forward and 2.5 up, with z velocity set to the full z offset. It
		// then deals 5 damage to each other Damageable within 1.5 units of a point 1 unit ahead.
		if (string.Compare(e.ToString(), "step") == 0)
		{
			if(direction.magnitude < 2.5)
				return;
			
			PlayWalk();
			Camera.main.BroadcastMessage("Shake",0.025f);
			landingPs.Emit(2);
			
			var _scale = transform.localScale;
			var scale = _scale.x = - Mathf.Sign(direction.x);
			transform.localScale = _scale;
			_rigidbody.AddForce(new Vector3(-8 * transform.localScale.x, 2.5f, direction.z), ForceMode.VelocityChange);

			var clst = Physics.OverlapSphere(transform.position + Vector3.right * -transform.localScale.x, 1.5f);
			foreach (var c in clst)
			{
				var dmg = (Damageable) c.gameObject.GetComponent(typeof(Damageable));
				if (dmg != null && c.gameObject != gameObject)
					dmg.Damage(5);
			}
		}
	}

	/// <summary>
	/// Hits on a dead mech are ignored. The threshold drops one tenth per hit even if the damage
	/// crosses several. Example: maxHealth 1000 and health 850 give a lost fraction of 0.15, so
	/// hurtPs emits 0 (0.6 truncated) and destroyedPS emits 1. Each crossing also cancels a grab.
	/// </summary>
	public virtual void AttackHit(float amount)
	{
		if (currentState == AtlasChainsawStates.Dead)
			return;
		
		blinkTimer = 0.1f;
		health -= amount;
		if (health < nextEmitHealth && health > 0)
		{
			nextEmitHealth -= maxHealth / 10;
			hurtPs.Emit((int)((1-(health/maxHealth))*4));
			destroyedPS.Emit((int) ((1 - (health / maxHealth)) * 10));
			
			if(currentState == AtlasChainsawStates.Grabbing || currentState == AtlasChainsawStates.ReadyToGrab)
				currentState = AtlasChainsawStates.Idle;
			if (victim != null)
			{
				Destroy(((FixedJoint)victim.gameObject.GetComponent(typeof(FixedJoint))));
				victim.parent = null;
				victim = null;
			}
		}
		// Death slows time to 0.7, releases the trap and any victim, and plays the deactivate
		// animation; HandleEnd restores time when it ends.
		if (health > 0)
			return;
		
		_rigidbody.drag = 3;
		miniBossTrap.SendMessage("ReleaseTrap");
		destroyedPS.Play();
		MusicBox.StopMusic();
		var _scale = transform.localScale;
		var scale = (_scale.x = -1);
		transform.localScale = _scale;
		currentState = AtlasChainsawStates.Dead;
		if (victim != null)
		{
			Destroy(victim.gameObject.GetComponent(typeof(FixedJoint)));
			victim.parent = null;
			victim = null;
		}
		anim.loop = false;
		anim.AnimationName = "main_claw_deactivate";
		Time.timeScale = 0.7f;
		GameManager.wait = true;
	}

	/// <summary>
	/// Damage is applied per collider, so an object with several colliders in range is damaged once
	/// for each.
	/// </summary>
	public virtual void DamageSurroundings()
	{
		System.Collections.Generic.ICollection<Collider> clst = Physics.OverlapSphere(transform.position, 1.5f);
		foreach (var c in clst)
		{
			var dmg = (Damageable) c.gameObject.GetComponent(typeof(Damageable));
			if (dmg != null && c.gameObject != gameObject)
				dmg.Damage(5);
		}
	}

	/// <summary>
	/// Cycles through walkSounds in order and wraps; with three clips the order is 0, 1, 2, 0.
	/// </summary>
	public virtual void PlayWalk()
	{
		sound.PlayOneShot(walkSounds[walkIndex]);
		walkIndex = (walkIndex + 1) % Extensions.get_length((Array) walkSounds);
	}

	/// <summary>
	/// Only track 0 is checked, and the animation is matched by substring in the state's text.
	/// </summary>
	public virtual void HandleEnd(Spine.AnimationState state, int index)
	{
		if (index == 0 && state.ToString().Contains("main_claw_attack"))
			currentState = AtlasChainsawStates.Idle;

		if (index == 0 && state.ToString().Contains("main_claw_alt_claw_attack"))
			currentState = AtlasChainsawStates.Idle;

		if (index == 0 && state.ToString().Contains("main_claw_deactivate"))
		{
			Time.timeScale = 1;
			MusicBox.WonGame();
			GameManager.wait = false;
			GameManager.pauseBlinker = false;
			pathBlockers.SetActive(false);
			StartCoroutine("WaitThenExplode");
		}
	}

	public virtual void OnDrawGizmos()
	{
		Gizmos.DrawWireCube(this.refreshBounds.center,refreshBounds.size);
	}

	/// <summary>
	/// Detaching the pilot after activating it keeps it from moving with the mech.
	/// </summary>
	public virtual void SpawnBusinessMan()
	{
		pilot.SetActive(true);
		pilot.GetComponent<Rigidbody>().AddForce(Vector3.right*2,ForceMode.VelocityChange);
		pilot.transform.parent = null;
	}


	/// <summary>
	/// Three blasts 0.7 seconds apart, each with bigger particle counts and shakes, then a final
	/// burst. The wreckage is moved into place and shown, and the skeleton's alpha is set to 0 to
	/// hide the mech.
	/// </summary>
	public virtual IEnumerator WaitThenExplode()
	{
		float firstBoom = 10;
		float secondBoom = 18;
		float thirdBoom = 25;
		float finalBoom = 120;

		SpawnBusinessMan();
		yield return new WaitForSeconds(0.7f);
		Instantiate(explodeAnim,transform.position,Quaternion.identity);
		destroyedPS.Emit((int)firstBoom);
		blinkTimer = 0.1f;
		yield return new WaitForSeconds(0.7f);
		Camera.main.BroadcastMessage("Shake",0.02f);
		Instantiate(explodeAnim, transform.position, Quaternion.identity);
		sound.PlayOneShot(landSound);
		destroyedPS.Emit((int)secondBoom);
		blinkTimer = 0.14f;
		yield return new WaitForSeconds(0.7f);
		Camera.main.BroadcastMessage("Shake",0.04f);
		Instantiate(explodeAnim, transform.position, Quaternion.identity);
		sound.PlayOneShot(landSound);
		destroyedPS.Emit((int)thirdBoom);
		blinkTimer = 0.18f;
		yield return new WaitForSeconds(0.7f);

		// The midpoint works out to the mech's position plus (0, -0.05, 0.01); the pooled clone
		// spawns there and is copied three more times around the mech.
		var pos = Vector3.Lerp(transform.position + new Vector3(-0.2f, 0f, 0f), transform.position + new Vector3(0.2f, -0.1f, 0.02f), 0.5f);
		GameObject clone = PoolMaster.SpawnReference("isoSplodeB", "isoSplodeB", pos, Quaternion.identity);
		Instantiate(clone, transform.position + new Vector3(-0.01f, -0.1f, 0.2f), Quaternion.identity);
		Instantiate(clone, transform.position + new Vector3(0.03f, -0.15f, 0.3f), Quaternion.identity);
		Instantiate(clone, transform.position + new Vector3(0.01f, -0.2f, -0.2f), Quaternion.identity);
		Instantiate(explodeAnim, transform.position, Quaternion.identity);
		Instantiate(bigExplosionPrefab);
		wreckage.transform.position = transform.position;
		wreckage.SetActive(true);
		Camera.main.BroadcastMessage("Shake",0.1f);
		hurtPs.Emit(100);
		landingPs.Emit(100);
		destroyedPS.Emit((int)finalBoom);
		anim.skeleton.SetColor(new Color(0.858f, 0.858f, 0.858f, 0)); 
	}

}
