/*
 * Runs one crowd member, which either follows a leader under AI control or, after MakeLeader, is
 * steered directly by a Rewired player. Update ticks the timers, detects ground with short
 * raycasts, applies the offscreen rules and latches button input. FixedUpdate then places the
 * reticle target from the aim sticks and either starts an attack or plays the idle, run or jump
 * clip; AI members also sweep sphere casts for something to punch. Attacks run through tk2d
 * animation callbacks: AnimationEventTriggered fires the throw or punch mid-clip and
 * AnimationCompleted ends it, so a non-null AnimationCompleted means busy. Damage enters through
 * AttackHit, and shared state such as the selected weapons, fire frequencies and per-leader
 * held-object flags lives in CrowdManager.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using Rewired;

[Serializable]
public partial class FollowLeader : MonoBehaviour
{
	private tk2dSpriteAnimator anim;

	private GameObject masterAudio;
	private RaycastHit hit;
	/// <summary>
	/// Sum of the absolute x and z velocity, measured each grounded physics step. Below 0.5 the
	/// member plays idle, and above 1 the dust particles play.
	/// </summary>
	private float groundVelocity ;
	private float chance;
	private bool shouldFire;
	private bool rangeFlipper;
	public UnityScript.Lang.Array appearances = new UnityScript.Lang.Array(new object[]{"fem_b_","fem_w_","male_b_","male_w_"});
	public string appearance;
	public int appearanceMod;
	public Transform player;
	public FollowDistance target;
	public Transform projectile;
	public Transform reticule;
	/// <summary>
	/// Gate for starting an attack. findAndPunch and holdFire clear it, and holdFire restores it
	/// after one physics step, so a refused attack costs at least one FixedUpdate.
	/// </summary>
	private bool canFire = true;
	private bool invincible = false;
	/// <summary>
	/// Seconds Fire1 has been held. It grows while held, shrinks at the same rate after release and
	/// is floored at 0. Compared with holdThreshold, it decides charged throws, throw strength and
	/// the forced uppercut.
	/// </summary>
	private float attackHeld;

	public dummyNavmesh pathFinder;
	/// <summary>
	/// Height at which the ground raycasts last ran. The casts only run again when
	/// transform.position.y differs from it, so a member resting on flat ground skips them.
	/// </summary>
	private float groundFindingRaycastAvoider;

	public float health;
	public float maxHealth = 15.0f;
	public bool grounded = true;
	public bool newGrounded;
	private bool idle;
	/// <summary>
	/// Set by DieOnImpact. The next landing detected in Update then deals 1000 damage through
	/// AttackHit.
	/// </summary>
	private bool deadManFlying;

	public string selectedWeapon = "Brick";
	public AudioSource clip;
	public AudioClip[] painSounds;
	public AudioClip[] punchSounds;
	public AudioClip[] stepSounds;
	public AudioClip[] tracksuitStepSounds;
	public AudioClip[] bogSounds;
	public AudioClip[] jumpSounds;
	public AudioClip[] dogSounds;
	public float bogTimer;
	public bool maskConvo;

	public AudioClip[] gassedSounds;
	public GameObject gasMask;
	public GameObject sunglasses;
	public float voicePitch;
	public float idleTimer;
	public LayerMask groundMask;
	public GameObject offscreenIndicator;

	public bool nearEnemy;

	public Collider inner;

	/// <summary>
	/// Horizontal distance from the camera's x beyond which the member counts as offscreen. It is
	/// set once in Start from the screen aspect.
	/// </summary>
	public float offScreen;

	public LayerMask punchMask;
	public LayerMask enemyMask;
	public bool attacking;
	public bool dead;
	public ParticleSystem ps;
	public Rigidbody rb;

	public tk2dSpriteAnimationClip punchAnim;
	public tk2dSpriteAnimationClip jumpAnim;
	public tk2dSpriteAnimationClip runAnim;
	public tk2dSpriteAnimationClip throwAnim;
	public tk2dSpriteAnimationClip dieAnim;
	public tk2dSpriteAnimationClip idleAnim;
	public tk2dSpriteAnimationClip kickAnim;
	public tk2dSpriteAnimationClip uppercutAnim;
	public float maxCombo = 3;
	/// <summary>
	/// Index into the combo: 0 punch, 1 kick, 2 uppercut (see currentComboAnimation). ThrowPunch
	/// advances it on a hit and resets it on a miss or after the third hit.
	/// </summary>
	public float currentCombo = 0;
	/// <summary>
	/// Countdown for the combo window. FinishPunch sets it to 0.75, and once it goes negative while
	/// not attacking, Update resets the combo to 0.
	/// </summary>
	public float comboCounter = 0;
	/// <summary>
	/// Countdown that must be negative before FixedUpdate starts a new attack. ThrowPunch sets it
	/// to 0.5 after a finished three-hit combo.
	/// </summary>
	public float attackCoolDown = 0;

	public tk2dClippedSprite healthBar;

	public float powerUpTimer = 0;

	public bool poweringUp = false;

	public ParticleSystem bloodPs;

	/// <summary>
	/// Reload value copied into idleTimer each time the AI scan runs, so it spaces out the scans.
	/// </summary>
	private float _idleTimer;

	public bool playerControlled = false;

	private Transform _target;

	/// <summary>
	/// Latches a Fire1 press from Update until the next FixedUpdate consumes it, because
	/// GetButtonDown is true for only one frame and FixedUpdate need not run in that frame.
	/// </summary>
	public bool hitFire = false;

	/// <summary>
	/// Seconds spent offscreen. Only the teleport step in Update clears it, so it builds up across
	/// separate offscreen spells.
	/// </summary>
	private float offscreenTimer = 0;

	/// <summary>
	/// Object currently attached by a SpringJoint from GrabObject. It is thrown by _throw, released
	/// by DropHeld and dropped on death.
	/// </summary>
	public GameObject _heldObject = null;
	public Rigidbody _rigidbody;

	/// <summary>
	/// Hold time in seconds that separates a tap from a charged attack. A hold past it survives
	/// release and forces the uppercut.
	/// </summary>
	public float holdThreshold = 1f;

	public bool megaAttacking;
	public bool finishHimMode;
	/// <summary>
	/// Raised by FinishPunch and consumed at the next FixedUpdate that isn't skipped for
	/// invincibility, which clears the attack flags and the cooldown.
	/// </summary>
	private bool doneMegaAttacking;
	/// <summary>
	/// Time spent in the current attack. Past 1 second Update calls holdFire, which clears attacks
	/// that never received their completion callback.
	/// </summary>
	private float attackTimer;
	/// <summary>
	/// Set whenever Fire1 is up. The FixedUpdate idle branch uses it to zero attackHeld once the
	/// member is no longer attacking.
	/// </summary>
	private bool fireReleased;
	/// <summary>
	/// Counts down every frame without a floor. It is positive during the hurt window, and its
	/// negative run also times health regeneration against lastInvincibilityMark.
	/// </summary>
	public float invincibilityTimer = 0f;

	/// <summary>
	/// Value of invincibilityTimer at the last regeneration tick. AttackHit sets it to -5 so
	/// regeneration waits after each hit.
	/// </summary>
	public float lastInvincibilityMark;
	public bool healthCare;
	public AudioClip healthRegain;
	public bool grabbing;

	Renderer animRenderer;
	public bool unbreakable;
	public bool truckMode;

	public float boost = 0f;
	public GameObject LibarateHighlight;
	public bool IsLevelOver;
	public bool firstBlood;
	public Animator reticleAnim;

	public Animator weaponAnimator;

	public bool truckPassenger;
	public Material BogMaterial;
	public Material DustMaterial;

	private GameObject defensiveObjects;

	public bool isDog;
	public string mainOrTracksuit = "main_";
	public bool initialAgressorBlock;

	public bool berzerking;
	public float berzerkLength;
	public float berzerkCount;
	public bool skipApperance;
	public int leaderNumber;
	public int controllerNumber;
	/// <summary>
	/// Sweep value for the AI sphere casts. It climbs by 0.3 per scan and wraps to 0 above 6, so
	/// the cast radius and range pulse over time.
	/// </summary>
	float sightChanger;
	/// <summary>
	/// When set by DontBlowUp, JustFuckingDie returns at once.
	/// </summary>
	bool dontBlow;
	/// <summary>
	/// Rewired player name whose input this member reads. Followers read it too, for aim and for
	/// the fire latch.
	/// </summary>
	public string actingPlayer;
	/// <summary>
	/// Damage that Burning passes to AttackHit. BeFlamable raises it from 0.15 to 2.
	/// </summary>
	public float friendlyFireFireDamage = 0.15f;
	public GameObject BogSplash;

	public void Start()
	{
		_rigidbody = GetComponent<Rigidbody>();
		animRenderer = anim.GetComponent<Renderer>();
		_rigidbody.centerOfMass = Vector3.zero;
		GameObject aroundMe = GameObject.Find("MasterAudio");
		masterAudio = aroundMe;
		// For a 1920x1080 screen this gives 19 * 1920 / 2160, about 16.9 world units either side
		// of the camera's x.
		offScreen = (19 * (Screen.width * 1.0f) / (Screen.height * 2.0f));
		CrowdManager.RefreshPlayerCount();
		if (playerControlled)
			TakeOverTalking();
		// The DefensiveObjects child must exist, because .gameObject is read from the Find result
		// directly. JustFuckingDie and AttackHit hide it on death.
		defensiveObjects = transform.Find("DefensiveObjects").gameObject;

		// Random starting point of 0 to 5 so that members spawned together sweep at different
		// radii.
		sightChanger = UnityEngine.Random.Range(0f, 5f);
	}
	
	/// <summary>
	/// Unity calls OnEnable before Start on first activation, so SetupNewFollower runs before the
	/// cached components in Start are set. The reticle animator is cleared so that MakeLeader only
	/// triggers one assigned since.
	/// </summary>
	public void OnEnable()
	{
		reticleAnim = null;
		SetupNewFollower();
	}

	public void DelayedInactive()
	{
		gameObject.SetActive(false);
	}

	public void DontBlowUp()
	{
		dontBlow = true;
	}

	/// <summary>
	/// Updates the portrait UI with this member's appearance. The LeftFace update sits in a try, so
	/// a missing LeftFace object is swallowed; the Player1Icon and Player2Icon sends are not
	/// guarded.
	/// </summary>
	public void TakeOverTalking()
	{
		try
		{
			TakeOverLeftFace();
		}
		catch (Exception e)
		{
		}
		// Leader 1 drives Player1Icon and any other number drives Player2Icon. In truck mode the
		// image name sent is "truck" instead of the appearance.
		if (leaderNumber == 1)
			if (!truckMode)
			{
				GameObject.Find("Player1Icon").SendMessage("SyncRandomRace", appearanceMod);
				GameObject.Find("Player1Icon").SendMessage("SwitchImageTo", appearance);
			}
			else
			{
				GameObject.Find("Player1Icon").SendMessage("SyncRandomRace", appearanceMod);
				GameObject.Find("Player1Icon").SendMessage("SwitchImageTo", "truck");
			}
		else
		if (!truckMode)
			{
				GameObject.Find("Player2Icon").SendMessage("SyncRandomRace", appearanceMod);
				GameObject.Find("Player2Icon").SendMessage("SwitchImageTo", appearance);
			}
			else
			{
				GameObject.Find("Player2Icon").SendMessage("SyncRandomRace", appearanceMod);
				GameObject.Find("Player2Icon").SendMessage("SwitchImageTo", "truck");
			}
	}

	public void TakeOverLeftFace()
	{
		GameObject.Find("LeftFace").SendMessage("SyncRandomRace", appearanceMod);
		GameObject.Find("LeftFace").SendMessage("SwitchImageTo", appearance);
	}

	public void TakeOverRightFace()
	{
		GameObject.Find("RightFace").SendMessage("SyncRandomRace", appearanceMod);
		GameObject.Find("RightFace").SendMessage("SwitchImageTo", appearance);
	}

	public void ChangeControls()
	{
	}

	/// <summary>
	/// Only the first call resets the count and raises the pathfinder speed to 9. Every call,
	/// including repeats, sends the pathfinder toward the reticle. Update calls StopBerzerking once
	/// berzerkCount passes berzerkLength.
	/// </summary>
	public void StartBerzerking()
	{
		if (!berzerking)
		{
			berzerking = true;
			berzerkCount = 0f;
			GetComponent<dummyNavmesh>().maxSpeed = 9;
			GetComponent<dummyNavmesh>().speed = 9;
		}
		pathFinder.UseReticle();
	}

	public void StopBerzerking()
	{
		berzerking = false;
		berzerkCount = 0f;
		GetComponent<dummyNavmesh>().maxSpeed = 3.5f;
		GetComponent<dummyNavmesh>().speed = 3.5f;
	}

	// Update is called once per frame
	public void Update()
	{
		// A dead member that is still airborne keeps running the ground check below, so its
		// landing is still registered. The full return for the dead comes after that check.
		if ((dead) && grounded)
			return;
		if (berzerking)
		{
			berzerkCount += Time.deltaTime;
			// Range(0,100) < 2 gives about a 2% chance per frame. Range(4,6) on ints picks dog
			// clip 4 or 5.
			if (isDog)
				if (UnityEngine.Random.Range(0, 100) < 2 && !clip.isPlaying)
					clip.PlayOneShot(dogSounds[UnityEngine.Random.Range(4, 6)]);
			if (berzerkCount > berzerkLength)
				StopBerzerking();
		}
		if (healthBar)
		{
			// Maps health onto the clip rect's x from -1 at zero health to 0 at full. For example,
			// 10 of 15 gives 10/15 - 1 = -0.33.
			float mapTo = ( health/maxHealth ) - 1;

			Rect newClip = healthBar.ClipRect;

			healthBar.ClipRect= newClip = new Rect( mapTo, newClip.y, newClip.width, newClip.height );

			// AttackHit sets the bar white, and this lerp fades it toward clear at rate 3 per
			// second, so the bar shows briefly after each hit.
			healthBar.color = Color.Lerp(healthBar.color,Color.clear,Time.deltaTime *3 );
		}

		// A follower that has lost its leader retries SetupNewFollower every frame until player is
		// set.
		if ((player == null) && !playerControlled)
			SetupNewFollower();

		invincibilityTimer -= Time.deltaTime;
		if (invincibilityTimer > 0)
		{
			invincible = true;
			// Rumble only in the last half second of the window, with strength equal to the time
			// left, and only at normal time scale, so impact pauses don't trigger it.
			if (playerControlled)
				if (!(invincibilityTimer >= 0.5f))
					if (!dead)
						if( Time.timeScale == 1)
							ReInput.players.GetPlayer(actingPlayer).SetVibration(0, invincibilityTimer);

		}
		else
		{
			if (invincible && playerControlled)
				ReInput.players.GetPlayer(actingPlayer).SetVibration(0, 0);
			invincible = false;
			// Regeneration for a leader with healthCare outside truck mode. The unbounded
			// countdown must drop 1.5 below the last mark. After a hit the timer is 0.5 and the
			// mark is -5, so the first tick comes about 7 seconds later and then every 1.5
			// seconds.
			if (healthCare && playerControlled)
				if (!truckMode)
				{
					if (invincibilityTimer < (lastInvincibilityMark - 1.5f))
					{
						lastInvincibilityMark = invincibilityTimer;
						if( health < maxHealth)
						{
							// Within one point of full, the negative amount tops health up exactly
							// to max. For example, 14.5 of 15 gives reduceHealthFor(-0.5).
							// Otherwise 1 point is restored.
							if(health > (maxHealth - 1))
								reduceHealthFor(health - maxHealth);
							else 
								reduceHealthFor(-1);

							if(!clip.isPlaying)
								clip.PlayOneShot(healthRegain);
						}
					}
				}
		}

		// Three rays 0.6 units down, at x offsets 0, +0.125 and -0.125. The member counts as
		// grounded if any of them meets groundMask, so standing on an edge still counts.
		if (groundFindingRaycastAvoider != transform.position.y)
		{
			newGrounded = Physics.Raycast(transform.position, Vector3.up * -1, 0.6f, groundMask);

			if (!newGrounded)
			{
				newGrounded = Physics.Raycast(transform.position + Vector3.right * 0.125f, Vector3.up * -1, 0.6f, groundMask);
			}
			if (!newGrounded)
			{
				newGrounded = Physics.Raycast(transform.position + Vector3.right * -0.125f, Vector3.up * -1, 0.6f, groundMask);
			}
	
			// Acts only on a change of state. Landing plays jumpSounds[1], and a member flagged by
			// DieOnImpact takes lethal damage. Leaving the ground plays jumpSounds[0]. Both update
			// the weapon animator if it has a controller.
			if (newGrounded != grounded)
			{
				if (newGrounded)
				{
					grounded = true;
					if (weaponAnimator.runtimeAnimatorController != null)
						weaponAnimator.SetBool("Grounded", true);
					clip.PlayOneShot(jumpSounds[1]);
					//SEND ME BACK TO THE HOSPITAL IF I IMPACT
					if (deadManFlying)
						StartCoroutine(AttackHit(1000));
				}
				else
				{
					grounded = false;
					if (weaponAnimator.runtimeAnimatorController != null)
						weaponAnimator.SetBool("Grounded", false);
					clip.PlayOneShot(jumpSounds[0]);
				}
			}

			groundFindingRaycastAvoider = transform.position.y;
		}

		if (dead)
			return;

		// Falling below y = -7 removes the member: dogs are deactivated and others take 1000
		// damage.
		if (transform.position.y < -7)
		{
			if (isDog)
				gameObject.SetActive(false);
			else
				StartCoroutine(AttackHit(1000));
		}

		// The latch is set for every non-truck member reading actingPlayer, so a press by the
		// leader also queues an attack for followers.
		if ((!hitFire) && !truckMode)
			hitFire = ReInput.players.GetPlayer(actingPlayer).GetButtonDown("Fire1");

		comboCounter -= Time.deltaTime;
		attackCoolDown -= Time.deltaTime;

		// A release resets the hold only if it never reached holdThreshold. A full charge survives
		// release and decays below, so a late throw can still read it.
		if ((!ReInput.players.GetPlayer(actingPlayer).GetButton("Fire1")) & !(attackHeld >= holdThreshold))
			attackHeld = 0;

		if (!ReInput.players.GetPlayer(actingPlayer).GetButton("Fire1"))
			fireReleased = true;

		if (playerControlled && ReInput.players.GetPlayer(actingPlayer).GetButtonDown("Use"))
			GrabObject();

		// The combo drops back to the first punch once the window set by FinishPunch has run out
		// between attacks.
		if (!attacking)
			if (!(comboCounter >= 0))
				currentCombo = 0;

		// A leader holding Fire1 past the threshold jumps straight to the uppercut stage.
		if (playerControlled)
			if (!(attackHeld <= holdThreshold))
				currentCombo = 2;

		if (powerUpTimer > 0)
			powerUpTimer -= Time.deltaTime;
		else
			poweringUp = false;

		if (idleTimer > 0)
			idleTimer -= Time.deltaTime;

		var cameraX = Camera.main.transform.position.x;

		// A truck passenger dies once it falls more than offScreen - 6 behind the camera's x. With
		// offScreen at 16.9 that is 10.9 units.
		if (truckPassenger)
		{
			if (!(transform.position.x >= (cameraX - offScreen + 6)))
				StartCoroutine(AttackHit(1000));
		}
		else if ((transform.position.x < cameraX - offScreen || (transform.position.x > cameraX + offScreen) && CrowdManager.flagHeld(leaderNumber)))
		{
			// The test reads a || (b && c): being left of the view always counts, and being right
			// of it only counts while this leader's flag is held. More than 12 units past the left
			// edge, non-dogs take 30 damage.
			if (transform.position.x < cameraX - (offScreen + 12f))
				if (!isDog)
					StartCoroutine(AttackHit(30));
			offscreenTimer += Time.deltaTime;
			offscreenIndicator.SetActive(true);

			if (!playerControlled)
				pathFinder.StopUsingReticle();
		}
		else
		{
			offscreenIndicator.SetActive(false);
		}

		// After more than 2 seconds offscreen, a follower of a flag-holding leader steps one unit
		// along x in the direction of its localScale.x, each frame until the timer has been
		// cleared.
		if (!(offscreenTimer <= 2.0f))
		{
			if (!playerControlled)
			if (CrowdManager.flagHeld(leaderNumber))
			{
				offscreenTimer = 0;
				transform.Translate(Vector3.right * transform.localScale.x);
			}
		}

		// Watchdog. Once an attack has lasted over 1 second, holdFire clears attacking and
		// megaAttacking even if the animation callback never came.
		if (attacking || megaAttacking) attackTimer += Time.deltaTime;
		if (attacking || megaAttacking) if (!(attackTimer <= 1)) 
		{
			attackTimer = 0;
			StartCoroutine(holdFire());
		}

		// Zeroes the held object's velocity every frame so that only the spring joint moves it.
		if (_heldObject != null)
			((Rigidbody)_heldObject.GetComponent(typeof(Rigidbody))).velocity = Vector3.zero;

		// Charge accumulates only while Fire1 is held outside truck mode, and otherwise drains
		// back toward 0.
		if (ReInput.players.GetPlayer(actingPlayer).GetButton("Fire1") && !truckMode)
			attackHeld += Time.deltaTime;
		else
		{
			attackHeld -= Time.deltaTime;
			if (!(attackHeld >= 0))
				attackHeld = 0;
		}
	}

	public void SpeakUp()
	{
		try
		{
			// The int from Range(0,2) is cast to SendMessageOptions, so the call randomly requires
			// or does not require a receiver. Failures are swallowed.
			GameObject.Find("LeftFace").SendMessage("SwitchImageTo", appearance, (SendMessageOptions)UnityEngine.Random.Range(0, 2));
		}
		catch (Exception e)
		{
		}
	}

	public void MakeLeader(int playerNumber)
	{
		// A dead member, or one with negative health, cannot lead. Its death is reported to
		// CrowdManager instead.
		if (dead ||!(health >= 0))
		{
			CrowdManager.PlayerDead(playerNumber);
			transform.Find("Player Visibility").SendMessage("TurnOffVisibility");
		}
		else
		{
			health = maxHealth;
			GetComponent<AltMovement>().controller = this;
			GetComponent<AudioSource>().priority = 128;
			playerControlled = true;
			gasMask.SetActive(false);
			sunglasses.SetActive(false);
			// Tracksuit mode removes any "main_" prefix before prepending "tracksuit_", and raises
			// AltMovement's run speed to 5.2.
			if (CrowdManager.tracksuit)
			{
				mainOrTracksuit = "tracksuit_";
				appearance = appearance.Replace("main_", string.Empty);
				GetComponent<AltMovement>().runSpeed = 5.2f;
			}
			appearance = mainOrTracksuit + appearance;
			TakeOverTalking();

			attacking = false;
			StartCoroutine(makeObvious());

			gameObject.tag = "Player";
			gameObject.layer = 11;

			punchAnim = anim.GetClipByName(appearance + "punch");
			kickAnim = anim.GetClipByName(appearance + "kick");
			uppercutAnim = anim.GetClipByName(appearance + "uppercut");
			jumpAnim = anim.GetClipByName(appearance + "jump");
			runAnim = anim.GetClipByName(appearance + "run");
			throwAnim = anim.GetClipByName(appearance + "throw");
			// The death clip drops the sex part of the name. For example, "main_fem_b_" becomes
			// "main_b_" and loads "main_b_death", and "main_male_w_" becomes "main_w_death".
			dieAnim = anim.GetClipByName(appearance.Replace("_male", string.Empty).Replace("_fem", string.Empty) + "death");
			idleAnim = anim.GetClipByName(appearance + "idle");

			// Fires only if something assigned reticleAnim after OnEnable nulled it.
			if (leaderNumber == 1)
			{
				if(reticleAnim != null)
					reticleAnim.SetTrigger("P1Targeting");
			}
			else
			{
				if(reticleAnim != null)
					reticleAnim.SetTrigger("P2Targeting");
			}

		}
	}

	public void FollowNewLeader()
	{
		player = CrowdManager.GetLeader(leaderNumber);
		CrowdManager.RefreshPlayerCount();
	}

	public void DieOnImpact()
	{
		deadManFlying = true;
	}

	public void OnDestroy()
	{
		CrowdManager.RefreshPlayerCount();
	}

	public void FixedUpdate()
	{
		// While GameManager.wait is set, a living leader only plays its signal clip. & binds
		// tighter than &&, so this reads !dead && (wait & playerControlled).
		if ((!dead && GameManager.wait & playerControlled)) {
			anim.Play(appearance + "signal");
			return;
			}

		if (dead)
			return;

		if (playerControlled)
		{
			animRenderer.material.EnableKeyword("_EMISSION");
			// While charged and not attacking, sin(60 t) switches the emission between a warm tint
			// and black every half period, about 0.05 seconds.
			if (!(attackHeld <= holdThreshold) && !attacking)
				animRenderer.material.SetColor("_EmissionColor", Mathf.Sin(60 * Time.time) <= 0 ? new Color(0.38f, 0.298f, 0.25f) : new Color(0, 0, 0));
			else
				animRenderer.material.SetColor("_EmissionColor", new Color(0, 0, 0));
		}

		// During the hurt window no input, attack or locomotion is processed, so the hurt clip and
		// its EndInvincibility callback play out undisturbed.
		if (invincible)
			return;

		// Ends a finished lunge from findAndPunch and clears the cooldown so the next combo can
		// start at once.
		if (doneMegaAttacking)
		{
			megaAttacking = false;
			attacking = false;
			attackCoolDown = 0;
			doneMegaAttacking = false;
		}

		//PLAYER CONTROLS
		if (playerControlled && !(truckMode))
		{
			// The right stick, or StickClick with the left stick, places the target up to 7 units
			// out in local space. x is multiplied by localScale.x to cancel the facing flip.
			if ((ReInput.players.GetPlayer(actingPlayer).GetAxis("HorizontalTarget") != 0 || ReInput.players.GetPlayer(actingPlayer).GetAxis("VerticalTarget") != 0) || ReInput.players.GetPlayer(actingPlayer).GetButton("StickClick"))
			{
				if (ReInput.players.GetPlayer(actingPlayer).GetButton("StickClick"))
				target.gameObject.transform.localPosition = new Vector3(ReInput.players.GetPlayer(actingPlayer).GetAxis("Horizontal")*7* transform.localScale.x, 0.8f, ReInput.players.GetPlayer(actingPlayer).GetAxis("Vertical") * 7);
				else
				target.gameObject.transform.localPosition = new Vector3(ReInput.players.GetPlayer(actingPlayer).GetAxis("HorizontalTarget") * 7 * transform.localScale.x, 0.8f, ReInput.players.GetPlayer(actingPlayer).GetAxis("VerticalTarget") * 7);
				target.anim.enabled = true;
				if (ReInput.players.GetPlayer(actingPlayer).GetButton("Fire1") || ReInput.players.GetPlayer(actingPlayer).GetButton("LeftTriggerFollow"))
				{
					try
					{
						GetComponent<AltMovement>().SetTargetPositionController();
					}
					catch (Exception ex)
					{
						// If AltMovement cannot take the target position, the leader drops
						// control, runs the death sequence and is deactivated 0.3 seconds later.
						Invoke("DelayedInactive", 0.3f);
						playerControlled = false;
						JustFuckingDie();
						return;
					}
				}
				else if (target.otherAnim != null)
					target.otherAnim.Play("Blank");
			}
			else
			{
				if (ReInput.players.GetPlayer(actingPlayer) != null && (ReInput.players.GetPlayer(actingPlayer).GetAxis("Horizontal") != 0 || ReInput.players.GetPlayer(actingPlayer).GetAxis("Vertical") != 0))
				{
					target.gameObject.transform.localPosition = new Vector3(ReInput.players.GetPlayer(actingPlayer).GetAxis("Horizontal") * 7 * transform.localScale.x, 0.8f, ReInput.players.GetPlayer(actingPlayer).GetAxis("Vertical") * 7);
					target.anim.enabled = true;
					if (ReInput.players.GetPlayer(actingPlayer).GetButton("Fire1") || ReInput.players.GetPlayer(actingPlayer).GetButton("LeftTriggerFollow"))
					{
						try
						{
							GetComponent<AltMovement>().SetTargetPositionController();
						}
						catch (Exception ex)
						{
							Invoke("DelayedInactive", 0.3f);
							playerControlled = false;
							JustFuckingDie();
							return;
						}
					}
					else if (target.otherAnim != null)
						target.otherAnim.Play("Blank");
				}
				else
				{
					if ((ReInput.players.GetPlayer(actingPlayer).GetAxis("Horizontal") != 0 || ReInput.players.GetPlayer(actingPlayer).GetAxis("Vertical") != 0) && !ReInput.players.GetPlayer(actingPlayer).GetButton("AnyArrow"))
					{
						target.otherAnim.Play("Blank");
						target.anim.enabled = false;
						target.gameObject.transform.position = transform.position + new Vector3(ReInput.players.GetPlayer(actingPlayer).GetAxis("Horizontal") * 7, 0.8f, ReInput.players.GetPlayer(actingPlayer).GetAxis("Vertical") * 7);
					}
					else
					{
						target.otherAnim.Play("Blank");
						target.anim.enabled = false;
					}
				}
			}
			// The reticle follows the target's world position every physics step while a player
			// leads.
			reticule.position = target.gameObject.transform.position;
		} else if(!(truckMode ))
		{
			// Followers mirror the same sticks but only switch the pathfinder to the reticle while
			// LeftTriggerFollow is held. With the trigger held and no stick input, they stop using
			// it.
			if (ReInput.players.GetPlayer(actingPlayer).GetAxis("HorizontalTarget") != 0 || ReInput.players.GetPlayer(actingPlayer).GetAxis("VerticalTarget") != 0)
			{
				target.gameObject.transform.localPosition = new Vector3(ReInput.players.GetPlayer(actingPlayer).GetAxis("HorizontalTarget") * 7 * transform.localScale.x, 0.8f, ReInput.players.GetPlayer(actingPlayer).GetAxis("VerticalTarget") * 7);
				if (ReInput.players.GetPlayer(actingPlayer).GetButton("LeftTriggerFollow"))
				{
					pathFinder.UseReticle();
					// Range(-1,14) is below 0 only for -1, a 1 in 15 chance. Range(4,5) on ints
					// always picks dog clip 4.
					if(isDog)
						if(!clip.isPlaying)
							if(UnityEngine.Random.Range(-1, 14) < 0 )
							clip.PlayOneShot(dogSounds[UnityEngine.Random.Range(4,5)]);
				}
			}
			else
			{
				if (ReInput.players.GetPlayer(actingPlayer) != null && (ReInput.players.GetPlayer(actingPlayer).GetAxis("Horizontal") != 0 || ReInput.players.GetPlayer(actingPlayer).GetAxis("Vertical") != 0))
				{
					target.gameObject.transform.localPosition = new Vector3(ReInput.players.GetPlayer(actingPlayer).GetAxis("Horizontal") * 7 * transform.localScale.x, 0.8f, ReInput.players.GetPlayer(actingPlayer).GetAxis("Vertical") * 7);
					if (ReInput.players.GetPlayer(actingPlayer).GetButton("LeftTriggerFollow"))
					{
						pathFinder.UseReticle();
						if(isDog)
						if(!clip.isPlaying)
							if(UnityEngine.Random.Range(-1, 14) < 0 )
							clip.PlayOneShot(dogSounds[UnityEngine.Random.Range(4,5)]);
					}
				}
				else
				{
					if(ReInput.players.GetPlayer(actingPlayer).GetButton("LeftTriggerFollow"))
					{
					pathFinder.StopUsingReticle();
					if(isDog)
						if(!clip.isPlaying)
							if(UnityEngine.Random.Range(-1, 14) < 0 )
							clip.PlayOneShot(dogSounds[UnityEngine.Random.Range(4,5)]);
					}
				}

			}
		}

		// hitFire is consumed here, and an ongoing attack keeps re-entering this branch. Bullhorn
		// calls Attack before the cooldown check, which makes followers berzerk.
		if (hitFire || attacking)
		{
			hitFire = false;
			if (leaderNumber == 2)
				selectedWeapon = CrowdManager.selectedWeapon2;
			else
				selectedWeapon = CrowdManager.selectedWeapon;
			if (selectedWeapon == "Bullhorn")
				Attack();
			// Followers only act when the reticle is within 10 units in x. Leaders have no range
			// limit.
			if (canFire && !(attackCoolDown >= 0))
				if (playerControlled || !(Mathf.Abs(reticule.position.x - transform.position.x) >= 10))
				{
					// Random draw compared with the per-leader shoot frequency. For example, a
					// frequency of 0.3 lets a follower fire on about 30% of attempts.
					chance = UnityEngine.Random.Range(0f, 1f);
					if (leaderNumber == 2)
						if (!(chance >= CrowdManager.shootFrequency2))
							shouldFire = true;
						else
							shouldFire = false;
					else
					if (!(chance >= CrowdManager.shootFrequency))
						shouldFire = true;
					else
						shouldFire = false;
					// Leaders, members mid-attack and members holding an object always attack.
					// Others fire only on a successful draw, and a failed draw runs holdFire,
					// which blocks firing for one physics step.
					if (playerControlled || attacking || shouldFire || _heldObject != null  )
					{
						// Layer 21 is the layer the death sequence gives corpses, so a dead target
						// is dropped here.
						if ((_target != null) && (_target.gameObject.layer == 21))
							_target = null;
						if (leaderNumber == 2)
							selectedWeapon = CrowdManager.selectedWeapon2;
						else
							selectedWeapon = CrowdManager.selectedWeapon;
						Attack();
					}
					else
					StartCoroutine(holdFire());
				}
		}
		else
		{
			idle = false;
			canFire = true;

			// Clearing both callbacks outside the attack branch cancels any pending throw or punch
			// hook. Attack's busy guard therefore only holds while attacking stays true.
			anim.AnimationCompleted = null;
			anim.AnimationEventTriggered = null;

			if (!playerControlled)
				if (Mathf.Abs(_rigidbody.velocity.x) > 0.5f)
				{
					float aroundMe = Mathf.Sign(_rigidbody.velocity.x);
					Vector3 aroundMe2 = transform.localScale;
					aroundMe2.x = aroundMe;
					transform.localScale = aroundMe2;
				}
			// Melee clips are left to finish. The early return skips the hold reset, the
			// locomotion clips and the AI scan.
			if (anim.IsPlaying(punchAnim) || anim.IsPlaying(kickAnim) || anim.IsPlaying(uppercutAnim))
				return;

			if (fireReleased)
			{
				attackHeld = 0;
				fireReleased = false;
			}

			if (grounded)
			{
				groundVelocity = Mathf.Abs(_rigidbody.velocity.x) + Mathf.Abs(_rigidbody.velocity.z);
				// Idle below a speed of 0.5. An idle follower copies its leader's facing.
				if (!(groundVelocity >= 0.5f))
				{
					//getting idle state
					if(!playerControlled)
					if(player != null)
					{
						float aroundMe = player.localScale.x;
						Vector3 aroundMe2 = transform.localScale;
						aroundMe2.x = aroundMe;
						transform.localScale = aroundMe2;
					}
					anim.Play(idleAnim);
					if (ps != null)
						ps.Stop();
				}
				else
				{
					//And handling ground motion
					if (!playerControlled)
					{
						float aroundMe = Mathf.Sign(_rigidbody.velocity.x);
						Vector3 aroundMe2 = transform.localScale;
						aroundMe2.x = aroundMe;
						transform.localScale = aroundMe2;
					}
					anim.Play(runAnim);
					anim.AnimationCompleted = null;
					// Each event frame of the run clip calls Step for a footstep. Dust particles
					// play only above a speed of 1.
					anim.AnimationEventTriggered = (sprite, animClip, frame) => Step();
					if (ps != null)
						if (!(groundVelocity <= 1))
							ps.Play();
						else
							ps.Stop();
				}
			}

			// AI target scan for followers of a leader holding the flag, spaced by idleTimer.
			if (!(idleTimer > 0))
			{
				idleTimer = _idleTimer;
				if (!playerControlled)
				if(CrowdManager.flagHeld(leaderNumber))
				{
				
					Vector3 targetPos = default(Vector3);
					targetPos = (target.transform.position - transform.position);
					targetPos.y = 0;
					if (!(targetPos.magnitude <= target.distance))
					{
						targetPos = Vector3.Normalize(targetPos) * (Mathf.Min(targetPos.magnitude, 3.5f) + 0.8f);
						targetPos.y = _rigidbody.velocity.y;
					}

					// Sawtooth: 0, 0.3, 0.6 and so on up to 6.3, then back to 0.
					if (sightChanger > 6)
						sightChanger = 0;
					else
						sightChanger += 0.3f;

					// Close check: a sphere of radius 0.16 x sightChanger, at most about 1 unit,
					// cast 1.5 units left or right at random on punchMask. Triggers count as hits.
					Physics.SphereCast(transform.position, sightChanger * 0.16f, Vector3.right * Mathf.Sign(UnityEngine.Random.Range(-1.0f, 1.0f)), out hit, 1.5f, punchMask, QueryTriggerInteraction.Collide);

					if (hit.transform != null && (hit.transform.gameObject.GetComponent(typeof(Damageable)) != null || hit.transform.gameObject.tag == "Alerter"))
					{
						// A dog barks at any hit object whose name contains "pigeon", if its audio
						// source is idle.
						if (isDog)
							if (hit.transform.gameObject.name.Contains("pigeon"))
								if (!clip.isPlaying)
									Bark();
						// Hits on the Default layer are ignored and the attack state is cleared.
						if (hit.transform.gameObject.layer != LayerMask.NameToLayer("Default"))
						{
							// Range(-210,1) is negative for 210 of 211 values, so a propane tank
							// is only rarely picked as a target.
							if (hit.transform.gameObject.name.Contains("Propane Tank"))
								if (UnityEngine.Random.Range(-210, 1) < 0)
									return;

							// Range(-7,1) is negative for 7 of 8 values, so a blocked member bails
							// on most close hits.
							if (initialAgressorBlock)
								if (UnityEngine.Random.Range(-7, 1) < 0)
									return;
							_target = hit.transform;
							nearEnemy = true;
							StartCoroutine(findAndPunch());
						}
						else
						{
							nearEnemy = false;
							attacking = false;
							idle = false;
							canFire = true;
						}
					}
					else
					{
						// The wider scans alternate each time between a medium and a wide cast.
						rangeFlipper = !rangeFlipper;
						if (rangeFlipper)
						{
							// Range(-2,1) is negative for 2 of 3 values, so the medium scan runs
							// on about a third of turns. It casts radius 0.5 x sightChanger over
							// range sightChanger, diagonally, on enemyMask.
							if (UnityEngine.Random.Range(-2, 1) < 0)
								return;
							Physics.SphereCast(transform.position, sightChanger * 0.5f, Vector3.right * Mathf.Sign(UnityEngine.Random.Range(-1.0f, 1.0f)) + Vector3.forward * Mathf.Sign(UnityEngine.Random.Range(-1.0f, 1.0f)), out hit, sightChanger, enemyMask, QueryTriggerInteraction.Collide);
							if (hit.transform != null && (hit.transform.gameObject.GetComponent(typeof(Damageable)) != null || hit.transform.gameObject.tag == "Alerter"))
							{
								_target = hit.transform;
								nearEnemy = true;
								StartCoroutine(findAndPunch());
								// findAndPunch runs a second time unless initialAgressorBlock is
								// set, in which case Range(-50,1) >= 0 allows it once in 51.
								if (!initialAgressorBlock || UnityEngine.Random.Range(-50, 1) >= 0)
									StartCoroutine(findAndPunch());
							}
							else
							{
								nearEnemy = false;
								attacking = false;
								idle = false;
								canFire = true;
							}
						}
						else
						{
							// The wide scan runs on 1 in 5 turns, with radius 1.1 x sightChanger.
							if (UnityEngine.Random.Range(-4, 1) < 0)
								return;
							Physics.SphereCast(transform.position, sightChanger * 1.1f, Vector3.right * Mathf.Sign(UnityEngine.Random.Range(-1.0f, 1.0f)) + Vector3.forward * Mathf.Sign(UnityEngine.Random.Range(-1.0f, 1.0f)), out hit, sightChanger, enemyMask, QueryTriggerInteraction.Collide);
							if (hit.transform != null && (hit.transform.gameObject.GetComponent(typeof(Damageable)) != null || hit.transform.gameObject.tag == "Alerter"))
							{
								_target = hit.transform;
								nearEnemy = true;
								StartCoroutine(findAndPunch());
								if (!initialAgressorBlock || UnityEngine.Random.Range(-50, 1) >= 0)
									StartCoroutine(findAndPunch());
							}
							else
							{
								nearEnemy = false;
								attacking = false;
								idle = false;
								canFire = true;
							}
						}
					}
				}
			}
			//Air Handling
			if (!grounded)
			{
				// In the air only the jump clip plays. On the ground tryJump may hop a follower
				// toward a higher target.
				anim.Play(jumpAnim);
				if (ps != null)
					ps.Stop();
			}
			else
				tryJump();
		}

	}

	public void Attack()
	{

		if (leaderNumber == 2)
			selectedWeapon = CrowdManager.selectedWeapon2;
		else
			selectedWeapon = CrowdManager.selectedWeapon;
		// attacking is set before the busy check, so a refused call still keeps FixedUpdate in its
		// attack branch, retrying each step until the watchdog or a callback clears it.
		attacking = true;
		idle = false;

		if (anim.AnimationCompleted != null)
			return;

		//PROJECTILE HANDLE
		if (selectedWeapon == "Brick" || selectedWeapon == "Molotov" || selectedWeapon == "FishingNet" || selectedWeapon == "Haymarket_Bomb" || selectedWeapon == "Bullhorn" || selectedWeapon == "Axe" || selectedWeapon == "Spanner" || selectedWeapon == "PopsiCan" || selectedWeapon == "Snowball" || _heldObject != null)
		{
			// Followers never throw the bomb or the can, dogs never throw, and a follower's throw
			// is cancelled while its leader is holding an object. Bullhorn makes followers berzerk
			// instead.
			if (!playerControlled)
			{

				if (selectedWeapon == "Bullhorn")
				{
					StartBerzerking();
					return;
				}
				if (selectedWeapon == "Haymarket_Bomb")
					return;
				if (selectedWeapon == "PopsiCan")
					return;
				if (isDog)
					return;
				if (leaderNumber == 1)
				{
					if (CrowdManager.leader1HoldingObject)
					{
						attackHeld = 0;
						return;
					}
				}
				else if (CrowdManager.leader2HoldingObject)
				{
					Debug.Log("CrowdManager.leader2HoldingObject: " + CrowdManager.leader2HoldingObject);
					attackHeld = 0;
					return;
				}
			}
			else
			if (!firstBlood)
			{
				firstBlood = true;
				GameObject.Find("MenuCanvasAndScript").SendMessage("FailPacifist");
			}

			anim.Play(throwAnim);
			if (weaponAnimator.isActiveAndEnabled)
				weaponAnimator.SetTrigger("Throw");
			// The throw clip's event frame releases the projectile and its end returns to idle.
			// Velocity is zeroed so the thrower stops in place.
			anim.AnimationEventTriggered = (sprite, animClip, frame) => throwProjectile();
			anim.AnimationCompleted = (sprite, animClip) => FinishThrow();

			_rigidbody.velocity = Vector3.zero;
		}
		else
			StartCoroutine(findAndPunch());

	}

	public void Punch()
	{
		attacking = true;
		idle = false;
		if (anim.AnimationCompleted != null)
			return;
		StartCoroutine(findAndPunch());
	}

	public void throwProjectile()
	{
		// Only quick taps under 0.1 seconds or full charges past holdThreshold throw. For example,
		// with a threshold of 1, a 0.5 second hold just returns to idle.
		if (attackHeld < 0.1f || attackHeld > holdThreshold)
			StartCoroutine(_throw());
		else
			anim.Play(idleAnim);
	}

	/// <summary>
	/// Followers without a target pick a random one from the reticle's TargetArea and turn to face
	/// it.
	/// </summary>
	public void PickTarget()
	{
		if (_target != null || playerControlled)
			return;
		Transform[] candidates = ((TargetArea)reticule.GetComponent(typeof(TargetArea))).targets;
		if (candidates.Length > 0)
		{
			_target = candidates[UnityEngine.Random.Range(0, candidates.Length)];
			float facing = Mathf.Sign(_target.position.x - transform.position.x);
			Vector3 scale = transform.localScale;
			scale.x = facing;
			transform.localScale = scale;
			Debug.Log("picking target");
		}
	}

	public IEnumerator _throw()
	{
		if (leaderNumber == 2)
			selectedWeapon = CrowdManager.selectedWeapon2;
		else
			selectedWeapon = CrowdManager.selectedWeapon;

		Vector3 firePos = Vector3.zero;

		TargetArea t = (TargetArea)reticule.GetComponent(typeof(TargetArea));

		Transform[] targets = t.targets;

		//Spawn Reference of last fired object
		var goodbye = null as GameObject;

		var holderlength = 2f;

		Vector3 hitPoint = new Vector3(0f,0f);

		anim.AnimationEventTriggered = null;
		canFire = true;
		// Among targets closer than 9.5, the first on layer 27 or 28 wins outright. Others must
		// beat holderlength, which starts at 2, so only targets within 2 units are chosen by
		// nearness.
		if (targets != null && targets.Length > 0)
		{
			foreach (Transform target in targets)
			{
				if(target == null)
					continue;
		
				hitPoint = ( target.position ) - this.transform.position;	

				if( hitPoint.magnitude >= 9.5f )
				continue;

				if( target.gameObject.layer == 27 || target.gameObject.layer == 28)
				{
					hitPoint = ( target.position ) - this.transform.position;	
					holderlength = hitPoint.magnitude;	

					firePos = hitPoint;
					_target = target;
					break;
				}
				else
				{
						if( !(hitPoint.magnitude >= holderlength))
						{
						holderlength = hitPoint.magnitude;	

						firePos = hitPoint;
						_target = target;
						}
				}
			}
		}
		// A target is aimed at only if its x lies within 5 units of the reticle, with 0.3 seconds
		// of horizontal lead from its Rigidbody velocity. Otherwise the throw goes toward the
		// reticle on the ground plane.
		if ( _target != null && Mathf.Abs( _target.position.x  - reticule.position.x) < 5f )
		{
			firePos = hitPoint = _target.position -  transform.position;
			 
			if( _target.GetComponent(typeof(Rigidbody)) != null )
			{
				Vector3 lead = ((Rigidbody)_target.GetComponent(typeof(Rigidbody))).velocity * 0.3f;
				lead.y = 0;
				firePos += lead;
			}
			
		}
		else
		{
			firePos = reticule.position - transform.position;
			firePos.y = 0;
		}
		// Aim offsets are capped at 10 units, which also caps the weapons whose force scales with
		// firePos, such as 10 x 2.1 = 21 for a molotov.
		firePos = Vector3.ClampMagnitude(firePos, 10);

		// Followers get up to 0.1 units of random scatter.
		if(!playerControlled)
			firePos += UnityEngine.Random.onUnitSphere * 0.1f;

		float facing = Mathf.Sign(firePos.x);
		Vector3 scale = transform.localScale;
		scale.x = facing;
		transform.localScale = scale;

		// A random wait of up to 0.2 seconds, so members firing on the same press don't all
		// release in the same frame.
		yield return new WaitForSeconds(UnityEngine.Random.Range(0,0.2f));

		// Throwing a held object clears the leader's held flag, detaches the spring, returns the
		// object to layer 0 and marks it as a TemporaryProjectile.
		if (_heldObject != null)
		{
			if (leaderNumber == 1)
				CrowdManager.leader1HoldingObject = false;
			else
				CrowdManager.leader2HoldingObject = false;
			_heldObject.SendMessage("Released", SendMessageOptions.DontRequireReceiver);
			Rigidbody rigidbody = (Rigidbody)_heldObject.GetComponent(typeof(Rigidbody));
			Destroy((SpringJoint)_heldObject.GetComponent(typeof(SpringJoint)));
			rigidbody.velocity = Vector3.zero;
			_heldObject.layer = 0;
			_heldObject.AddComponent(typeof(TemporaryProjectile));
			// Speed is 29 x the charge ratio clamped to 0.6 to 1.3, plus 3 up. For example, with a
			// threshold of 1, a 0.3 second hold gives 17.4 and a 2 second hold gives 37.7.
			rigidbody.AddForce(Vector3.Normalize(firePos) * 29 * Mathf.Clamp(attackHeld/holdThreshold, 0.6f, 1.3f) + new Vector3(0, 3, 0), ForceMode.VelocityChange);
			_heldObject = null;
			// ObjectOutOfHands clears the held flag again after 0.7 seconds.
			this.Invoke("ObjectOutOfHands", 0.7f);
		}
		else
		{
			t.getTargets();
			targets = t.targets;
			bool specialPool = false;
			// boost scales the upward part of each throw below. Both paths set it to 1.
			boost = 1;

			if (targets.Length > 0)
				foreach (Transform target in targets)
				{
					if (target != null)
						if (target.gameObject.layer == 27 || target.gameObject.layer == 28)
						{
							specialPool = true;
							boost = 1;
						}
				}
			

			// Each weapon spawns only when CrowdManager.Fire returns true for this member and
			// leader, and only if the pool hands back an object.
			if (string.Compare(selectedWeapon, "Brick") == 0 && CrowdManager.Fire(playerControlled, leaderNumber))
			{
				// Brick speed is 26 x the charge ratio clamped to 0.6 to 1, plus 3.3 up. A tap of
				// under 0.1 seconds therefore throws at 15.6.
				goodbye = PoolMaster.SpawnReference("Projectiles", "Brick", transform.position + new Vector3(transform.localScale.x * 0.1f, 0, 0), Quaternion.identity);

				if( goodbye != null)
				{
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).AddForce(firePos.normalized * 26 * Mathf.Clamp(attackHeld/holdThreshold, 0.6f, 1f) + (Vector3.up * 3.3f * boost), ForceMode.VelocityChange);
					idle = true;
					canFire = true;
					anim.AnimationEventTriggered = null;
				}
			}
			else if (string.Compare(selectedWeapon, "Haymarket_Bomb") == 0 && CrowdManager.Fire(playerControlled, leaderNumber))
			{
				// Only a leader throws the bomb. Its constraints are reset so that it spins only
				// about z.
				if (playerControlled)
				{
					goodbye = PoolMaster.SpawnReference("Projectiles", "Haymarket_Bomb", transform.position + new Vector3(transform.localScale.x * 0.2f, 0.8f, 0), Quaternion.identity);
					if( goodbye != null)
					{
						((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).velocity = Vector3.zero;
						((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).constraints = RigidbodyConstraints.None;
						((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
						goodbye.transform.position = transform.position + new Vector3(transform.localScale.x * 0.3f, 0.8f, 0);
						((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).AddForce(firePos * 2.1f + UnityEngine.Random.onUnitSphere + (Vector3.up * 5 * boost), ForceMode.VelocityChange);
						((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).angularVelocity = new Vector3(0, 0, -1.5f * transform.localScale.x);
						idle = true;
						canFire = true;
						anim.AnimationEventTriggered = null;
					}
				}
			}
			else if (string.Compare(selectedWeapon, "Snowball") == 0 && CrowdManager.Fire(playerControlled, leaderNumber))
			{
				goodbye = PoolMaster.SpawnReference("Projectiles", "Snowball", transform.position + new Vector3(transform.localScale.x * 0.1f, 0.5f, 0), Quaternion.identity);
				if( goodbye != null)
				{
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).AddForce(firePos * 2.1f + UnityEngine.Random.onUnitSphere + (Vector3.up * 5 * boost), ForceMode.VelocityChange);
					goodbye.transform.localScale = new Vector3(transform.localScale.x, goodbye.transform.localScale.y, goodbye.transform.localScale.z);
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).angularVelocity = new Vector3(0, 0, -1.5f * transform.localScale.x);
					idle = true;
					canFire = true;
				}
			}
			else if (string.Compare(selectedWeapon, "PopsiCan") == 0 && CrowdManager.Fire(playerControlled, leaderNumber))
			{
				// The can ignores the aim and goes 5 units per second straight ahead in the facing
				// direction.
				goodbye = PoolMaster.SpawnReference("Projectiles", "PopsiCan", transform.position + new Vector3(transform.localScale.x * 0.37f, 0.09f, -0.01f), Quaternion.identity);
				if( goodbye != null)
				{
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).AddForce(new Vector3(transform.localScale.x * 5, 0, 0) + UnityEngine.Random.onUnitSphere + (Vector3.up * 0.1f), ForceMode.VelocityChange);
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).angularVelocity = new Vector3(0, 0, -1.5f * transform.localScale.x);
					idle = true;
					canFire = true;
				}
			}
			else if (string.Compare(selectedWeapon, "Molotov") == 0 && CrowdManager.Fire(playerControlled, leaderNumber))
			{

				goodbye = PoolMaster.SpawnReference("Projectiles", "Molotov", transform.position + new Vector3(transform.localScale.x * 0.1f, 0.5f, 0), Quaternion.identity);
				if( goodbye != null)
				{
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).AddForce(firePos * 2.1f + UnityEngine.Random.onUnitSphere + (Vector3.up * 5 * boost), ForceMode.VelocityChange);
					goodbye.transform.localScale = new Vector3(transform.localScale.x, goodbye.transform.localScale.y, goodbye.transform.localScale.z);
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).angularVelocity = new Vector3(0, 0, -1.5f * transform.localScale.x);
					idle = true;
					canFire = true;
				}
			}
			else if (string.Compare(selectedWeapon, "FishingNet") == 0 && CrowdManager.Fire(playerControlled, leaderNumber))
			{
				goodbye = PoolMaster.SpawnReference("Projectiles", "Net", transform.position + new Vector3(transform.localScale.x * 0.1f, 0.5f, 0), Quaternion.identity);
				if( goodbye != null)
				{
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).AddForce(firePos * 2 + UnityEngine.Random.onUnitSphere + (Vector3.up * 3 * boost), ForceMode.VelocityChange);
					goodbye.transform.localScale = new Vector3(transform.localScale.x, goodbye.transform.localScale.y, goodbye.transform.localScale.z);
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).angularVelocity = new Vector3(0, 0, -2.9f * transform.localScale.x);
					idle = true;
					canFire = true;
				}
			}
			else if (string.Compare(selectedWeapon, "Bullhorn") == 0)
			{
				// The bullhorn only reports the use to CrowdManager and spawns nothing.
				CrowdManager.Fire(playerControlled, leaderNumber);
				canFire = true;
			}
			else if (string.Compare(selectedWeapon, "Axe") == 0 && CrowdManager.Fire(playerControlled, leaderNumber))
			{
				goodbye = PoolMaster.SpawnReference("Projectiles", "Axe", transform.position + new Vector3(transform.localScale.x * 0.1f, 0.5f, 0), Quaternion.identity);
				if( goodbye != null)
				{
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).AddForce(firePos * 2.3f + UnityEngine.Random.onUnitSphere + (Vector3.up * 4.3f * boost), ForceMode.VelocityChange);
					goodbye.transform.localScale = new Vector3(transform.localScale.x, goodbye.transform.localScale.y, goodbye.transform.localScale.z);
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).angularVelocity = new Vector3(0, 0, -30.5f * transform.localScale.x);
					idle = true;
					canFire = true;
				}
			}
			else if (string.Compare(selectedWeapon, "Spanner") == 0 && CrowdManager.Fire(playerControlled, leaderNumber))
			{
				// The spanner's max angular velocity is raised to 110 so that the 35 rad/s spin is
				// not clipped.
				goodbye = PoolMaster.SpawnReference("Projectiles", "Spanner", transform.position + new Vector3(transform.localScale.x * 0.1f, 0.5f, 0), Quaternion.identity);
				if( goodbye != null)
				{
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).AddForce(firePos * 5.1f, ForceMode.VelocityChange);
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).maxAngularVelocity = 110f;
					((Rigidbody)goodbye.GetComponent(typeof(Rigidbody))).angularVelocity = new Vector3(0, 0, -35 * transform.localScale.x);
					idle = true;
					canFire = true;
				}
			}
		}
	}

	public void FinishThrow()
	{
		lookIdle();
	}

	/// <summary>
	/// With a mask, the gas mask shows and the mask dialog may start. Without one, the music
	/// switches to state 2 and a choke sound plays.
	/// </summary>
	public void Gassed(bool mask)
	{
		if (mask)
		{
			gasMask.SetActive(true);
			if (maskConvo)
			{
				Debug.Log("startingMaskConvo");
				GameObject.Find("TalkingHeadCanvasHolder").SendMessage("RunDialogEvent", "maskConvo");
			}
		}
		else
		{
			MusicBox.SetTo(2);
			masterAudio.SendMessage("Play", "rebel_choke");
		}
	}

	public void GogglesEveryone()
	{
		sunglasses.SetActive(true);
	}

	public void BeFlamable()
	{
		friendlyFireFireDamage = 2f;
	}

	/// <summary>
	/// Burning deals friendlyFireFireDamage through the normal hit path and tells child components
	/// to burn for 2.5.
	/// </summary>
	public void Burning(Transform t)
	{
		StartCoroutine(AttackHit(friendlyFireFireDamage));
		gameObject.BroadcastMessage("BeOnFire", 2.5f, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Only followers that are not already rising faster than 1 may hop.
	/// </summary>
	public void tryJump()
	{
		if (playerControlled || _rigidbody.velocity.y > 1f)
			return;
		// A roll above 8.9 out of 10 is about an 11% chance per call. The hop is 8 units per
		// second upward, and only when the target is more than 1.5 above.
		float roll = UnityEngine.Random.Range(0f, 10f);
		if (roll > 8.9f)
			if (target.transform.position.y - 1.5f > transform.position.y)
			{
				GetComponent<Rigidbody>().AddForce(Vector3.up * 8f, ForceMode.VelocityChange);
				grounded = false;
				if (weaponAnimator.isActiveAndEnabled)
					weaponAnimator.SetBool("Grounded", false);
			}
	}

	/// <summary>
	/// Runs the death sequence at once, without the damage checks of AttackHit and without its
	/// delayed deactivation.
	/// </summary>
	public void JustFuckingDie()
	{
		if (dontBlow)
			return;
		if (ps != null)
			ps.Stop();
		if (healthBar)
			healthBar.color = Color.clear;
		try
		{
			transform.Find("Player Visibility").SendMessage("TurnOffVisibility");
		}
		catch (Exception e)
		{
		}
		dead = true;
		ReInput.players.GetPlayer(actingPlayer).SetVibration(0, 0);
		weaponAnimator.gameObject.SetActive(false);
		defensiveObjects.SetActive(false);
		target.anim.enabled = false;
		if (target.otherAnim != null)
			target.otherAnim.Play("Blank");
		LibarateHighlight.SetActive(false);
		// Layer 21 and the corpse tag mark the body. FixedUpdate drops targets on layer 21.
		gameObject.layer = 21;
		gameObject.tag = "corpse";
		CrowdManager.RefreshPlayerCount();
		_rigidbody.drag = 2f;
		anim.AnimationCompleted = null;
		// A held object is detached and tagged background.
		if (_heldObject)
		{
			_heldObject.SendMessage("Released", SendMessageOptions.DontRequireReceiver);
			Destroy((SpringJoint)_heldObject.GetComponent(typeof(SpringJoint)));
			_heldObject.layer = 0;
			_heldObject.tag = "background";
			_heldObject = null;
		}
		BroadcastMessage("HolderDead", SendMessageOptions.DontRequireReceiver);
		offscreenIndicator.SetActive(false);
		anim.GetComponent<Renderer>().sortingOrder = 0;
		// Dogs use dog clip 0, since Range(0,1) on ints is always 0. Leaders use a random pain
		// clip, and others the shared rebel_pain sound.
		if (isDog)
		{
			if (!clip.isPlaying)
				clip.PlayOneShot(dogSounds[UnityEngine.Random.Range(0, 1)], 1f);
		}
		else if (playerControlled)
			clip.PlayOneShot(painSounds[UnityEngine.Random.Range(0, painSounds.Length)]);
		else
			masterAudio.SendMessage("Play", "rebel_pain");
		anim.Play(dieAnim);
		if (playerControlled)
		{
			CrowdManager.PlayerDead(leaderNumber);
			Destroy(GetComponent<AltMovement>());
			ObjectOutOfHands();
		}
	}

	/// <summary>
	/// Damage entry point. It is ignored when unbreakable, at level end, while berzerking or when
	/// dead. It starts a 0.5 second invincible hurt window and runs the death sequence once health
	/// reaches 0 or below.
	/// </summary>
	public IEnumerator AttackHit(float damage)
	{
		if (unbreakable || IsLevelOver || berzerking || dead)
			yield break;
		// && binds tighter, so this reads invincible || (attacking && playerControlled): a leader
		// is immune mid-attack.
		if (invincible || attacking && playerControlled)
			yield break;

		currentCombo = 0;
		attackHeld = 0;

		// Upward velocity is capped at 4 so a hit doesn't add to a rising jump.
		Vector3 fallVelocity = _rigidbody.velocity;
		fallVelocity.y = Mathf.Min(_rigidbody.velocity.y, 4f);
		_rigidbody.velocity = fallVelocity;

		// The -5 mark delays healthCare regeneration by about 7 seconds after each hit (see
		// Update).
		invincibilityTimer = 0.5f;
		lastInvincibilityMark = -5f;
		invincible = true;
		reduceHealthFor(damage);
		// Two particles per point of damage: 10 damage gives 20, and a lethal 1000 gives 2000.
		bloodPs.Emit((int)(damage * 2));

		RaycastHit groundHit;
		if (Physics.Raycast(transform.position, Vector3.up * -1, out groundHit, 10f, groundMask))
			DecalDrawer.instance.Add("blood", groundHit.point + Vector3.up * 0.1f, groundHit.normal);

		anim.AnimationCompleted = null;
		anim.AnimationEventTriggered = null;
		if (healthBar && !isDog)
			healthBar.color = Color.white;

		// When the hit is survived, the music turns to state 2 below half health and the hurt clip
		// plays. EndInvincibility ends the window when that clip completes.
		if (health > 0)
		{
			if (health < maxHealth / 2)
				MusicBox.SetTo(2);
			if (isDog)
			{
				if (!clip.isPlaying)
					clip.PlayOneShot(dogSounds[UnityEngine.Random.Range(0, 1)], 1f);
			}
			else if (playerControlled)
				clip.PlayOneShot(painSounds[UnityEngine.Random.Range(0, painSounds.Length)]);
			else
				masterAudio.SendMessage("Play", "rebel_pain");
			anim.Play(appearance + "hurt");
			anim.AnimationCompleted = (sprite, animClip) => EndInvincibility();
			yield break;
		}

		// The death steps here repeat those of JustFuckingDie.
		if (ps != null)
			ps.Stop();
		if (healthBar)
			healthBar.color = Color.clear;
		try
		{
			transform.Find("Player Visibility").SendMessage("TurnOffVisibility");
		}
		catch (Exception e)
		{
		}
		dead = true;
		ReInput.players.GetPlayer(actingPlayer).SetVibration(0, 0);
		weaponAnimator.gameObject.SetActive(false);
		defensiveObjects.SetActive(false);
		target.anim.enabled = false;
		if (target.otherAnim != null)
			target.otherAnim.Play("Blank");
		LibarateHighlight.SetActive(false);
		gameObject.layer = 21;
		gameObject.tag = "corpse";
		CrowdManager.RefreshPlayerCount();
		_rigidbody.drag = 2f;
		anim.AnimationCompleted = null;
		if (_heldObject)
		{
			_heldObject.SendMessage("Released", SendMessageOptions.DontRequireReceiver);
			Destroy((SpringJoint)_heldObject.GetComponent(typeof(SpringJoint)));
			_heldObject.layer = 0;
			_heldObject.tag = "background";
			_heldObject = null;
		}
		BroadcastMessage("HolderDead", SendMessageOptions.DontRequireReceiver);
		offscreenIndicator.SetActive(false);
		anim.GetComponent<Renderer>().sortingOrder = 0;
		if (isDog)
		{
			if (!clip.isPlaying)
				clip.PlayOneShot(dogSounds[UnityEngine.Random.Range(0, 1)], 1f);
		}
		else if (playerControlled)
			clip.PlayOneShot(painSounds[UnityEngine.Random.Range(0, painSounds.Length)]);
		else
			masterAudio.SendMessage("Play", "rebel_pain");
		anim.Play(dieAnim);
		if (playerControlled)
		{
			CrowdManager.PlayerDead(leaderNumber);
			Destroy(GetComponent<AltMovement>());
			ObjectOutOfHands();
		}

		// 7 to 13 seconds later, if the AllCamerasAndCrowdManagerForEndless object is present, the
		// flag child matching the leader number is unparented so it stays behind, and the body is
		// deactivated.
		yield return new WaitForSeconds(UnityEngine.Random.Range(7f, 13f));

		if (GameObject.Find("AllCamerasAndCrowdManagerForEndless"))
		{
			Transform flag = gameObject.transform.Find("Flag" + leaderNumber);
			if (flag != null)
				flag.transform.parent = null;
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Pushing the timer below 0 stops Update from re-marking the member invincible. Followers go
	/// back to idle.
	/// </summary>
	public void EndInvincibility()
	{
		invincibilityTimer = -1f;
		invincible = false;
		if (playerControlled)
			ReInput.players.GetPlayer(actingPlayer).SetVibration(0, 0);
		anim.AnimationCompleted = null;
		if (!playerControlled)
			lookIdle();
	}

	public void Signal()
	{
		if (playerControlled)
			anim.Play(appearance+"signal");
	}

	/// <summary>
	/// The leader's held flag is cleared even when nothing is held.
	/// </summary>
	public void DropHeld()
	{
		if (leaderNumber == 1)
			CrowdManager.leader1HoldingObject = false;
		else
			CrowdManager.leader2HoldingObject = false;
		if (_heldObject == null)
			return;
		_heldObject.SendMessage("Released", SendMessageOptions.DontRequireReceiver);
		Destroy((SpringJoint)_heldObject.GetComponent(typeof(SpringJoint)));
		((Rigidbody)_heldObject.GetComponent(typeof(Rigidbody))).velocity = Vector3.zero;
		_heldObject.layer = 0;
		_heldObject = null;
	}

	/// <summary>
	/// Scales both values, keeping the ratio and the bar. For example, 10/15 x 2 becomes 20/30.
	/// </summary>
	public void BeefUpHealth(float factor)
	{
		health *= factor;
		maxHealth *= factor;
	}

	/// <summary>
	/// Dogs are skipped, so this path neither harms nor heals them.
	/// </summary>
	public void reduceHealthFor(float amount)
	{
		if (!isDog)
			health -= amount;
	}

	/// <summary>
	/// Toggles the grab: a second press drops the object. A grab takes the nearest collider within
	/// 1 unit that has a grabbable component, on any layer.
	/// </summary>
	public void GrabObject()
	{
		if (_heldObject != null)
			DropHeld();
		else
		{
			grabbable grabber = null;
			GameObject proj = null;
			var closestDist = float.PositiveInfinity;

			var grabbiez = Physics.OverlapSphere(transform.position,1);
			foreach( Collider j in grabbiez)
			{
				var dist = Vector3.Distance(j.transform.position, transform.position);

				if (!(dist >= closestDist))
					{ grabber = (grabbable)j.gameObject.GetComponent(typeof(grabbable)); 
						if (grabber != null)
						{
							proj = j.gameObject;
							closestDist = dist;
						}
					}

			}

			if (proj == null || dead)
				return;
			SpringJoint springJoint = (SpringJoint)proj.GetComponent(typeof(SpringJoint));
			// Only objects without a SpringJoint can be grabbed. The new joint is stiff (10000
			// spring, zero max distance) and holds the object 0.2 up and 0.1 back. The object's
			// mass is cut to a fifth, and the object moves to layer 8.
			if (springJoint == null)
			{
				springJoint = (SpringJoint)proj.AddComponent(typeof(SpringJoint));
				springJoint.enableCollision = true;
				springJoint.connectedBody = _rigidbody;
				springJoint.spring = 10000;
				springJoint.damper = 1000;
				springJoint.maxDistance = 0;
				springJoint.autoConfigureConnectedAnchor = false;
				springJoint.anchor = Vector3.zero;
				springJoint.connectedAnchor = new Vector3(0, 0.2f, -0.1f);
				((Rigidbody)springJoint.GetComponent(typeof(Rigidbody))).mass = ((Rigidbody)proj.GetComponent(typeof(Rigidbody))).mass * 0.2f;
				springJoint.gameObject.layer = 8;
				_heldObject = proj;
				_heldObject.SendMessage("Grabbed", this._rigidbody);

				if (leaderNumber == 1)
					CrowdManager.leader1HoldingObject = true;
				else
					CrowdManager.leader2HoldingObject = true;
			}
		}
	}

	/// <summary>
	/// Dogs that were not idle whine with a chance of 7 in 37. The target is cleared so the next
	/// attack chooses again.
	/// </summary>
	public void lookIdle()
	{
		if(isDog)
		if( !idle )
			if( !clip.isPlaying )
				if(UnityEngine.Random.Range(-7, 30) < 0 )
				clip.PlayOneShot(dogSounds[6]);
		idle = true;
		attacking = false;
		_target = null;
		anim.Play(idleAnim);
	}

	public void ObjectOutOfHands()
	{
		if (leaderNumber == 1)
			CrowdManager.leader1HoldingObject = false;
		else
			CrowdManager.leader2HoldingObject = false;
	}

	public void PickedUpFlag()
	{
		poweringUp = true;
		powerUpTimer = 1f;
		anim.Play(appearance+"signal");
	}

	/// <summary>
	/// Melee hit test, called from a punch clip's event frame. finishHimMode forces the uppercut
	/// stage.
	/// </summary>
	public void ThrowPunch()
	{
		if (finishHimMode) currentCombo = 2;
		
		Transform origin = null;
		Collider[] array;
		Damageable damageable = null;
		attackHeld = 0;
		anim.AnimationEventTriggered = null;

		// A member hit before its event frame cancels the punch and loses its combo.
		if (invincible)
		{
			anim.AnimationEventTriggered = null;
			currentCombo = 0;
			return;
		}
		// Normal hits test a 0.65 radius sphere 0.5 units ahead in the facing direction. The
		// leader's third stage uses 1.25. These match the two gizmo spheres.
		if( currentCombo < 2 || !playerControlled || finishHimMode)
			{
			clip.pitch = (1f);
			if (isDog)
			{
				if (!clip.isPlaying)
					clip.PlayOneShot(dogSounds[UnityEngine.Random.Range(2, 3)]);
			}
			else
			if (playerControlled)
				clip.PlayOneShot(punchSounds[0]);
			else
				masterAudio.SendMessage("Play","rebel_swish");
			
			array = Physics.OverlapSphere(transform.position + Vector3.right * transform.localScale.x * 0.5f, 0.65F, punchMask);
		}
		else
		{
			//UPPERCUT
			clip.pitch = (1f);

			clip.PlayOneShot(punchSounds[0]);

			array = Physics.OverlapSphere(transform.position + Vector3.right * transform.localScale.x * 0.5f, 1.25f, punchMask);
		}

		bool hitSomething = false;

		//Sometimes we hit more than one thing at once

		foreach( Collider hitWho in array)
		{
			damageable = (Damageable)hitWho.gameObject.GetComponent(typeof(Damageable));
			rb = null;
			rb = (Rigidbody)hitWho.GetComponent(typeof(Rigidbody));

			// Only colliders with both a Rigidbody and a Damageable whose useParent is false take
			// the hit.
			if (rb != null && damageable != null)
			{
				if (!damageable.useParent)
					{
						attackTimer = 0;
						origin = hitWho.transform;

						//actually hitting things
						if (playerControlled && currentCombo == 2)
						{
							// A leader's uppercut starts both a major and a minor impact pause,
							// deals 30, and knocks the target diagonally with an impulse of 90,
							// unless finishHimMode is on, which deals 50 instead.
							if (playerControlled)
								StartCoroutine(ImpactPause(true));
							hitWho.gameObject.BroadcastMessage("TypeHit", "uppercut", SendMessageOptions.DontRequireReceiver);
							if(!finishHimMode)
							{
								damageable.Damage(30);
								rb.AddForce((((Vector3.right * transform.localScale.x).normalized+ Vector3.up).normalized) * 90, ForceMode.Impulse);
								PoolMaster.Spawn("Explosions", "Melee Hit", Vector3.Lerp(transform.position, origin.position, 0.2f) + Vector3.forward * -0.5f, Quaternion.identity);
							}
							hitSomething = true;
							StartCoroutine(ImpactPause(false));
							if(finishHimMode)
							{
							damageable.Damage(50);
							currentCombo = 2;
							this.Invoke("DelayedFling", 0.02f);
							}
						}
						else if (origin && damageable && rb != null)
						{
							StartCoroutine(ImpactPause(false));
							if(finishHimMode)
							{
							damageable.Damage(50);
							currentCombo = 2;
							this.Invoke("DelayedFling", 0.02f);
							}
							// A leader's first melee hit on layer 12, 29 or 30 sends FailPacifist
							// once.
							if (playerControlled)
							if(!firstBlood)
								if (hitWho.gameObject.layer == 12 || hitWho.gameObject.layer == 29 || hitWho.gameObject.layer == 30)
								{
									firstBlood = true;
									GameObject.Find("MenuCanvasAndScript").SendMessage("FailPacifist");
								}
							
							if(berzerking)
							{
								hitWho.gameObject.BroadcastMessage("TypeHit", "uppercut", SendMessageOptions.DontRequireReceiver);
								damageable.Damage(50);
								rb.AddForce((((Vector3.right * transform.localScale.x).normalized+ Vector3.up).normalized) * 90, ForceMode.Impulse);
							}
							else
							{
								hitWho.gameObject.BroadcastMessage("TypeHit", "melee", SendMessageOptions.DontRequireReceiver);
								// Ordinary hits scale with the combo: damage 10, 15 or 20 and
								// impulse 20, 40 or 60 for combo 0, 1 or 2.
								damageable.Damage(10 + (currentCombo * 5));
								rb.AddForce((Vector3.right * transform.localScale.x).normalized * ( 20 * (1 + currentCombo)), ForceMode.Impulse);
							}
							hitSomething = true;

							PoolMaster.Spawn("Explosions", "Melee Hit", Vector3.Lerp(transform.position, origin.position, 0.2f) + Vector3.forward * -0.5f, Quaternion.identity);
						}
				}
			}
		}

		// A hit advances the combo and a miss restarts it. After the third stage the combo resets
		// and a 0.5 second cooldown starts.
		if (hitSomething)
			currentCombo += 1;
		else
			currentCombo = 0;
		if (currentCombo > 2)
		{
			attackCoolDown = 0.5f;
			currentCombo = 0;
		}
		else
		{
			comboCounter = -1f;
			anim.AnimationEventTriggered = null;
		}
	}

	public void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position, 1.25F);

		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.position + Vector3.right * transform.localScale.x * 0.5f, 0.65f);
	}

	public void DelayedFling()
	{
	}

	/// <summary>
	/// Pauses time for a hit. The wait is computed after the slowdown, 0.0029 x 0.01 scaled
	/// seconds, which is shorter than a frame, so time resumes about one frame later. Only the 0.01
	/// value set here is undone.
	/// </summary>
	public IEnumerator ImpactPause(bool major)
	{
		if (finishHimMode)
			yield break;
		if (Time.timeScale == 1)
			Time.timeScale = 0.01f;
		if (major)
		{
			yield return new WaitForSeconds(0.0029f * Time.timeScale);
			if (Time.timeScale == 0.01f)
				Time.timeScale = 1;
		}
		else
		{
			yield return new WaitForSeconds(0.0024f * Time.timeScale);
			if (Time.timeScale == 0.01f)
				Time.timeScale = 1;
		}
	}

	public void FinishHim()
	{
		finishHimMode = true;
	}

	/// <summary>
	/// Opens a 0.75 second window for the next combo stage, flags the lunge as finished and
	/// restores the voice pitch that ThrowPunch set to 1.
	/// </summary>
	public void FinishPunch()
	{
		anim.AnimationCompleted = null;
		canFire = true;
		attacking = false;
		comboCounter = 0.75f;
		doneMegaAttacking = true;
		lookIdle();

		clip.pitch = (voicePitch);
	}

	/// <summary>
	/// Followers approach or punch their target. Leaders play the current combo clip and lunge, and
	/// at the third stage they leap after 0.2 seconds.
	/// </summary>
	public IEnumerator findAndPunch()
	{
		if (!playerControlled)
		{
			//If the enemy is in our range we should attack that
			if (_target != null)
			{
				// Distance is measured to the nearest point on the target collider's bounds, so
				// large targets count as close sooner.
				float distance = Vector3.Distance(_target.GetComponent<Collider>().ClosestPointOnBounds(transform.position), transform.position);
				if (_target.gameObject.tag == "Alerter")
				{
					if (distance > 1.2f)
						pathFinder.UseTarget(_target);
				}
				else if (distance < 1.2f)
				{
					// Within 1.2 units the follower faces the target and punches. Within 5 units
					// it paths toward it, and beyond that it gives up and idles. Alerters are only
					// approached.
					attacking = true;
					idle = false;
					canFire = false;
					float facing = Mathf.Sign(_target.position.x - transform.position.x);
					Vector3 scale = transform.localScale;
					scale.x = facing;
					transform.localScale = scale;
					anim.Play(punchAnim);
					anim.AnimationEventTriggered = (sprite, animClip, frame) => ThrowPunch();
					anim.AnimationCompleted = (sprite, animClip) => FinishPunch();
				}
				else if (distance < 5f)
					pathFinder.UseTarget(_target);
				else
					lookIdle();
			}
		}
		else
		{
			idle = false;
			canFire = false;
			tk2dSpriteAnimationClip currentPunch = currentComboAnimation();
			if (currentPunch != null)
			{
				anim.Play(currentPunch);
				anim.AnimationEventTriggered = (sprite, animClip, frame) => ThrowPunch();
				anim.AnimationCompleted = (sprite, animClip) => FinishPunch();
			}
            if (weaponAnimator.isActiveAndEnabled)
                weaponAnimator.SetTrigger("Fire");
			Vector3 direction = default(Vector3);
			if( _target != null)
				direction = (_target.position - transform.position).normalized;
			else
				direction = Vector3.right * transform.localScale.x;
			// Early stages nudge forward by 1 unit per second. The third stage sets megaAttacking,
			// so collisions deal 5 damage, then adds (direction + 3.5 up) x 2, which gives 7
			// upward.
			if (!(currentCombo >= 2) && !finishHimMode)
			{
				_rigidbody.AddForce(direction, ForceMode.VelocityChange);
			}
			else if (currentCombo == 2 || finishHimMode)
			{
				megaAttacking = true;
				_rigidbody.AddForce(direction, ForceMode.VelocityChange);
				yield return new WaitForSeconds(0.2f);

				ps.Emit(20);
				_rigidbody.AddForce((direction + Vector3.up * 3.5f) * 2, ForceMode.VelocityChange);
			}
		}
		yield break;

	}

	/// <summary>
	/// Stage 0 gives the punch, 1 the kick, and anything else the uppercut. finishHimMode always
	/// gives the uppercut.
	/// </summary>
	public tk2dSpriteAnimationClip currentComboAnimation()
	{
		return ((currentCombo == 0 && !finishHimMode) ? punchAnim : (currentCombo == 1 && !finishHimMode) ? kickAnim : uppercutAnim);
	}

	/// <summary>
	/// Ends any attack state and blocks firing for one physics step. Dogs that were not idle whine
	/// with a chance of 7 in 107 at 0.36 volume.
	/// </summary>
	public IEnumerator holdFire()
	{
		if(isDog)
		if( !idle )
			if( !clip.isPlaying )
				if(UnityEngine.Random.Range(-7, 100) < 0 )
				clip.PlayOneShot(dogSounds[6], 0.36f);
		idle = true;
		canFire = false;
		attacking = false;
		megaAttacking = false;
		yield return new WaitForFixedUpdate();
		canFire = true;
	}

	public void OnReset()
	{
		Debug.Log("culled before my time");
	}

	public void Cull()
	{
		gameObject.SetActive(false);
	}

	public void reload()
	{
	}

	/// <summary>
	/// Footstep from the run clip's event frame. Leaders use their own clips and followers the
	/// shared rebel_footstep sound.
	/// </summary>
	public void Step()
	{
		if (playerControlled)
			if(mainOrTracksuit == "tracksuit_")
				clip.PlayOneShot(tracksuitStepSounds[UnityEngine.Random.Range(0, stepSounds.Length)]);
			else
				clip.PlayOneShot(stepSounds[UnityEngine.Random.Range(0, stepSounds.Length)]);
		else
			masterAudio.SendMessage("Play","rebel_footstep");
	}

	/// <summary>
	/// Contact damage of 5 applies only during the leader's third-stage leap.
	/// </summary>
	public void OnCollisionEnter(Collision col)
	{
		if (!megaAttacking)
			return;
		Damageable hit = (Damageable)col.gameObject.GetComponent(typeof(Damageable));
		if (hit != null)
			hit.Damage(5);
	}

	/// <summary>
	/// Flashes the sprite's sorting order between 1000 and 0 twenty times, 0.06 seconds apart, so a
	/// new leader blinks in front for about 1.2 seconds.
	/// </summary>
	public IEnumerator makeObvious()
	{
		Renderer _r = (Renderer)anim.Sprite.GetComponent(typeof(Renderer));
		int i = 0;
		while (i < 20)
		{
			if (i % 2 == 0)
				_r.sortingOrder = 1000;
			else
				_r.sortingOrder = 0;
			yield return new WaitForSeconds(0.06f);
			i++;
		}
	}

	public void Bark()
	{
		clip.PlayOneShot(dogSounds[UnityEngine.Random.Range(4, 6)]);
	}

	/// <summary>
	/// Raises drag to 9 (non-passengers) and swaps the dust particles to the bog material.
	/// </summary>
	public void BogDown()
	{
		if(!truckPassenger)
		_rigidbody.drag = 9;
		((Renderer)ps.GetComponent(typeof(Renderer))).material = BogMaterial;
		// Counts down by Time.deltaTime, so it expects a call every frame while bogged down, and
		// tries a splash once per second.
		bogTimer -= Time.deltaTime;
		if (bogTimer < 0)
		{
			ShowSplash();
			bogTimer = 1;
		}

	}

	public void BogExit()
	{
		if(!truckPassenger)
		_rigidbody.drag = 3;
		((Renderer)ps.GetComponent(typeof(Renderer))).material = DustMaterial;
		BogSplash.SetActive(false);
	}

	/// <summary>
	/// The splash and its sound play only when moving faster than 0.08. The volume is set on the
	/// shared AudioSource, so it affects every sound that source plays afterward.
	/// </summary>
	public void ShowSplash()
	{
		if (_rigidbody.velocity.magnitude > 0.08f)
		{
			BogSplash.SetActive(true);
			if (playerControlled)
				clip.PlayOneShot(bogSounds[UnityEngine.Random.Range(0, bogSounds.Length)]);
			else 
				masterAudio.SendMessage("Play","rebel_waterstep");
			clip.volume = 0.4f;
		}
		else
		{
			BogSplash.SetActive(false);
			clip.volume = 0.07f;
		}
	}

	public void HighlightX()
	{
		LibarateHighlight.SetActive(true);
	}

	public void UnHighlightX()
	{
		LibarateHighlight.SetActive(false);
	}

	public void FinishLevelTrigger()
	{
		IsLevelOver = true;
	}

	[SerializeField]
	public GameObject[] PickUpIcons;

	/// <summary>
	/// Shows the icon for Molotov, Brick or Bat and schedules UnShowPickUp, which hides every icon
	/// after the given seconds.
	/// </summary>
	public void ShowPickUp(string PickUpName, float seconds)
	{
		if (PickUpName == "Molotov")
			PickUpIcons[0].SetActive(true);
		else if (PickUpName == "Brick")
			PickUpIcons[1].SetActive(true);
		else if (PickUpName == "Bat")
			PickUpIcons[2].SetActive(true);
		Invoke("UnShowPickUp", seconds);
	}

	public void UnShowPickUp()
	{
		GameObject[] array = PickUpIcons;
		foreach (GameObject item in array)
		{
			item.SetActive(false);
		}
	}

}
