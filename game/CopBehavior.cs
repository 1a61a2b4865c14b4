/*
 * Drives a melee enemy that scans for targets, alerts nearby allies, chases and swings, throws a
 * canister while it has one, and on death leaves a corpse or ash decal before deactivating.
 * FixedUpdate is the main loop: it counts down the look, stun, chatter and close timers, calls
 * LookForPlayer on the look interval, and picks between throwing, attacking and idling from
 * ChaseTarget's contact test. Sprite animation callbacks link the steps, with
 * AnimationEventTriggered and AnimationCompleted reassigned per state to ThrowAtTarget, BopEmAll,
 * FinishThrow, EndInvincibility, Done or LeaveCorpseOnLand. Damage arrives through AttackHit,
 * which Burning also starts, and OnEnable restores the per-life state so a deactivated instance
 * can be enabled again.
 */
#pragma warning disable 109
using System;
using System.Collections;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Boo.Lang;
using Boo.Lang.Runtime;
using Rewired;
using Rewired.UI.ControlMapper;
using UnityEngine;
using UnityScript.Lang;
using Array = System.Array;
using Object = System.Object;
[Serializable]
public class CopBehavior:MonoBehaviour
{
    /// <summary>
    /// Seconds between target scans. FixedUpdate reloads _timer from this each time the timer drops
    /// below zero.
    /// </summary>
    public float lookInterval = 0.75f;

    /// <summary>
    /// Counts down in FixedUpdate, and LookForPlayer runs when it goes negative. AttackHit sets it
    /// to -1 so the next unstunned step scans at once.
    /// </summary>
    private float _timer = 0.75f;

    public Transform target;

    /// <summary>
    /// Layers that count as enemies. It filters sight casts, melee overlaps, contact sweeps and
    /// targetIsEnemy.
    /// </summary>
    public LayerMask mask;

    public float sightDistance = 5f;

    public tk2dSpriteAnimator anim;

    public tk2dSpriteAnimator shadow;

    public bool dead;

    public LayerMask groundMask;

    public bool grounded = true;

    public LayerMask friendlyMask;

    public AudioSource sound;

    public float health = 25;

    public bool flashing;

    public bool burning;

    /// <summary>
    /// Keeps the attack branch active for 0.5 s after ChaseTarget last reported contact. It is
    /// decremented every unstunned step.
    /// </summary>
    public float closeTimer;

    public EnemyNavigator navigator;

    /// <summary>
    /// While positive, FixedUpdate returns after the chatter check, so the cop neither scans nor
    /// moves its animation. AttackHit sets it to 0.4 s.
    /// </summary>
    public float stunTimer;

    /// <summary>
    /// Set by SetDeathFlag. The dead branch of FixedUpdate waits for it before showing the
    /// lying-dead clip.
    /// </summary>
    public bool deathAnimationFinished;

    public ParticleSystem bloodPs;

    /// <summary>
    /// Enables the throw branch. ThrowAtTarget clears it on the release frame.
    /// </summary>
    public bool hasTeargas;

    public AudioClip[] chatterSounds;

    /// <summary>
    /// Seconds until the next idle chatter attempt. It is counted only while the cop has no target.
    /// </summary>
    public float chatterTimeout;

    public AudioClip swingSound;

    public AudioClip hitSound;

    public AudioClip[] hurtSounds;

    /// <summary>
    /// Blocks further AttackHit damage and makes FixedUpdate skip everything. EndInvincibility
    /// clears it at the end of the hurt clip.
    /// </summary>
    private bool invincible;

    /// <summary>
    /// Keeps the throw branch active after hasTeargas is cleared mid-clip, until FinishThrow runs
    /// on clip completion.
    /// </summary>
    private bool _isThrowing;

    private Rigidbody _rigidbody;

    /// <summary>
    /// Becomes true after the first OnEnable, so the Reset broadcast only happens when an instance
    /// is enabled again.
    /// </summary>
    private bool hasAwoken;

    /// <summary>
    /// Each life gets its own idle frame rate. Random.Range with ints excludes the upper bound, so
    /// this is 16 to 29.
    /// </summary>
    private int idleFps;

