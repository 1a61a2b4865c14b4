/*
 * Drives an armored vehicle toward a target, brakes it to a halt, opens its doors to release
 * pooled riot cops, rams and damages whatever lies in its path, and blows it apart when its health
 * falls below zero. FixedUpdate runs the movement states: driving until reachedTarget is set, then
 * braking, then a latched full stop, and after stoppedCounter runs out the door animation's
 * completion callback calls SpitOutBadGuys, which starts the makeBadGuys coroutine. Update handles
 * ramming while the vehicle still moves. Damage comes in through AttackHit, which on death frees
 * and launches both wheels, spawns explosions and, in endless mode, drops a pickup and destroys
 * the vehicle.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class APC : MonoBehaviour
{
    public tk2dSpriteAnimator frontWheel;

    public tk2dSpriteAnimator rearWheel;

    /// <summary>
    /// Switches FixedUpdate from accelerating to braking; set by the distance check there, by
    /// ReachTarget, or by any other code.
    /// </summary>
    public bool reachedTarget;

    public Transform target;

    public AudioClip driveSound;

    public AudioClip brakingSound;

    public AudioClip doorSound;

    public AudioClip explodeSound;

    /// <summary>
    /// Once true, FixedUpdate will not open the doors again, and OnEnable skips adding a
    /// BarsProgress.
    /// </summary>
    public bool stopped;

    public tk2dSpriteAnimator body;

    public GameObject[] badGuys;

    /// <summary>
    /// AttackHit kills the vehicle only when health goes strictly below zero, so a value of exactly
    /// 0 still survives.
    /// </summary>
    public float health = 2000f;

    public bool dead;

    public bool flashing;

    public AudioSource _audio;

    /// <summary>
    /// Seconds counted down in FixedUpdate after the full stop, before the doors open.
    /// </summary>
    public float stoppedCounter = 1.5f;

    public float _speedMultiplier;

    /// <summary>
    /// When nonzero, Start schedules ReachTarget after this many seconds, which forces braking
    /// wherever the vehicle is.
    /// </summary>
    public float _TimeToStop;

    public bool _endless;

    public GameObject _ammoPickup;

    public Sprite _wreckedSprite;

    public SpriteRenderer _spriteRender;

    public GameObject _regularAmmoPickup;

    public GameObject _frontWheelObject;

    public GameObject _rearWheelObject;

    public GameObject _endlessManager;

    /// <summary>
    /// Suppresses both the door opening and the spawning of cops.
    /// </summary>
    public bool _noEnemies;

    /// <summary>
    /// When set, death swaps in _wreckedSprite instead of playing the dead animation, and the
    /// damage flash is skipped.
    /// </summary>
    public GameObject _turret;

    public RaycastHit hit;

    public Damageable dmg;

    private GameObject cameraMan;

    private Rigidbody _rigidbody;

    private Rigidbody _fwRigidbody;

    private Rigidbody _rwRigidbody;

    /// <summary>
    /// Latched once braking has brought the speed to 1 or below; it stops ramming and keeps the
    /// wheels halted.
    /// </summary>
    private bool totallyStopped;

    /// <summary>
    /// Tells the first enable apart from later ones, so Reset is broadcast only when the object is
    /// re-enabled.
    /// </summary>
    private bool hasAwoken;

    private bool _playing;

    public virtual void Start()
    {
        _rigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));
        _fwRigidbody = (Rigidbody)frontWheel.gameObject.GetComponent(typeof(Rigidbody));
        _rwRigidbody = (Rigidbody)rearWheel.gameObject.GetComponent(typeof(Rigidbody));
        cameraMan = GameObject.FindGameObjectWithTag("Cameraman");
        if (_TimeToStop != 0)
            Invoke("ReachTarget", _TimeToStop);
    }

    public virtual void OnEnable()
    {
        BarsProgress barsProgress = (BarsProgress)GetComponent(typeof(BarsProgress));
        if (barsProgress == null && !stopped)
            gameObject.AddComponent(typeof(BarsProgress));
        // Reset goes to this object and all its children on every enable after the first.
        if (hasAwoken)
            BroadcastMessage("Reset");
        hasAwoken = true;
        // Unity calls OnEnable before Start, so the rigidbodies are cached here as well for
        // physics code that runs early.
        _rigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));
        _fwRigidbody = (Rigidbody)frontWheel.gameObject.GetComponent(typeof(Rigidbody));
        _rwRigidbody = (Rigidbody)rearWheel.gameObject.GetComponent(typeof(Rigidbody));
    }

    public virtual void EnemySighted(Transform t)
    {
    }

    public virtual void Update()
    {
        // Ramming works only while the vehicle has not fully stopped and is moving at 0.1 or
        // faster.
        if (!totallyStopped && _rigidbody.velocity.magnitude >= 0.1f)
        {
            // The sweep faces -x when localScale.x is positive and covers this frame's travel.
            // Hits on colliders whose parent is this vehicle's own transform are ignored.
            if (_rigidbody.SweepTest(transform.localScale.x * -Vector3.right, out hit, _rigidbody.velocity.magnitude * Time.deltaTime) && hit.transform.parent != transform)
            {
                dmg = (Damageable)hit.collider.gameObject.GetComponent(typeof(Damageable));
                if (hit.collider.attachedRigidbody != null)
                {
                    // Any struck rigidbody is popped up by 2 and given a random sideways velocity
                    // of up to 2 either way.
                    hit.collider.attachedRigidbody.AddForce(Vector3.up * 2f + Vector3.forward * UnityEngine.Random.Range(-2f, 2f), ForceMode.VelocityChange);
                    if (dmg != null)
                    {
                        // The first roll picks uppercut about half the time; otherwise a second
                        // roll splits the rest about evenly between bomb and wrench.
                        if (UnityEngine.Random.Range(-2f, 2f) > 0)
                        {
                            hit.collider.gameObject.BroadcastMessage("TypeHit", "uppercut", SendMessageOptions.DontRequireReceiver);
                        }
                        else if (UnityEngine.Random.Range(-2f, 2f) > 0)
                        {
                            hit.collider.gameObject.BroadcastMessage("TypeHit", "bomb", SendMessageOptions.DontRequireReceiver);
                        }
                        else
                        {
                            hit.collider.gameObject.BroadcastMessage("TypeHit", "wrench", SendMessageOptions.DontRequireReceiver);
                        }
                        // Damage scales with speed, so ramming at speed 12 deals 120.
                        dmg.Damage(_rigidbody.velocity.magnitude * 10f);
                        // Any exception from the extra push is swallowed, so the ramming logic
                        // carries on.
                        try
                        {
                            hit.collider.attachedRigidbody.AddForce(_rigidbody.velocity * 1.5f, ForceMode.VelocityChange);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
    }

    public virtual void SetTarget(Transform t)
    {
        target = t;
    }

    public virtual void FixedUpdate()
    {
        if (dead || target == null)
            return;
        if ((bool)reachedTarget)
        {
            // While the speed along the facing is above 1, each step moves the velocity 5*dt of
            // the way to zero; with a step of 0.02 that removes 10% per step.
            if (!totallyStopped && Mathf.Abs(_rigidbody.velocity.x * transform.localScale.x) > 1)
            {
                _rigidbody.velocity = Vector3.Lerp(_rigidbody.velocity, Vector3.zero, Time.fixedDeltaTime * 5f);
            }
            else
            {
                if (!totallyStopped)
                {
                    // The progress bar component is removed one second after the stop latches.
                    Destroy(GetComponent(typeof(BarsProgress)), 1f);
                    totallyStopped = true;
                }
                frontWheel.Stop();
                rearWheel.Stop();
                // High angular drag keeps the freed wheels from spinning once parked.
                _fwRigidbody.angularDrag = 100f;
                _rwRigidbody.angularDrag = 100f;
                stoppedCounter -= Time.fixedDeltaTime;
                if (stoppedCounter <= 0 && !stopped && !_noEnemies)
                {
                    stopped = true;
                    // Refreshes the A* pathfinding graphs inside the vehicle's collider bounds now
                    // that it is parked.
                    AstarPath.active.UpdateGraphs(((Collider)GetComponent(typeof(Collider))).bounds);
                    body.Play("apc_body_open");
                    // The callback fires when the door animation ends; SpitOutBadGuys clears it,
                    // so later clips such as apc_body_dead spawn nothing.
                    body.AnimationCompleted = (animator, clip) => SpitOutBadGuys();
                }
            }
        }
        else
        {
            // The stop point is 11 units on the +x side of the target. At speed 15 with a step of
            // 0.02 (0.3 per step), the braking sound plays within 7.5 units of it, and
            // reachedTarget is set within 1.5 units.
            if (Mathf.Abs((float)(transform.position.x - target.position.x - 11.0)) < Mathf.Abs(_rigidbody.velocity.x * transform.localScale.x) * Time.fixedDeltaTime * 25f && !_audio.isPlaying)
            {
                _audio.PlayOneShot(brakingSound);
            }
            if (Mathf.Abs((float)(transform.position.x - target.position.x - 11.0)) >= Mathf.Abs(_rigidbody.velocity.x * transform.localScale.x) * Time.fixedDeltaTime * 5f)
            {
                // Adds 5*_speedMultiplier of velocity per step only while the speed is under 15,
                // so the top speed is capped near 15; with a multiplier of 0 the vehicle never
                // accelerates.
                if (Mathf.Abs(_rigidbody.velocity.x * transform.localScale.x) < 15)
                    _rigidbody.AddForce(-transform.right * 5f * _speedMultiplier * transform.localScale.x, ForceMode.VelocityChange);
            }
            else
            {
                reachedTarget = true;
            }
        }
    }

    public virtual IEnumerator makeBadGuys()
    {
        if (_noEnemies)
            yield break;
        // One cop is spawned for each badGuys entry, 0.25 seconds apart; only the array's length
        // is used.
        int numbers = 0;
        while (numbers < badGuys.Length)
        {
            yield return new WaitForSeconds(0.25f);
            SmartCopBehavior _enemies = null;
            try
            {
                // Cops are placed on a random side along forward and spread in x by 1.3 per slot.
                // With 6 entries the slot width is 3, giving offsets 0, 1.3, 2.6, 0, 1.3, 2.6.
                _enemies = (SmartCopBehavior)PoolMaster.SpawnReference("Bad Guys", "SmartRiotCop", transform.position + Mathf.Sign(UnityEngine.Random.Range(-1f, 1f)) * transform.forward + new Vector3(numbers % Mathf.Max(1, badGuys.Length / 2) * 1.3f, 0.0f, 0.0f), Quaternion.identity).GetComponent(typeof(SmartCopBehavior));
                if (_endless)
                {
                    _enemies._endless = true;
                    _endlessManager = GameObject.Find("Endless Mode Manager");
                    _endlessManager.SendMessage("AddToList", _enemies.gameObject);
                }
            }
            catch (Exception ex)
            {
                // A failed spawn or registration is logged, and the loop still moves on to the
                // next count.
                Debug.Log("apc glitched out");
                Debug.Log(ex.Message);
            }
            ++numbers;
        }
    }

    public virtual void Burning()
    {
        // Each Burning call deals 1 damage through AttackHit.
        this.StartCoroutine(AttackHit(1f));
    }

    public virtual IEnumerator AttackHit(float amount)
    {
        // Setting dead before the death sequence means that sequence runs once; later hits return
        // here.
        if (dead)
            yield break;

        health -= amount;
        if (health < 0)
        {
            dead = true;
            _audio.PlayOneShot(explodeSound);
            BarsProgress barsProgress = (BarsProgress)GetComponent(typeof(BarsProgress));
            if (barsProgress != null)
                Destroy(barsProgress);
            Destroy(GetComponent(typeof(Damageable)));
            cameraMan.BroadcastMessage("Shake", 1f);
            if (_turret == null)
            {
                body.Play("apc_body_dead");
            }
            else
            {
                _spriteRender.sprite = _wreckedSprite;
            }
            _rigidbody.AddForce(transform.up * 8000f, ForceMode.Impulse);
            // The wheels are freed to fly off on their own: drag is cleared, physics is enabled,
            // the springs are removed, collisions with the body are ignored, an explosion force is
            // applied and they are unparented.
            _fwRigidbody.drag = 0;
            _rwRigidbody.drag = 0;
            _fwRigidbody.isKinematic = false;
            _rwRigidbody.isKinematic = false;
            Destroy(frontWheel.gameObject.GetComponent(typeof(Damageable)));
            Destroy(frontWheel.gameObject.GetComponent(typeof(SpringJoint)));
            Physics.IgnoreCollision((Collider)frontWheel.GetComponent(typeof(Collider)), (Collider)GetComponent(typeof(Collider)), true);
            _fwRigidbody.AddExplosionForce(12000, transform.position, 2.1f);
            frontWheel.gameObject.AddComponent(typeof(DestructedWheel));
            frontWheel.transform.parent = null;
            int i = 0;
            GameObject go = null;
            // Five explosions spawn at random points on a unit sphere around the vehicle. Each one
            // the pool returns is parented so it moves with the wreck.
            for (i = 0; i < 5; i++)
            {
                go = PoolMaster.SpawnReference("Explosions", "isoSplodeC", transform.position + UnityEngine.Random.onUnitSphere);
                if (go != null)
                    go.transform.parent = transform;
            }
            Destroy(rearWheel.gameObject.GetComponent(typeof(Damageable)));
            Destroy(rearWheel.gameObject.GetComponent(typeof(SpringJoint)));
            Physics.IgnoreCollision((Collider)rearWheel.GetComponent(typeof(Collider)), (Collider)GetComponent(typeof(Collider)), true);
            _rwRigidbody.AddExplosionForce(12000, transform.position, 2.1f);
            rearWheel.gameObject.AddComponent(typeof(DestructedWheel));
            rearWheel.transform.parent = null;
            if (_endless)
            {
                // The roll gives an integer from 0 to 10, so the special ammo pickup drops on 3 of
                // 11 rolls and the regular pickup otherwise, 3 units toward -x.
                int _chancePickup = UnityEngine.Random.Range(0, 11);
                if (_chancePickup >= 8)
                {
                    Instantiate(_ammoPickup, new Vector3(transform.position.x - 3f, transform.position.y, transform.position.z), Quaternion.identity);
                }
                else
                {
                    Instantiate(_regularAmmoPickup, new Vector3(transform.position.x - 3f, transform.position.y, transform.position.z), Quaternion.identity);
                }
                _frontWheelObject.SetActive(false);
                _rearWheelObject.SetActive(false);
                _endlessManager = GameObject.Find("Endless Mode Manager");
                _endlessManager.SendMessage("RemoveFromList");
                if (_turret != null)
                {
                    _turret.SetActive(false);
                }
                // The wreck is destroyed after three seconds only in endless mode; otherwise it
                // stays.
                Destroy(gameObject, 3f);
            }
        }
        // The flash runs on every hit, including the killing one, unless a flash is already
        // running or a turret is set. It tints red for 0.25 s, then blocks a new flash for 0.1 s
        // more.
        if (flashing == false && _turret == null) {
            flashing = true;
            body.Sprite.color = new Color(1f, 0.6f, 0.6f, 1f);
            frontWheel.Sprite.color = new Color(1f, 0.6f, 0.6f, 1f);
            rearWheel.Sprite.color = new Color(1f, 0.6f, 0.6f, 1f);
            yield return new WaitForSeconds(0.25f);
            body.Sprite.color = Color.white;
            frontWheel.Sprite.color = Color.white;
            rearWheel.Sprite.color = Color.white;
            yield return new WaitForSeconds(0.1f);
            flashing = false;
        }
    }

    public virtual void SpitOutBadGuys()
    {
        _audio.PlayOneShot(doorSound);
        this.StartCoroutine(makeBadGuys());
        // Clearing the callback keeps any later animation completion from spawning a second wave.
        body.AnimationCompleted = null;
    }

    public virtual void EndlessUpdate()
    {
    }

    public virtual void ReachTarget()
    {
        // Called by Start's timed Invoke when _TimeToStop is set, so braking starts wherever the
        // vehicle is.
        reachedTarget = true;
    }

    public virtual void Main()
    {
    }
}
