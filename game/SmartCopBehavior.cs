/*
 * Drives one riot-cop enemy. Each physics step it counts down its timers, scans left, right, back
 * and forward with sphere casts for a target, and steers an EnemyNavigator toward either that
 * target or a formation slot. It then chooses between throwing a canister at a drone's target, a
 * melee attack, panicking, running or idling. Damage arrives through the AttackHit coroutine,
 * which lowers health, starts a short stun and invincibility window, and on death picks a death
 * clip from the hit type stored by TypeHit. Animation callbacks link the steps: clip events fire
 * BopEmAll or ThrowAtDroneTarget, and clip completion fires FinishThrow, EndInvincibility, Done or
 * LeaveCorpseOnLand.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SmartCopBehavior : MonoBehaviour
{
    public AudioClip[] chatterSounds;
    /// <summary>
    /// Seconds until the next chance to play chatter; Start seeds it between 0.5 and 90, and each
    /// expiry reseeds it between 1 and 90.
    /// </summary>
    public float chatterTimeout;
    /// <summary>
    /// Set only by SetDeathFlag and cleared in OnEnable; FixedUpdate shows the dead clip only after
    /// this is true.
    /// </summary>
    public bool deathAnimationFinished;
    public ParticleSystem bloodPs;
    /// <summary>
    /// One-shot guard, so FixedUpdate searches for MasterAudio at most once while this stays true.
    /// </summary>
    public bool makeSureAudioIsAssigned;
    /// <summary>
    /// AllStop sets this and freezes the body; Update counts stoppedTimer down and releases it
    /// unless stoppedForGood is set.
    /// </summary>
    public bool stopped;
    public float stoppedTimer;
    public bool stoppedForGood;
    /// <summary>
    /// When true, _Done notifies the endless manager and destroys the cop 7 seconds after it lands.
    /// </summary>
    public bool _endless;
    private GameObject endlessManager;

    /// <summary>
    /// Seconds between scans while a target is held; with no target the wait is four times longer
    /// (0.75 becomes 3).
    /// </summary>
    public float lookInterval;
    public AudioClip swingSound;
    public AudioClip hitSound;
    public AudioClip shieldHitSound;
    public AudioClip[] hurtSounds;
    public float meleeDamage;

    /// <summary>
    /// Scan countdown; AttackHit sets it to -1 so a new scan runs as soon as the stun ends.
    /// </summary>
    private float _timer;
    public GameObject masterAudio;
    public Transform target;
    public Transform slot;
    /// <summary>
    /// Shared result of the sphere casts in LookForPlayer; each cast overwrites it.
    /// </summary>
    public RaycastHit hit;
    public bool inFormation;
    /// <summary>
    /// Sphere-cast radius, cycled by LookForPlayer: it grows by 0.5 per scan until it reaches
    /// sightDistance, then drops to 0.3. With sightDistance 5 it climbs 1.0, 1.5 … 5.0, then goes
    /// to 0.3, 0.8 and so on.
    /// </summary>
    public float changeUpScale;
    public Seeker seeker;
    /// <summary>
    /// Set by TypeHit; AttackHit uses it to pick the death clip, and a "brick" death keeps its own
    /// final frame in FixedUpdate.
    /// </summary>
    public string mostRecentHit;
    /// <summary>
    /// With a drone target, true starts a throw; both throw methods clear it, so each canister is
    /// thrown once.
    /// </summary>
    public bool hasTeargas;
    public DroneControl drone;
    /// <summary>
    /// Layers treated as enemies by the scans, the melee overlap, the sweep tests in ChaseTarget
    /// and targetIsEnemy.
    /// </summary>
    public LayerMask mask;
    public float sightDistance;
    public tk2dSpriteAnimator anim;
    public bool dead;
    public bool panicking;
    public LayerMask groundMask;
    public bool grounded;
    /// <summary>
    /// Layers that CallForHelp alerts.
    /// </summary>
    public LayerMask friendlyMask;
    public AudioSource sound;
    public float health;
    public bool flashing;
    /// <summary>
    /// True from a hit until EndInvincibility runs; while set, FixedUpdate does nothing at all.
    /// </summary>
    private bool invincible;
    public bool burning;
    /// <summary>
    /// Keeps the throw branch running after hasTeargas is cleared, until FinishThrow runs at the
    /// end of the clip.
    /// </summary>
    private bool _isThrowing;
    private Rigidbody _rigidbody;
    /// <summary>
    /// Keeps the attack going for 0.5 seconds after contact is lost.
    /// </summary>
    public float closeTimer;
    public EnemyNavigator navigator;
    /// <summary>
    /// While positive, FixedUpdate returns after ticking its timers, so the cop neither scans,
    /// chases nor attacks.
    /// </summary>
    public float stunTimer;
    /// <summary>
    /// Tells the first OnEnable apart from later ones, so Reset is broadcast only when the object
    /// is enabled again.
    /// </summary>
    private bool hasAwoken;
    /// <summary>
    /// Random idle frame rate, 16 to 29 because the integer Range excludes its maximum; it is
    /// rerolled on each enable.
    /// </summary>
    private int idleFps;
    private tk2dSpriteAnimationClip idleAnim;
    private tk2dSpriteAnimationClip throwAnim;
    private tk2dSpriteAnimationClip deadAnim;
    private tk2dSpriteAnimationClip attackAnim;
    private tk2dSpriteAnimationClip burningAnim;
    private tk2dSpriteAnimationClip deathAnim;
    private tk2dSpriteAnimationClip deathAnimBrick;
    private tk2dSpriteAnimationClip deathAnimMelee;
    private tk2dSpriteAnimationClip deathAnimBomb;
    private tk2dSpriteAnimationClip deathAnimUppercut;
    private tk2dSpriteAnimationClip panicAnim;
    private tk2dSpriteAnimationClip runAnim;
    private tk2dSpriteAnimationClip hurtAnim;
    private bool alreadyCalledForHelp;

    public SmartCopBehavior()
    {
        lookInterval = 0.75f;
        // The first scan happens one lookInterval after FixedUpdate starts counting down.
        _timer = lookInterval;
        changeUpScale = 0.5f;
        sightDistance = 5f;
        grounded = true;
        meleeDamage = 4f;
    }

    /// <summary>
    /// Caches the rigidbody and looks up every animation clip by name once, so anim must already be
    /// assigned. The endless manager is looked up only if _endless is already set at this point.
    /// </summary>
    public virtual void Start()
    {
        _rigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));
        chatterTimeout = UnityEngine.Random.Range(0.5f, 90f);
        idleAnim = anim.GetClipByName("riotcop_idle");
        throwAnim = anim.GetClipByName("riotcop_throw");
        deadAnim = anim.GetClipByName("riotcop_dead");
        attackAnim = anim.GetClipByName("riotcop_attack");
        burningAnim = anim.GetClipByName("riotcop_burning");
        deathAnim = anim.GetClipByName("riotcop_death");
        deathAnimBrick = anim.GetClipByName("riot_cop_bricked");
        deathAnimMelee = anim.GetClipByName("riot_cop_melee_death");
        deathAnimBomb = anim.GetClipByName("riot_cop_gib");
        deathAnimUppercut = anim.GetClipByName("riot_cop_uppercut");
        panicAnim = anim.GetClipByName("riot_cop_panic");
        runAnim = anim.GetClipByName("riotcop_run");
        hurtAnim = anim.GetClipByName("riotcop_hurt");
        alreadyCalledForHelp = false;
        masterAudio = GameObject.Find("MasterAudio");
        if (_endless) endlessManager = GameObject.Find("Endless Mode Manager");
    }

    /// <summary>
    /// Disabling this component stops both Update and FixedUpdate; enabling it again runs
    /// OnEnable's revive steps.
    /// </summary>
    public virtual void ElevatorDown()
    {
        navigator.enabled = false;
        ((SmartCopBehavior)gameObject.GetComponent(typeof(SmartCopBehavior))).enabled = false;
    }

    /// <summary>
    /// Revives the cop for reuse: it calls Damageable.Live, makes the body non-kinematic again
    /// (undoing _Done), clears the drag and clears the death, flash and invincibility flags.
    /// </summary>
    public virtual void OnEnable()
    {
        _rigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));
        ((Damageable)GetComponent(typeof(Damageable))).Live();
        _rigidbody.isKinematic = false;
        _rigidbody.drag = 0f;
        idleFps = UnityEngine.Random.Range(16, 30);
        dead = false;
        flashing = false;
        invincible = false;
        deathAnimationFinished = false;
        // Children get Reset only on later enables, because hasAwoken becomes true only after the
        // first pass.
        if (hasAwoken) BroadcastMessage("Reset", SendMessageOptions.DontRequireReceiver);
        hasAwoken = true;
    }

    /// <summary>
    /// Reports the achievement, asks parents to disband and raises melee damage from the default 4
    /// to 20.
    /// </summary>
    public virtual void JoinConversation()
    {
        GameObject.Find("MenuCanvasAndScript").SendMessage("HandleAchievement", "TWR_Joined");
        SendMessageUpwards("DisbandUp", SendMessageOptions.DontRequireReceiver);
        meleeDamage = 20;
    }

    /// <summary>
    /// Freezes all motion for 2.5 seconds, which Update counts down; with permanent set, Update
    /// never lifts the freeze.
    /// </summary>
    public virtual void AllStop(bool permanent)
    {
        stoppedTimer = 2.5f;
        stopped = true;
        ((Rigidbody)GetComponent(typeof(Rigidbody))).constraints = RigidbodyConstraints.FreezeAll;
        if (permanent) stoppedForGood = true;
    }

    public virtual void Update()
    {
        // Counts as grounded only when the ground mask is hit within 0.51 units straight below the
        // pivot.
        grounded = Physics.Raycast(transform.position, Vector3.up * -1, 0.51f, (int)groundMask);
        if (stopped && !stoppedForGood)
        {
            stoppedTimer -= Time.deltaTime;
            // When the countdown ends, the constraints settle on FreezeRotation, so the body can
            // move again but stays upright.
            if (stoppedTimer < 0)
            {
                stopped = false;
                ((Rigidbody)GetComponent(typeof(Rigidbody))).constraints = RigidbodyConstraints.None;
                ((Rigidbody)GetComponent(typeof(Rigidbody))).constraints = RigidbodyConstraints.FreezeRotation;
            }
        }
    }

    /// <summary>
    /// Skipped entirely while invincible or more than 30 units from the main camera on x, so cops
    /// off screen keep their timers frozen.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (!makeSureAudioIsAssigned)
        {
            makeSureAudioIsAssigned = true;
            if (masterAudio == null) masterAudio = GameObject.Find("MasterAudio");
        }
        if (!invincible && Mathf.Abs(transform.position.x - Camera.main.transform.position.x) <= 30f)
        {
            // While GameManager.wait is set the cop is held in place and nothing else runs.
            if (GameManager.wait) _rigidbody.velocity = Vector3.zero;
            else if (dead)
            {
                // A corpse swaps to the static dead clip only after its death clip has set the
                // flag, it is grounded and its squared speed is below 0.6 (about 0.77 units per
                // second).
                if (grounded && deathAnimationFinished)
                    if (!(_rigidbody.velocity.sqrMagnitude >= 0.6f))
                    {
                        if (mostRecentHit != "brick") anim.Play(deadAnim);
                    }
            }
            else
            {
                _timer -= Time.fixedDeltaTime;
                stunTimer -= Time.fixedDeltaTime;
                chatterTimeout -= Time.fixedDeltaTime;
                // Chatter plays only with no target, within 20 units of the camera, and when
                // MusicBox.Chatter allows it; the timer is reseeded either way.
                if (!(chatterTimeout >= 0f) && target == null)
                {
                    chatterTimeout = UnityEngine.Random.Range(1f, 90f);
                    if (target == null)
                        if (!(Mathf.Abs(transform.position.x - Camera.main.transform.position.x) >= 20f) && MusicBox.Chatter())
                            masterAudio.SendMessage("Play", "riotcop_chatter");
                }
                if (!(stunTimer <= 0)) return;
                if (!(_timer >= 0))
                {
                    if (target == null) _timer = lookInterval * 4;
                    else _timer = lookInterval;
                    // In formation each scan reroutes to the slot; otherwise LookForPlayer routes
                    // straight to the target.
                    if (inFormation)
                    {
                        navigator.toSlot = true;
                        navigator.RouteTo(slot);
                    }
                    else navigator.toSlot = false;
                    LookForPlayer();
                }
                // Throw branch: it needs a drone with a target and either a canister or a throw
                // already running. It returns early, so there is no chasing or attacking during
                // the throw.
                if (drone && drone.target != null)
                    if (hasTeargas || _isThrowing)
                    {
                        _isThrowing = true;
                        anim.Play(throwAnim);
                        anim.AnimationEventTriggered = (animator, clip, frame) => ThrowAtDroneTarget();
                        anim.AnimationCompleted = (animator, clip) => FinishThrow();
                        return;
                    }
                // True when an enemy is within 0.5 units ahead, or behind, in which case
                // ChaseTarget turns the cop around.
                var closeToEnemy = ChaseTarget();
                // Clearing the event handler stops a leftover BopEmAll or throw callback from
                // firing during movement clips.
                if ((!closeToEnemy && closeTimer <= 0) || panicking)
                {
                    anim.AnimationEventTriggered = null;
                    if (panicking) anim.Play(panicAnim);
                    else if (!(_rigidbody.velocity.magnitude <= 0.3f))
                    {
                        // Facing follows the sign of the x velocity; below a speed of 0.3 the idle
                        // clip plays instead.
                        var direction = Mathf.Sign(_rigidbody.velocity.x);
                        var scale = transform.localScale;
                        scale.x = direction;
                        transform.localScale = scale;
                        anim.Play(runAnim);
                    }
                    else anim.Play(idleAnim, 0f, idleFps);
                }
                else
                {
                    // Contact refreshes the half-second hold. Adding minus the velocity as a
                    // velocity change stops the cop dead, and the swish plays only when the attack
                    // clip starts.
                    if (closeToEnemy) closeTimer = 0.5f;
                    _rigidbody.AddForce(-_rigidbody.velocity, ForceMode.VelocityChange);
                    if (!anim.IsPlaying(attackAnim)) masterAudio.SendMessage("Play", "baton_swish_1s");
                    anim.Play(attackAnim);
                    // Each event frame of the attack clip runs one BopEmAll.
                    anim.AnimationEventTriggered = (animator, clip, frame) => BopEmAll();
                }
                // Runs on every step that is not stunned, so it goes negative; only the check for
                // zero or less matters.
                closeTimer -= Time.fixedDeltaTime;
            }
        }
    }

    public virtual void Regroup()
    {
        // Formation needs a slot, because AttackHit and FixedUpdate read slot whenever inFormation
        // is set.
        if (slot != null) inFormation = true;
        else Debug.Log("Tried to regroup but no formation slot assigned");
    }

    public virtual void Disband()
    {
        // Panicking cops ignore this; others leave formation and widen their sight to 16.
        if (!panicking)
        {
            inFormation = false;
            sightDistance = 16;
        }
    }

    /// <summary>
    /// Sent by nearby cops through CallForHelp; a cop that already has a target keeps it.
    /// </summary>
    public virtual void EnemySighted(Transform t)
    {
        if (target == null)
        {
            target = t;
            if (!inFormation) navigator.RouteTo(target);
        }
    }

    public virtual void LookForPlayer()
    {
        LookForPlayer(1f);
    }

    public virtual void LookForPlayer(float scale)
    {
        // Drops a target on layer 21, the layer _Done gives to a settled corpse.
        if (target != null && target.gameObject.layer == 21) target = null;
        if (!(changeUpScale >= sightDistance)) changeUpScale += 0.5f;
        else changeUpScale = 0.3f;
        // Casts go +x, then -x, then -z, then +z; the first hit on a non-default layer wins. Its
        // reach is sightDistance times scale, and a miss leaves hit.transform null.
        Physics.SphereCast(transform.position, changeUpScale, Vector3.right, out hit, sightDistance * scale, (int)mask);
        if (!RuntimeServices.EqualityOperator(hit, null) && hit.transform != null && hit.transform.gameObject.layer != 0)
        {
            target = hit.transform;
            // Chatter plays only when this cop's own AudioSource is silent.
            if (!sound.isPlaying && MusicBox.Chatter()) masterAudio.SendMessage("Play", "riotcop_chatter");
            CallForHelp();
            if (!inFormation) navigator.RouteTo(target);
        }
        else
        {
            Physics.SphereCast(transform.position, changeUpScale, -Vector3.right, out hit, sightDistance * scale, (int)mask);
            if (!RuntimeServices.EqualityOperator(hit, null) && hit.transform != null && hit.transform.gameObject.layer != 0)
            {
                target = hit.transform;
                if (!sound.isPlaying && MusicBox.Chatter()) masterAudio.SendMessage("Play", "riotcop_chatter");
                CallForHelp();
                if (!inFormation) navigator.RouteTo(target);
            }
            else
            {
                Physics.SphereCast(transform.position, changeUpScale, -Vector3.forward, out hit, sightDistance * scale, (int)mask);
                if (!RuntimeServices.EqualityOperator(hit, null) && hit.transform != null && hit.transform.gameObject.layer != 0)
                {
                    target = hit.transform;
                    if (!sound.isPlaying && MusicBox.Chatter()) masterAudio.SendMessage("Play", "riotcop_chatter");
                    CallForHelp();
                    if (!inFormation) navigator.RouteTo(target);
                }
                else
                {
                    Physics.SphereCast(transform.position, changeUpScale, Vector3.forward, out hit, sightDistance * scale, (int)mask);
                    if (!RuntimeServices.EqualityOperator(hit, null) && hit.transform != null && hit.transform.gameObject.layer != 0)
                    {
                        target = hit.transform;
                        if (!sound.isPlaying && MusicBox.Chatter()) masterAudio.SendMessage("Play", "riotcop_chatter");
                        CallForHelp();
                        if (!inFormation) navigator.RouteTo(target);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Alerts every collider on friendlyMask within 6 units; receivers without EnemySighted are
    /// ignored.
    /// </summary>
    public virtual void CallForHelp()
    {
        if (target == null) return;
        Collider[] friends = null;
        friends = Physics.OverlapSphere(transform.position, 6f, (int)friendlyMask);
        foreach (Collider friend in friends) friend.gameObject.SendMessage("EnemySighted", target, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void BopEmAll()
    {
        Collider[] hits = null;
        Rigidbody body = null;
        bool blocked;
        blocked = default(bool);
        // The overlap sphere has radius 0.85 and sits 0.75 units ahead in the facing direction;
        // the sign of localScale.x flips it. Triggers are included, so shield colliders count.
        hits = Physics.OverlapSphere(transform.position + transform.localScale.x * transform.right * 0.75f, 0.85f, (int)mask, QueryTriggerInteraction.Collide);
        if (hits.Length == 0) return;
        // First pass: any RiotShield or SubBox in reach blocks the swing, though a SubBox's parent
        // still takes the damage.
        foreach (Collider col in hits)
        {
            if (col.gameObject.name == "RiotShield")
            {
                sound.PlayOneShot(shieldHitSound);
                blocked = true;
            }
            if (col.gameObject.name == "SubBox")
            {
                ((Damageable)col.transform.parent.GetComponent(typeof(Damageable))).Damage(meleeDamage);
                sound.PlayOneShot(shieldHitSound);
                blocked = true;
            }
        }

        // Second pass runs only when nothing blocked: it damages the first collider that has both
        // a Rigidbody and a Damageable, then breaks, so each swing harms one victim.
        if (!blocked)
            foreach (Collider col in hits)
            {
                body = (Rigidbody)col.gameObject.GetComponent(typeof(Rigidbody));
                if ((bool)body)
                {
                    var damageable = (Damageable)col.gameObject.GetComponent(typeof(Damageable));
                    if (damageable != null)
                    {
                        damageable.Damage(meleeDamage);
                        masterAudio.SendMessage("Play", "baton_hit_1s");
                        PoolMaster.Spawn("Explosions", "Melee Hit", Vector3.Lerp(transform.position, col.transform.position, 0.8f), Quaternion.identity);
                        // The push equals 5 times the normalized vector (victim minus cop plus 3
                        // up). For a victim 1 unit to the right it is about (1.6, 4.7, 0), away
                        // from the cop and upward.
                        body.AddForce((transform.position - col.transform.position + Vector3.up * -3f).normalized * -5f, ForceMode.VelocityChange);
                        break;
                    }
                }
            }
    }

    /// <summary>
    /// Returns true only when a grounded cop with a target touches a collider on a mask layer. The
    /// forward sweep is checked first; the backward sweep runs only when the forward sweep hits
    /// nothing.
    /// </summary>
    public virtual bool ChaseTarget()
    {
        bool result;
        if (!target || !grounded) result = false;
        else
        {
            RaycastHit sweepHit;
            sweepHit = default(RaycastHit);
            if (_rigidbody.SweepTest(transform.right * transform.localScale.x, out sweepHit, 0.5f))
                if (RuntimeServices.EqualityOperator(sweepHit, null) || sweepHit.collider == null) result = false;
                else
                {
                    result = sweepHit.collider.gameObject.layer != 0;
                    if (result)
                    {
                        // Layer test, for example layer 8 gives 1 << 8 = 256, which must share a
                        // bit with mask.
                        result = (1 << sweepHit.collider.gameObject.layer & mask.value) > 0;
                    }
                }
            else if (_rigidbody.SweepTest(transform.right * -transform.localScale.x, out sweepHit, 0.5f))
                if (sweepHit.collider.gameObject.layer != 0 && (1 << sweepHit.collider.gameObject.layer & mask.value) > 0)
                {
                    // An enemy behind makes the cop turn to face it before attacking.
                    var flipped = transform.localScale.x * -1f;
                    var scale = transform.localScale;
                    scale.x = flipped;
                    transform.localScale = scale;
                    result = true;
                }
                else result = false;
            else result = false;
        }

        return result;
    }

    /// <summary>
    /// Drops the shield as a decoration and sets panicking, which changes how AttackHit, Disband
    /// and FixedUpdate behave.
    /// </summary>
    public virtual void Panic()
    {
        GameObject shield = null;
        shield = PoolMaster.SpawnReference("Decoration", "ShieldDrop", transform.position + Vector3.up * 0.2f, Quaternion.identity);
        // The random unit vector plus 1.5 up gives an upward speed between 0.5 and 2.5, so the
        // shield always pops upward.
        if (shield != null) ((Rigidbody)shield.GetComponent(typeof(Rigidbody))).AddForce(UnityEngine.Random.onUnitSphere + Vector3.up * 1.5f, ForceMode.VelocityChange);
        anim.Play(panicAnim);
        panicking = true;
    }

    public virtual void TypeHit(string type)
    {
        mostRecentHit = type;
    }

    public virtual IEnumerator AttackHit(float damage)
    {
        // Hits are ignored while dead or during the invincibility window.
        if (dead || invincible) yield break;
        invincible = true;
        navigator.invincible = true;
        // In formation, a cop within 3 units of its slot takes a quarter of the damage, and one
        // farther away takes 1.5 times as much; a 20-damage hit costs 5 or 30 health.
        if (inFormation)
        {
            SendMessageUpwards("FirstBlood", SendMessageOptions.DontRequireReceiver);
            if (!(Vector3.Distance(transform.position, slot.position) <= 3)) health = health - 1.5f * damage;
            else health = health - 0.25f * damage;
        }
        else health = health - damage;
        // The stun lasts 0.4 seconds, and the negative timer forces a rescan right after it.
        stunTimer = 0.4f;
        _timer = -1f;
        // Blood particles equal the damage, capped at 10.
        bloodPs.Emit((int)Mathf.Min(damage, 10f));
        RaycastHit groundHit = default(RaycastHit);
        Physics.Raycast(transform.position, Vector3.up * -1, out groundHit, 10f, (int)groundMask);
        if (!burning && !RuntimeServices.EqualityOperator(groundHit, null)) DecalDrawer.instance.Add("blood", groundHit.point + new Vector3(0f, 0.01f, 0f), groundHit.normal);
        // If MasterAudio was missing, it is found now, but this hit makes no sound.
        if (masterAudio == null) masterAudio = GameObject.Find("MasterAudio");
        else masterAudio.SendMessage("Play", "riotcop_hurt");
        // Only health below zero kills; exactly 0 survives.
        if (!(health >= 0f))
        {
            SendMessageUpwards("DisbandUp", SendMessageOptions.DontRequireReceiver);
            Destroy((BarsProgress)GetComponent(typeof(BarsProgress)));
            dead = true;
            ((Damageable)GetComponent(typeof(Damageable))).Die();
            navigator.MarkDead(dead);
            // Each kill raises GameManager.currentLevel by 0.1.
            GameManager.currentLevel += 0.1f;
            // A burning death plays the burning clip, and Done then strips the children and leaves
            // ash.
            if (burning)
            {
                anim.Play(burningAnim);
                anim.AnimationCompleted = (animator, clip) => Done();
            }
            else
            {
                GameObject shield = null;
                // A wrench death freezes horizontal motion and gibs 20% of the time; a bomb death
                // lifts the sprite 0.07 and gibs 60% of the time; an unknown type falls back to
                // the melee clip.
                if (mostRecentHit == "brick") anim.Play(deathAnimBrick);
                else if (mostRecentHit == "melee") anim.Play(deathAnimMelee);
                else if (mostRecentHit == "uppercut") anim.Play(deathAnimUppercut);
                else if (mostRecentHit == "wrench")
                {
                    _rigidbody.velocity = Vector3.zero;
                    _rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
                    if (!(UnityEngine.Random.value >= 0.2f)) anim.Play(deathAnimBomb);
                    else anim.Play(deathAnimUppercut);
                }
                else if (mostRecentHit == "bomb")
                {
                    anim.gameObject.transform.position = anim.gameObject.transform.position + Vector3.up * 0.07f;
                    if (!(UnityEngine.Random.value >= 0.6f)) anim.Play(deathAnimBomb);
                    else anim.Play(deathAnimUppercut);
                }
                else anim.Play(deathAnimMelee);
                // A panicking cop already dropped its shield in Panic.
                if (!panicking)
                {
                    shield = PoolMaster.SpawnReference("Decoration", "ShieldDrop", transform.position + Vector3.up * 0.2f, Quaternion.identity);
                    if (shield != null) ((Rigidbody)shield.GetComponent(typeof(Rigidbody))).AddForce(UnityEngine.Random.onUnitSphere + Vector3.up * 1.5f, ForceMode.VelocityChange);
                }
                // When the death clip completes, the corpse waits until it is grounded and then
                // settles.
                anim.AnimationCompleted = (animator, clip) => LeaveCorpseOnLand();
            }
            flashing = false;
            // Restores the tint in case a flash was under way.
            anim.Sprite.color = Color.white;
            yield break;
        }
        // A survivor plays the hurt clip, and its completion calls EndInvincibility.
        if (!panicking) anim.Play(hurtAnim);
        else
        {
            // The looping panic clip never completes, so invincibility is lifted here instead.
            invincible = false;
            navigator.invincible = false;
        }
        anim.AnimationCompleted = (animator, clip) => EndInvincibility();
        LookForPlayer();
        // Only one flash runs at a time: the red tint lasts 0.25 seconds, then 0.1 more seconds
        // pass before another flash can start.
        if (flashing) yield break;
        flashing = true;
        anim.Sprite.color = new Color(1f, 0.6f, 0.6f, 1f);
        yield return new WaitForSeconds(0.25f);
        anim.Sprite.color = Color.white;
        yield return new WaitForSeconds(0.1f);
        flashing = false;
    }

    /// <summary>
    /// burning is set before AttackHit starts, so a lethal 20-damage hit picks the burning clip and
    /// skips the blood decal. A fire parented to this cop gives a random horizontal push at the
    /// end; any other fire pushes the cop away at speed 1.
    /// </summary>
    public virtual IEnumerator Burning(Transform fire)
    {
        if (dead) yield break;
        if (fire.parent == transform)
        {
            burning = true;
            StartCoroutine(AttackHit(20f));
            yield return new WaitForSeconds(3f);
            burning = false;
            Vector3 randDir = new Vector3(UnityEngine.Random.Range(-1f, 1f), 0f, UnityEngine.Random.Range(-1f, 1f));
            if (_rigidbody != null) _rigidbody.AddForce(Vector3.Normalize(randDir), ForceMode.VelocityChange);
            yield break;
        }
        burning = true;
        StartCoroutine(AttackHit(20f));
        Vector3 away = transform.position - fire.position;
        away.y = 0;
        away = Vector3.Normalize(away);
        _rigidbody.AddForce(away, ForceMode.VelocityChange);
        yield return new WaitForSeconds(3f);
        burning = false;
    }

    /// <summary>
    /// Sets the flag that lets FixedUpdate switch a corpse to the dead clip.
    /// </summary>
    public virtual void SetDeathFlag()
    {
        deathAnimationFinished = true;
    }

    /// <summary>
    /// Unlike EnemySighted, this replaces any target the cop already has.
    /// </summary>
    public virtual void SetTarget(Transform _t)
    {
        target = _t;
        if (!inFormation) navigator.RouteTo(target);
    }

    /// <summary>
    /// Runs after the burning clip: it leaves ash, then detaches and deactivates every child except
    /// the sprite and the blood particles. The children are copied first because reparenting
    /// changes the child list during the loop.
    /// </summary>
    public virtual void Done()
    {
        BroadcastMessage("Reset", SendMessageOptions.DontRequireReceiver);
        DecalDrawer.instance.Add("ash", transform.position, Vector3.forward);
        Transform child;
        var childList = new Transform[transform.childCount];
        for (int i = 0; i < childList.Length; i++) childList[i] = transform.GetChild(i);
        var children = childList.GetEnumerator();
        System.Object current;
        for (; children.MoveNext();)
        {
            current = children.Current;
            if (!(current is Transform)) current = RuntimeServices.Coerce(current, typeof(Transform));
            child = (Transform)current;
            if (child == anim.transform || child == bloodPs.transform)
            {
            }
            else
            {
                child.parent = null;
                UnityRuntimeServices.Update(children, child);
                child.gameObject.SetActive(false);
                UnityRuntimeServices.Update(children, child);
            }
        }

        LeaveCorpseOnLand();
    }

    /// <summary>
    /// True only when the target's layer is in mask.
    /// </summary>
    public virtual bool targetIsEnemy()
    {
        var result = (target != null);
        if (result)
        {
            result = ((1 << target.gameObject.layer & mask.value) != 0);
        }

        return result;
    }

    /// <summary>
    /// hasTeargas is cleared before spawning, so a failed spawn still uses up the canister. A
    /// target 3 right and 1 below gives a launch velocity of (6, 3, 0), spun by facing.
    /// </summary>
    public virtual void ThrowAtTarget()
    {
        hasTeargas = false;
        GameObject cannister = PoolMaster.SpawnReference("Projectiles", "Cannister", transform.position + Vector3.up, Quaternion.identity);
        if (cannister == null) return;
        var toTarget = target.position - transform.position;
        var body = (Rigidbody)cannister.GetComponent(typeof(Rigidbody));
        body.AddForce(toTarget * 2f + Vector3.up * 5f, ForceMode.VelocityChange);
        body.AddTorque(Vector3.forward * 100f * transform.localScale.x);
        anim.AnimationEventTriggered = null;
    }

    /// <summary>
    /// Same throw aimed at the drone's target; it also asks parents to disband.
    /// </summary>
    public virtual void ThrowAtDroneTarget()
    {
        hasTeargas = false;
        GameObject cannister = PoolMaster.SpawnReference("Projectiles", "Cannister", transform.position + Vector3.up, Quaternion.identity);
        if (cannister == null) return;
        var toTarget = drone.target.position - transform.position;
        var body = (Rigidbody)cannister.GetComponent(typeof(Rigidbody));
        body.AddForce(toTarget * 2f + Vector3.up * 5f, ForceMode.VelocityChange);
        body.AddTorque(Vector3.forward * 100f * transform.localScale.x);
        anim.AnimationEventTriggered = null;
        SendMessageUpwards("DisbandUp", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Lets FixedUpdate leave the throw branch on its next step.
    /// </summary>
    public virtual void FinishThrow()
    {
        _isThrowing = false;
        anim.AnimationCompleted = null;
    }

    /// <summary>
    /// Clears both invincibility flags, removes the callback and returns to idle.
    /// </summary>
    public virtual void EndInvincibility()
    {
        invincible = false;
        anim.AnimationCompleted = null;
        navigator.invincible = false;
        anim.Play(idleAnim);
    }

    public virtual void LeaveCorpseOnLand()
    {
        // Polls every two fixed steps until the corpse lands.
        if (!grounded) Invoke("LeaveCorpseOnLand", Time.fixedDeltaTime * 2);
        else StartCoroutine(_Done());
    }

    /// <summary>
    /// After one physics step the corpse turns kinematic and moves to layer 21. In endless mode the
    /// manager is looked up again, so setting _endless after Start still works.
    /// </summary>
    public virtual IEnumerator _Done()
    {
        yield return new WaitForFixedUpdate();
        if (_rigidbody != null) _rigidbody.isKinematic = true;
        gameObject.layer = 21;
        if (_endless)
        {
            endlessManager = GameObject.Find("Endless Mode Manager");
            endlessManager.SendMessage("RemoveFromList", SendMessageOptions.DontRequireReceiver);
            Destroy(gameObject, 7f);
        }
    }

    /// <summary>
    /// Routes to the FollowLeader object, turns on endless mode and adds to the sight distance, so
    /// repeated calls stack.
    /// </summary>
    public virtual void EndlessUpdate(float _newSightDistance)
    {
        ((EnemyNavigator)GetComponent(typeof(EnemyNavigator))).RouteTo(((FollowLeader)UnityEngine.Object.FindObjectOfType(typeof(FollowLeader))).transform);
        _endless = true;
        sightDistance += _newSightDistance;
    }
}