    private tk2dSpriteAnimationClip idleAnim;

    private tk2dSpriteAnimationClip throwAnim;

    private tk2dSpriteAnimationClip deadAnim;

    private tk2dSpriteAnimationClip attackAnim;

    private tk2dSpriteAnimationClip burningAnim;

    private tk2dSpriteAnimationClip deathAnim;

    private tk2dSpriteAnimationClip runAnim;

    private tk2dSpriteAnimationClip hurtAnim;

    /// <summary>
    /// Caches the clips by name once. Start runs after the first OnEnable, so OnEnable must not use
    /// these fields.
    /// </summary>
    public virtual void Start()
    {
        _rigidbody = (Rigidbody) GetComponent(typeof(Rigidbody));
        // The first chatter waits a random 0.5 to 90 s. Later ones wait 1 to 90 s.
        chatterTimeout = UnityEngine.Random.Range(0.5f, 90f);
        idleAnim = anim.GetClipByName("riotcop_idle");
        throwAnim = anim.GetClipByName("riotcop_throw");
        deadAnim = anim.GetClipByName("riotcop_dead");
        attackAnim = anim.GetClipByName("riotcop_attack");
        burningAnim = anim.GetClipByName("riotcop_burning");
        deathAnim = anim.GetClipByName("riotcop_death");
        runAnim = anim.GetClipByName("riotcop_run");
        hurtAnim = anim.GetClipByName("riotcop_hurt");
    }

    /// <summary>
    /// Restores the per-life state on every enable: physics back to dynamic, 25 health, and the
    /// dead, flash and invincible flags cleared.
    /// </summary>
    public virtual void OnEnable()
    {
        _rigidbody = (Rigidbody) GetComponent(typeof(Rigidbody));
        _rigidbody.isKinematic = false;
        _rigidbody.drag = 0;
        idleFps = UnityEngine.Random.Range(16, 30);
        health = 25;
        dead = false;
        flashing = false;
        invincible = false;
        deathAnimationFinished = false;
        shadow.Play("Shadow Character");
        // Children are told to reset only on a re-enable. The first enable comes before anything
        // has run.
        if (hasAwoken)
            BroadcastMessage("Reset", SendMessageOptions.DontRequireReceiver);
        Transform t;
        // Detaches every child except the sprite, the shadow and the blood emitter, so objects
        // attached during the last life do not ride along with this one.
        var childList = new Transform[transform.childCount];
        for (int i = 0; i < childList.Length; i++) childList[i] = transform.GetChild(i);
        IEnumerator enumerator = childList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            t = (Transform) RuntimeServices.Coerce(
                enumerator.Current, typeof(Transform));
            if ((t == anim.transform)
                || (t == shadow.transform)
                || (t == bloodPs.transform)) continue;
            t.parent = ((Transform) null);
            // The walk goes over a copy of the child list, so a reparent skips no child.
            UnityRuntimeServices.Update(enumerator, t);
        }
        
        // AttackHit destroys this component on death, so a re-enabled cop gets a new one here.
        BarsProgress b = (BarsProgress) GetComponent(typeof(BarsProgress));
        if (b == null)
            gameObject.AddComponent(typeof(BarsProgress));
        hasAwoken = true;
    }

    /// <summary>
    /// Handler for CallForHelp's SendMessage. It only adopts the reported target when the cop has
    /// none, so an existing target is kept.
    /// </summary>
    public virtual void EnemySighted(Transform t)
    {
        if (target == null)
        {
            target = t;
			navigator.RouteTo(target);
        }
    }

    public virtual void Update()
    {
        // The cop counts as grounded when ground lies within 0.51 units straight below its pivot.
        grounded = Physics.Raycast(
            transform.position, Vector3.up * -1, 0.51f, groundMask);
    }

    /// <summary>
    /// Physics-rate state machine. Each step takes exactly one of the branches: frozen, dead,
    /// stunned, throwing, attacking, or moving/idle.
    /// </summary>
    public virtual void FixedUpdate()
    {
        // While invincible (the hurt window) the cop does nothing at all, including timers.
        if (invincible)
            return;
        // Cops more than 30 units from the camera horizontally are paused, timers included.
        if (Mathf.Abs(transform.position.x - Camera.main.transform.position.x)
            > 30)
            return;
        // While the game waits, velocity is zeroed each step and no timer advances.
        if (GameManager.wait)
        {
            _rigidbody.velocity = Vector3.zero;
        }
        else if (dead)
        {
            // The lying-dead clip is shown only once the cop is on the ground, the death clip has
            // flagged completion, and the squared speed is below 0.6 (speed under about 0.77).
            if ((grounded && deathAnimationFinished)
                && (_rigidbody.velocity.sqrMagnitude < 0.6f))
                anim.Play(deadAnim);
        }
        else
        {
            _timer -= Time.fixedDeltaTime;
            stunTimer -= Time.fixedDeltaTime;
            chatterTimeout -= Time.fixedDeltaTime;
            // Chatter is attempted only while the cop has no target. The timer reloads even when
            // nothing plays, which happens when the cop is 20 or more units from the camera or
            // when MusicBox.Chatter() returns false.
            if ((chatterTimeout < 0)
                && (target == null))
            {
                chatterTimeout = UnityEngine.Random.Range(1f, 90f);
                if ((target == null)
                    && (Mathf.Abs(transform.position.x
                                  - Camera.main.transform.position.x) < 20)
                    && (MusicBox.Chatter()))
                    sound.PlayOneShot(chatterSounds[
                        UnityEngine.Random.Range(
                            0, Extensions.get_length((Array) chatterSounds))]);
            }

            // A stun stops scanning, throwing and attacking for that step. The stun and chatter
            // timers have already ticked.
            if (stunTimer > 0)
                return;
            if (_timer < 0)
            {
                _timer = lookInterval;
                LookForPlayer();
            }

            if (target != null)
            {
                // A throw starts only when the target is on an enemy layer and farther than 3
                // units. At 3 units or less the cop falls through to melee.
                if (hasTeargas || _isThrowing)
                {
                    if (targetIsEnemy())
                    {
                        if ((target.position - transform.position).magnitude
                            > 3f)
                        {
                            _isThrowing = true;
                            anim.Play(throwAnim);
                            // The clip's event frame releases the canister, and completion ends
                            // the throw. Returning here skips the melee and idle logic while the
                            // clip plays.
                            anim.AnimationEventTriggered
                                = (sprite, clip, frameNum) => ThrowAtTarget();
                            anim.AnimationCompleted
                                = (sprite, clip) => FinishThrow();
                            return;
                        }
                    }
                }
            }

            // True when an enemy is in contact in front of the cop, or behind it (the cop is then
            // turned around).
            bool foundTarget = ChaseTarget();
            // Move or idle only when there is no contact and the close timer has expired.
            // Otherwise the cop keeps swinging.
            if ((!foundTarget) && !(closeTimer > 0))
            {
                anim.AnimationEventTriggered = null;
                if (_rigidbody.velocity.magnitude > 0.3f)
                {
                    // Faces the sprite along horizontal travel. The x scale becomes exactly +1 or
                    // -1, which BopEmAll and ChaseTarget then use as the facing sign.
                    float num = Mathf.Sign(_rigidbody.velocity.x);
                    Vector3 vector = transform.localScale;
                    vector.x = num;
                    transform.localScale = vector;
                    anim.Play(runAnim);
                }
                else
                    anim.Play(idleAnim, 0,idleFps);
            }
            else
            {
                // Fresh contact refreshes the 0.5 s grace, so swings continue briefly after the
                // target steps out of reach.
                if (foundTarget)
                    closeTimer = 0.5f;
                // A velocity change equal to minus the current velocity stops the cop dead while
                // it swings.
                _rigidbody.AddForce(- _rigidbody.velocity,
                    ForceMode.VelocityChange);
                // The swing sound plays only when a new attack clip starts, not on every step the
                // clip keeps running.
                if (!anim.IsPlaying(attackAnim))
                    sound.PlayOneShot(swingSound);
                anim.Play(attackAnim);
                anim.AnimationEventTriggered
                    = (sprite, clip, frameNum) => BopEmAll();
            }

            // Ticks every unstunned, non-throwing step, so the grace set above is left at about
            // 0.48 s after this step.
            closeTimer -= Time.fixedDeltaTime;
        }
    }

    public virtual void LookForPlayer()
    {
        LookForPlayer(1f);
    }

    /// <summary>
    /// Sphere-casts with radius 3 toward +x, then -x, then -z, then +z, over sightDistance times
    /// scale. The first hit on a non-default layer becomes the target. The cop then chatters if its
    /// audio is idle, alerts allies, and routes the navigator to the target.
    /// </summary>
    public virtual void LookForPlayer(float scale)
    {
        RaycastHit raycastHit = new RaycastHit();
        Physics.SphereCast(
            transform.position, 3, Vector3.right, out raycastHit,
            sightDistance * scale, mask.value);
        // Layer 0 hits are ignored even when mask includes that layer.
        if ((raycastHit.transform != null)
            && (raycastHit.transform.gameObject.layer != 0))
        {
            target = raycastHit.transform;
            // Chatter here never cuts off a sound that is already playing.
            if (!sound.isPlaying && (MusicBox.Chatter()))
                sound.PlayOneShot(chatterSounds[
                    UnityEngine.Random.Range(
                        0, Extensions.get_length((Array) chatterSounds))]);
            CallForHelp();
            navigator.RouteTo(target);
        }
        else
        {
            Physics.SphereCast(transform.position, 3, - Vector3.right, out raycastHit, sightDistance * scale, mask.value);
            if ((raycastHit.transform != null)
                && (raycastHit.transform.gameObject.layer != 0))
            {
                target = raycastHit.transform;
                if (!sound.isPlaying && (MusicBox.Chatter()))
                    sound.PlayOneShot(chatterSounds[
                        UnityEngine.Random.Range(
                            0, Extensions.get_length((Array) chatterSounds))]);
                CallForHelp();
				navigator.RouteTo(target);
            }
            else
            {
                Physics.SphereCast(
                    transform.position, 3, - Vector3.forward,
                    out raycastHit, sightDistance * scale, mask.value);
                if ((raycastHit.transform != null)
                    && (raycastHit.transform.gameObject.
                        layer != 0))
                {
                    target = raycastHit.transform;
                    if (!sound.isPlaying && (MusicBox.Chatter()))
                        sound.PlayOneShot(chatterSounds[
                            UnityEngine.Random.Range(
                                0, Extensions.get_length((Array) chatterSounds))]);
                    CallForHelp();
					navigator.RouteTo(target);
                }
                else
                {
                    Physics.SphereCast(
                        transform.position, 3, Vector3.forward, out raycastHit,
                        sightDistance * scale, mask.value);
                    if ((raycastHit.transform != null)
                        && (raycastHit.transform.gameObject.
                            layer != 0))
                    {
                        target = raycastHit.transform;
                        if (!sound.isPlaying && (MusicBox.Chatter()))
                            sound.PlayOneShot(chatterSounds[
                                UnityEngine.Random.Range(
                                    0,Extensions.get_length((Array) chatterSounds))]);
                        CallForHelp();
                        navigator.RouteTo(target);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sends EnemySighted with the current target to every collider on friendlyMask within 6 units.
    /// A collider with no handler is skipped silently. If the cop's own collider matches, its
    /// handler ignores the message because target is already set.
    /// </summary>
    public virtual void CallForHelp()
    {
        if (target == null) return;
        Collider[] colliders = null;
        colliders = Physics.OverlapSphere(
            transform.position, 6, friendlyMask.value);
        int num = 0;
        Collider[] array = colliders;
        int length = array.Length;
        for (; num < length; num++)
            array[num].gameObject.SendMessage(
                "EnemySighted", target, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Melee hit from the attack clip's event frame. It overlaps a 0.85-radius sphere placed 0.75
    /// units out along right times the x scale, so the sphere sits on the facing side. It damages
    /// the first collider that has both a Rigidbody and a Damageable, then stops.
    /// </summary>
    public virtual void BopEmAll()
    {
        Collider[] colliders = null;
        Rigidbody rigidbody = null;
        colliders = Physics.OverlapSphere(
            transform.position
            + transform.localScale.x * transform.right * 0.75f, 0.85f,
            mask.value);
        // An empty swing plays no hit sound.
        if (Extensions.get_length((Array) colliders) == 0)
            return;
        sound.PlayOneShot(hitSound);
        Damageable damageable;
        int num = 0;
        Collider[] array = colliders;
        int length = array.Length;
        for (; num < length; num++)
        {
            rigidbody
                = (Rigidbody)array[num]
                    .gameObject.GetComponent(typeof(Rigidbody));
            if (rigidbody)
            {
                damageable = (Damageable) array[num]
                    .gameObject.GetComponent(typeof(Damageable));
                if (damageable != null)
                {
                    // Each hit deals 11 damage. Against this class's 25 health: 25 → 14 → 3 → -8,
                    // so death comes on the third hit.
                    damageable.Damage(1.1f * 10);
                    PoolMaster.Spawn("Explosions", "Melee Hit",
                        Vector3.Lerp(transform.position, array[num].transform.position, 0.8f),
                        Quaternion.identity);
                    // (self - other + 3 down) × -5, normalized first, gives a velocity change of 5
                    // away from the cop and tilted upward.
                    rigidbody.AddForce(
                        (transform.position - array[num].transform.position
                         + Vector3.up * -3).normalized * -5f,
                        ForceMode.VelocityChange);
                    // Only one victim per swing, even when several colliders overlap.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Sweeps the rigidbody 0.5 units forward, then backward, and reports whether an enemy-layer
    /// collider lies there. It needs a target and ground under the cop. A forward hit on layer 0
    /// falls through to false without checking behind.
    /// </summary>
    public virtual bool ChaseTarget()
    {
        if (target && grounded)
        {
            RaycastHit raycastHit = new RaycastHit();
            if (_rigidbody.SweepTest(
                transform.right * transform.localScale.x,
                out raycastHit, 0.5f))
            {
                if (raycastHit.collider == null)
                {
                    return false;
                }
                else
                {
                    if (raycastHit.collider.gameObject.layer != 0)
                    {
                        // The mask test uses the layer's bit. For example, layer 9 gives 1 << 9 =
                        // 512, which must be set in mask.value.
                        return (((1 << raycastHit.collider.gameObject.layer)
                                 & mask.value) > 0);
                    }
                }
            }
            else
            {
                // The back sweep runs only when nothing is in front. A hit there flips the x scale
                // so the next swing faces the contact.
                if (_rigidbody.SweepTest(
                    transform.right * -transform.localScale.x,
                    out raycastHit, 0.5f))
                {
                    if ((raycastHit.collider.gameObject.layer != 0)
                        && (((1 << raycastHit.collider.gameObject.layer)
                             & mask.value) > 0))
                    {
                        float num = transform.localScale.x * -1;
                        Vector3 vector2 = transform.localScale;
                        vector2.x = num;
                        transform.localScale = vector2;
                        return true;
                    }
                    else return false;
                }
                else return false;
            }
        }
        else return false;
        return false;
    }

    /// <summary>
    /// Applies damage once. The loop body always ends in a break or yield break, so it never
    /// repeats. Hits landing while dead or invincible are dropped. Otherwise the cop is stunned and
    /// bled, and it either dies or plays the hurt clip with a red flash.
    /// </summary>
    public virtual IEnumerator AttackHit(float damage)
    {
        while (true)
        {
            if (dead || invincible)
                break;
            invincible = true;
            navigator.invincible = true;
            health -= damage;
            // Stuns for 0.4 s and forces an immediate rescan when the stun ends.
            stunTimer = 0.4f;
            _timer = -1;
            // Particle count follows damage, capped at 10: 11 melee damage emits 10 and a burn of
            // 3 emits 3.
            bloodPs.Emit(
                (int) Mathf.Min(damage, 10));
            RaycastHit gInfo =
                new RaycastHit();
            Physics.Raycast(
                transform.position,
                Vector3.up * -1,
                out gInfo, 10, groundMask);
            // Burn damage leaves no blood decal. Burning sets the flag before starting this
            // coroutine, and StartCoroutine runs it to the first yield at once, so the flag is
            // seen here.
            if (!burning)
                DecalDrawer.instance.Add(
                    "blood", gInfo.point, gInfo.normal);
            sound.PlayOneShot(hurtSounds[
                UnityEngine.Random.Range(
                    0, Extensions.get_length((Array) hurtSounds))]);
            // Death needs health strictly below zero. Exactly 0 leaves the cop alive.
            if (health < 0)
            {
                Destroy(
                    (BarsProgress)GetComponent(typeof(BarsProgress)));
                dead = true;
                navigator.MarkDead(dead);
                // Each death raises the shared level value by 0.1.
                GameManager.currentLevel = GameManager.currentLevel + 0.1f;
                // A burning death freezes physics and hands off to Done (ash) when the clip ends.
                // Otherwise a shield prop is tossed and LeaveCorpseOnLand runs after the death
                // clip.
                if (burning)
                {
                    _rigidbody.isKinematic = true;
                    anim.Play(burningAnim);
                    shadow.Play("Flicker Shadow");
                    anim.AnimationCompleted = delegate { Done(); };
                }
                else
                {
                    GameObject shieldDrop = null;
                    anim.Play(deathAnim);
                    shieldDrop = PoolMaster.SpawnReference(
                        "Decoration", "ShieldDrop",
                        transform.position + Vector3.up * 0.2f,
                        Quaternion.identity);
                    if (shieldDrop != null)
                        shieldDrop
                            .GetComponent<Rigidbody>()
                            .AddForce(
                                UnityEngine.Random.onUnitSphere + Vector3.up * 1.5f,
                                ForceMode.VelocityChange);
                    anim.AnimationCompleted = delegate{ LeaveCorpseOnLand(); };
                }

                flashing = false;
                anim.Sprite.color = Color.white;
            }
            else
            {
                // The hurt clip's end calls EndInvincibility. Until then FixedUpdate is idle
                // because invincible is set.
                anim.Play(hurtAnim);
                anim.AnimationCompleted
                    = (sprite, clip) => EndInvincibility();
                LookForPlayer();
                if (!flashing)
                {
                    flashing = true;
                    anim.Sprite.color =
                        new Color(1, 0.6f, 0.6f, 1);
                    // A 0.25 s red tint followed by a 0.1 s gap. The flashing flag stops
                    // overlapping hits from starting a second flash.
                    yield return new WaitForSeconds(
                        0.25f);
                    anim.Sprite.color =
                        Color.white;
                    yield return new WaitForSeconds(0.1f);
                    flashing = false;
                }
            }
            yield break;
        }
    }

    /// <summary>
    /// Fire attached to this cop deals 3 and shoves it 1 unit/s in a random horizontal direction.
    /// Other fire deals 1 and pushes it 1 unit/s horizontally away from the fire. The burning flag
    /// stays up for 0.2 s either way.
    /// </summary>
    public virtual IEnumerator Burning(Transform fire)
    {
        if(dead) yield break;
        if (fire.parent == transform)
        {
            burning = true;
            StartCoroutine(AttackHit(3));
            yield return new WaitForSeconds(0.2f);
            burning = false;
            Vector3 v
                = new Vector3(UnityEngine.Random.Range(-1f, 1f), 0,
                    UnityEngine.Random.Range(-1f, 1f));
            _rigidbody.AddForce(Vector3.Normalize(v),
                ForceMode.VelocityChange);
            yield break;
        }

        burning = true;
        StartCoroutine(AttackHit(1));
        // Zeroing y before normalizing keeps the push flat, so its size is 1 whatever the height
        // difference.
        Vector3 away = transform.position - fire.position;
        away.y = 0;
        away = Vector3.Normalize(away);
        _rigidbody.AddForce(away, ForceMode.VelocityChange);
        yield return new WaitForSeconds(0.2f);
        burning = false;
    }

    /// <summary>
    /// Set from outside. It gates the dead branch in FixedUpdate.
    /// </summary>
    public virtual void SetDeathFlag()
    {
        deathAnimationFinished = true;
    }

    /// <summary>
    /// Unlike EnemySighted, this replaces any existing target.
    /// </summary>
    public virtual void SetTarget(Transform _t)
    {
        target = _t;
        navigator.RouteTo(target);
    }

    /// <summary>
    /// Ends a burning death: resets the children, leaves an ash decal at the cop, then detaches and
    /// hides every extra child before the cop itself deactivates on the next fixed step.
    /// </summary>
    public virtual void Done()
    {
        BroadcastMessage("Reset",
            SendMessageOptions.DontRequireReceiver);
        DecalDrawer.instance.Add(
            "ash", transform.position, Vector3.forward);
        Transform child;
        var childList = new Transform[transform.childCount];
        for (int i = 0; i < childList.Length; i++) childList[i] = transform.GetChild(i);
        IEnumerator enumerator = childList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            child
                = (Transform)
                    RuntimeServices.Coerce(enumerator.Current,
                        typeof(Transform));
            if ((child == anim.transform)
                || (child == shadow.transform)
                || (child == bloodPs.transform))
                continue;
            child.parent = ((Transform) null);
            UnityRuntimeServices.Update(enumerator, child);
            child.gameObject.SetActive(false);
            UnityRuntimeServices.Update(enumerator,
                child);
        }

        StartCoroutine(_Done());
    }

    /// <summary>
    /// True only for a non-null target on a layer whose bit is set in mask.
    /// </summary>
    public virtual bool targetIsEnemy()
    {
        bool result = target != null;
        if (result)
        {
            result = !(((1 << target.gameObject.layer) & mask.value) == 0);
        }
        return result;
    }

    /// <summary>
    /// Release frame of the throw clip. It uses up the canister and spawns one 1 unit above the
    /// cop.
    /// </summary>
    public virtual void ThrowAtTarget()
    {
        hasTeargas = false;
        GameObject cannister = PoolMaster.SpawnReference("Projectiles", "Cannister", transform.position + Vector3.up, Quaternion.identity);
        if (cannister == null) return;
        Vector3 dir = target.position - transform.position;
        Rigidbody body = (Rigidbody) cannister.GetComponent(typeof(Rigidbody));
        // The launch grows with distance: a target 4 units to the right gives a velocity change of
        // (8, 5, 0).
        body.AddForce(dir * 2f + Vector3.up * 5f,
            ForceMode.VelocityChange);
        // The spin direction follows the facing sign held in the x scale.
        body.AddTorque(Vector3.forward * 100 * transform.localScale.x);
        // Clearing the event keeps later event frames in the same clip from throwing again.
        anim.AnimationEventTriggered = null;
    }

    public virtual void FinishThrow()
    {
        _isThrowing = false;
        anim.AnimationCompleted = null;
    }

    /// <summary>
    /// Runs at the end of the hurt clip. It lifts invincibility for the cop and its navigator and
    /// returns to idle.
    /// </summary>
    public virtual void EndInvincibility()
    {
        invincible = false;
        anim.AnimationCompleted = null;
        navigator.invincible = false;
        anim.Play(idleAnim);
    }

    /// <summary>
    /// Polls every two fixed steps until the body is grounded, then stamps a corpse decal and
    /// deactivates the cop.
    /// </summary>
    public virtual void LeaveCorpseOnLand()
    {
        if(!grounded)
             Invoke("LeaveCorpseOnLand", Time.fixedDeltaTime * 2);
        else
        {
            DecalDrawer.instance.Add("cop_corpse", transform.position, Vector3.forward);
            StartCoroutine(_Done());   
        }
    }

    public virtual IEnumerator _Done()
    {
        // Deactivation waits for the next fixed update before the object is switched off.
        yield return new WaitForFixedUpdate();
        gameObject.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
