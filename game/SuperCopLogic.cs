/*
 * Runs one enemy through a state machine driven from Update, where Idle, Moving, Shooting, Hitting
 * and Jumping each have a per-frame method that may switch the state, and a dead cop does nothing.
 * Every 101 frames the target is picked again from objects tagged Player, follower1 and follower2,
 * and the cop walks to a point beside that target before shooting. The effects of the animation
 * triggers set here are carried out by the public Shoot, DelayedJump, FThemUp and MeleeDone, which
 * this class never calls itself. Child triggers reach it by message through SomethingToMelee and
 * Jump. Death goes through DamageRecover, AttackHit or a panic-mode collision, and each of these
 * ends in ActivateDeath.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SuperCopLogic : MonoBehaviour
{

    /// <summary>
    /// Lowered only in AttackHit. Death is checked there when Health is below 0, or later in
    /// DamageRecover when it is 0 or below.
    /// </summary>
    public int Health;
    public bool IsAware;
    public bool IsShooting;
    public bool IsDead;

    public bool IsBurning;
    public bool ExclaimationShown;
    public bool cleanUpAfter;
    public float Speed, XDistance;
    public float ShootingTimer; 
    public float BurnTimer;
    public float jumpingTimer;

    public Transform Target, SpawnPoint;
    public GameObject Projectile, GunPop;
    public AnimationClip DamageAnimation;
    public AudioSource audioSource;
    public AudioClip[] Gunclips;
    public AudioClip[] DeathClips;
    public AudioClip[] meleeClips;
    public AudioClip[] meleeMissClips;
    public AudioClip[] reloadClips;
    public AudioClip[] jumpAndLandClips;

    public SpriteRenderer ExclaimationPoint;
    public ParticleSystem bulletCaseSpitter;

    /// <summary>
    /// stoppedForGood keeps the cop frozen, so the 2.5 s countdown in Update never releases it.
    /// </summary>
    private bool stoppedForGood;
    private bool stopped;
    private float stoppedTimer;

    public LayerMask whoToHurt;
    public LayerMask groundMask;
    public string mostRecentHit;

    private bool somethingToMelee;

    private float lastFlipTime;
    /// <summary>
    /// This is the sideways offset from the target where the cop stops to shoot. Flip negates it
    /// every 9 s so the cop switches sides.
    /// </summary>
    public float distanceBeforeFiring;
    /// <summary>
    /// Built from the target's x plus distanceBeforeFiring, the cop's own y and the target's z. It
    /// is only rebuilt on refresh frames, so it can trail a moving target by up to 101 frames.
    /// </summary>
    private Vector3 targetPosition;
    public Transform meleeDetectorTransform;
    /// <summary>
    /// Counts finished shooting cycles. The cycle that finds it above 2 reloads instead of going
    /// back to Idle.
    /// </summary>
    int magCount;
    public bool dropInStart;

    public enum EnemyStates
    {
        Idle,
        Moving,
        Shooting,
        Hitting,
        Jumping,
        PanicMode,
        Death
    }
    public EnemyStates enemyStates;
    public Color DamagedColor;

    private float Velocity;
    /// <summary>
    /// Recomputed every frame against targetPosition. Moving uses it to choose a speed or to start
    /// shooting.
    /// </summary>
    private float Distance;
    bool PanicMode;
    bool DamagedMode;
    bool _endless;

    private Vector3 StartPositon;
    private GameObject Player;
    private Rigidbody RB;
    private Animator anim;

    RaycastHit Hittable;

    private int counterForRefreshingPlayer;



    // Use this for initialization
    void Start()
    {
        StartPositon = transform.position;
        Player = GameObject.FindGameObjectWithTag("Player");
        RB = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();

        // Live goes to this object and its children. TypeHit("melee") then makes DeathIndex 1 the
        // default death animation.
        BroadcastMessage("Live");
        TypeHit("melee");
        Distance = 1000;
        // A drop-in cop starts in Jumping. DelayedJump then clears dropInStart once instead of
        // adding its push.
        if (dropInStart)
        {
            anim.SetTrigger("jump");
            enemyStates = EnemyStates.Jumping;

        }

    }

    // Update is called once per frame
    void Update()
    {
        // After the 2.5 s set by AllStop, walking resumes at Speed 3.
        if (stopped && !stoppedForGood)
        {
            stoppedTimer -= Time.deltaTime;
            if (stoppedTimer < 0.0f)
            {
                stopped = false;
                Speed = 3.0f;
            }
        }
        // The counter passes 100 once every 101 frames. AllStop sets it to 101 to force a refresh
        // on the next frame.
        counterForRefreshingPlayer++;
        if (counterForRefreshingPlayer > 100)
        {
            counterForRefreshingPlayer = 0;
            FindClosestPlayer();
            targetPosition = new Vector3(Player.transform.position.x + distanceBeforeFiring, transform.position.y, Player.transform.position.z);
            Distance = Vector3.Distance(transform.position, targetPosition);
        }
        Distance = Vector3.Distance(transform.position, targetPosition);

        // The distance bookkeeping above still runs after death, but no state method does.
        if (IsDead)
        {
            return;
        }
        switch (enemyStates)
        {
            case EnemyStates.Idle:
                Idle();
                break;
            case EnemyStates.Moving:
                Moving();
                break;
            case EnemyStates.Shooting:
                Shooting();
                break;
            case EnemyStates.Hitting:
                Melee();
                break;
            case EnemyStates.PanicMode:
                Panicking();
                break;
            case EnemyStates.Jumping:
                Jumping();
                break;
            case EnemyStates.Death:
                break;

            default:
                break;
        }

    }

    /// <summary>
    /// Halts walking for 2.5 s, or for good when permanent is true, and forces a target refresh on
    /// the next Update.
    /// </summary>
    void AllStop(bool permanent)
    {
        stopped = true;
        if (permanent)
        {
            stoppedForGood = true;
        }
        stoppedTimer = 2.5f;
        Speed = 0.0f;
        counterForRefreshingPlayer = 101;
    }
    /// <summary>
    /// Keeps the nearest object among the three tags. Only objects closer than 1000 count, and a
    /// tie keeps the one found first. If none is in range, Player keeps its old value.
    /// </summary>
    void FindClosestPlayer()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Player");

        GameObject[] follower1;
        follower1 = GameObject.FindGameObjectsWithTag("follower1");

        GameObject[] follower2;
        follower2 = GameObject.FindGameObjectsWithTag("follower2");

        float distance = 1000.0f;

        foreach (var go in gos)
        {
            if (distance > Vector3.Distance(gameObject.transform.position, go.transform.position))
            {
                distance = Vector3.Distance(gameObject.transform.position, go.transform.position);
                Player = go;
            }
        }
        foreach (var go in follower1)
        {
            if (distance > Vector3.Distance(gameObject.transform.position, go.transform.position))
            {
                distance = Vector3.Distance(gameObject.transform.position, go.transform.position);
                Player = go;
            }
        }
        foreach (var go in follower2)
        {
            if (distance > Vector3.Distance(gameObject.transform.position, go.transform.position))
            {
                distance = Vector3.Distance(gameObject.transform.position, go.transform.position);
                Player = go;
            }
        }
    }
    void Idle()
    {
        if (somethingToMelee == true)
        {
            enemyStates = EnemyStates.Hitting;
            return;
        }

        // The roll happens every frame, so an aware cop leaves Idle after about ten frames on
        // average.
        if (IsAware == true && Random.value < 0.1)
        {
            enemyStates = EnemyStates.Moving;
        }

    }
    void Moving()
    {
        // A pending melee always wins over walking.
        if(somethingToMelee == true)
        {
            enemyStates = EnemyStates.Hitting;
            return;
        }

        if (Player == null)
        {
            FindClosestPlayer();
        }
        Target = Player.transform;

        // Because anything under 1.4 shoots, the last band really covers 1.4 to 5. For example, at
        // Distance 6 the cop walks at 4 units/s, and at Distance 3 it walks at 3 units/s.
        if (Distance < 1.4f)
        {
            enemyStates = EnemyStates.Shooting;
            return;
        }
        else if (Distance > 7.0)
        {
            Speed = 6.0f;
            if (!stopped)
            {
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, Speed * Time.deltaTime);
            }
            Flip(1f);
        }
        else if (Distance > 5.0)
        {
            Speed = 4.0f;
            if (!stopped)
            {
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, Speed * Time.deltaTime);
            }
            Flip(1f);
        }
        else if (Distance > 1.0)
        {
            Speed = 3.0f;
            if (!stopped)
            {
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, Speed * Time.deltaTime);
            }
            Flip(1f);
        }
        


        if (!stopped)
        {
            anim.SetBool("IsMoving", true);
        }

    }
    void Flip(float dir)
    {
        // The 9 s side swap is tied to Flip, so it only happens while something calls Flip.
        if(Time.time-lastFlipTime>9.0f)
        {
            lastFlipTime = Time.time;
            distanceBeforeFiring = distanceBeforeFiring * (-1.0f);
        }
        // Every caller passes dir 1. Shoot reads the sign of localScale.x as the facing.
        if (Target.position.x < transform.position.x)
            transform.localScale = new Vector3(-1.0f * dir, 1, 1);
        else transform.localScale = new Vector3(1.0f * dir, 1, 1);
    }

    void Shooting()
    {
        ShootingTimer += 1 * Time.deltaTime;
        Speed = 0.0f;
        anim.SetBool("IsAttacking", true);
        anim.SetBool("IsMoving", false);
        // Each second ends one cycle. With magCount at 0, 1 or 2 it counts up and returns to Idle.
        // The fourth cycle finds 3, resets it, plays a reload and stays in Shooting for one more
        // second.
        if (ShootingTimer >= 1f)
        {
            ShootingTimer = 0.0f;
            
            GunPop.SetActive(false);
            if (magCount > 2) {
                magCount = 0;
                anim.SetTrigger("reload");
                PlaySFX(reloadClips[Random.Range(0,reloadClips.Length)], 0.9f);
            }
            else {
                
                magCount++;
                enemyStates = EnemyStates.Idle;
                anim.SetBool("IsAttacking", false);
                Speed = 3.0f;
                
            }
            
        }
    }
    /// <summary>
    /// Ejects one casing and launches Projectile from SpawnPoint at 10 units/s along the facing x,
    /// with a random sideways z of up to 4 either way. A scale x of exactly 0 fires nothing.
    /// </summary>
    public void Shoot()
    {
        bulletCaseSpitter.Emit(1);
        if (transform.localScale.x < 0)
        {
            GameObject clone;
            clone = Instantiate(Projectile, SpawnPoint.position, Quaternion.identity) as GameObject;
            clone.GetComponent<Rigidbody>().AddForce(new Vector3(-10.0f, 0, Random.Range(-4.0f, 4.0f)), ForceMode.VelocityChange);

            PlaySFX(Gunclips[0], 0.9f);

        }
        else if (transform.localScale.x > 0)
        {
            GameObject clone;
            clone = Instantiate(Projectile, SpawnPoint.position, Quaternion.identity) as GameObject;
            clone.GetComponent<Rigidbody>().AddForce(new Vector3(10.0f, 0, Random.Range(-4.0f, 4.0f)), ForceMode.VelocityChange);

            PlaySFX(Gunclips[0], 0.9f);

        }
    }
    /// <summary>
    /// Moves toward +x at 6 units/s (2 × Speed 3) while facing left. Setting PanicMode makes the
    /// next collision with anything other than the floor fatal in OnCollisionEnter.
    /// </summary>
    void Panicking()
    {
        if (!IsDead)
        {
            PanicMode = true;
            Speed = 3.0f;
            transform.position += new Vector3(2f, 0, 0) * Speed * Time.deltaTime;
            transform.localScale = new Vector3(-1, 1, 1);
            anim.SetBool("IsMoving", true);
            anim.SetBool("IsAttacking", false);
        }
        else
        {
            PlaySFX(DeathClips[0], 0.9f);
            ActivateDeath();
            enemyStates = EnemyStates.Death;
        }
    }
    
    /// <summary>
    /// A stopped or dead cop ignores the request. Otherwise it faces the target and stores it for
    /// DelayedJump.
    /// </summary>
    public void Jump(Vector3 jumpTarget)
    {
        if (IsDead)
        {
            return;
        }
        if(stopped == true){
            return;
        }
        else if(jumpTarget.x < transform.position.x)
        {
            transform.localScale = new Vector3(-1.0f, 1, 1);
        }
        else transform.localScale = new Vector3(1.0f, 1, 1);

        storedJumpTarget = jumpTarget;
        anim.SetTrigger("jump");
        enemyStates = EnemyStates.Jumping;


    }

    /// <summary>
    /// Pushes toward storedJumpTarget with 8 units of extra lift, scaled by 1.8. For a target 5
    /// units to the right at the same height, the impulse is (5, 8, 0) × 1.8 = (9, 14.4, 0).
    /// </summary>
    public void DelayedJump()
    {
        if (dropInStart)
        {
            dropInStart = false;
        }
        else
        {
            PlaySFX(jumpAndLandClips[0], 0.7f);
            GetComponent<Rigidbody>().AddForce(((storedJumpTarget - transform.position) + (Vector3.up * 8.0f)) * 1.8f, ForceMode.Impulse);
        }
    }

    Vector3 storedJumpTarget;
    /// <summary>
    /// Waits more than 1 s, then treats any height below 2.2 as landed. The state is not changed
    /// here, so while it stays Jumping and low, the landing repeats each second.
    /// </summary>
    void Jumping()
    {
        jumpingTimer += 1 * Time.deltaTime;
        if(jumpingTimer > 1.0f)
        {
            if (transform.position.y < 2.2f)
            {
                jumpingTimer = 0f;
                anim.SetTrigger("landing");
                IsAware = true;
                // Everything on whoToHurt within 3 units of the detector is hit by the landing.
                Collider[] hitColliders = Physics.OverlapSphere(meleeDetectorTransform.position, 3f, whoToHurt);

                //for melee damage
                PlaySFX(jumpAndLandClips[1], 0.8f);
                //screenshake
                GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>().CameraShake(0.8f, 0.4f);
                //push objects and persons
                for (int i = 0; i < hitColliders.Length; i++)
                {

                    Vector3 diff = meleeDetectorTransform.position - hitColliders[i].gameObject.transform.position;
                    float distance = diff.magnitude;
                    Vector3 direction = diff / distance;
                    if (hitColliders[i].GetComponent<Rigidbody>() != null)
                    {
                        hitColliders[i].GetComponent<Rigidbody>().AddExplosionForce(9f, meleeDetectorTransform.position, 3f, 0.8f, ForceMode.Impulse);

                    }
                    // Damage falls with distance. A collider 2 units from the detector receives 4
                    // / 2 = 2.
                    float weakness = 4.0f / distance;
                    if (weakness > 0)
                    {
                        hitColliders[i].BroadcastMessage("AttackHit", weakness, SendMessageOptions.DontRequireReceiver);
                    }
                }

            }
            
        }
    }

    /// <summary>
    /// Ends the Hitting state that Melee leaves in place.
    /// </summary>
    public void MeleeDone()
    {
        enemyStates = EnemyStates.Idle;
    }

    /// <summary>
    /// Called by SuperCopMeleeDetect through SendMessage.
    /// </summary>
    public void SomethingToMelee()
    {
        somethingToMelee = true;
        
    }

    /// <summary>
    /// Clearing the flag makes the melee trigger fire once for each detection.
    /// </summary>
    void Melee()
    {
        if (somethingToMelee == true)
        {
            somethingToMelee = false;
            anim.SetTrigger("melee");
        }
    }

    

    /// <summary>
    /// Melee strike: it checks a 0.3-unit sphere at the detector and plays a hit or miss sound
    /// depending on whether anything was found.
    /// </summary>
    public void FThemUp()
    {
        Collider[] hitColliders = Physics.OverlapSphere(meleeDetectorTransform.position, 0.3f, whoToHurt);
        if (hitColliders.Length == 0)
        {
            
            PlaySFX(meleeMissClips[0], 0.9f);
        }
        else
        {

            PlaySFX(meleeClips[0], 0.9f);
        }
        for (int i = 0; i < hitColliders.Length; i++)
        {

            Vector3 diff = meleeDetectorTransform.position - hitColliders[i].gameObject.transform.position;
            float distance = diff.magnitude;
            Vector3 direction = diff / distance;
            if (hitColliders[i].GetComponent<Rigidbody>() != null)
            {
                // The force points from the hit object toward the detector, with a small upward
                // part.
                hitColliders[i].GetComponent<Rigidbody>().AddForce(direction * 8.0f + Vector3.up * 0.5f, ForceMode.Impulse);


            }
            // Closer hits hurt more. A collider 0.25 units away receives 7 / 0.25 = 28.
            float weakness = 7.0f / distance;
            if (weakness > 0)
            {
                hitColliders[i].BroadcastMessage("AttackHit", weakness, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// All sounds share one AudioSource, so each call replaces and cuts off whatever was playing.
    /// </summary>
    private void PlaySFX(AudioClip SFX, float vol)
    {
        audioSource.volume = vol;
        audioSource.clip = SFX;
        audioSource.Play();
    }

    /// <summary>
    /// In panic mode, touching anything not tagged floor kills the cop with DeathIndex 1.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (PanicMode && !IsDead){
            if (col.gameObject.tag != "floor")
            {



                anim.SetInteger("DeathIndex", 1);
                enemyStates = EnemyStates.Death;
                BroadcastMessage("Die");
                IsDead = true;
                PlaySFX(DeathClips[0], 0.9f);
                ActivateDeath();
                Flip(1f);
            }
            else
            {
                Debug.Log("hit the floor");
            }
        }

        // A panicking cop ignores projectiles.
        if (PanicMode)
        {
            return;
        }

        // Projectile hits only change the animation here. Health drops only through AttackHit.
        if (col.gameObject.tag == "player_projectile" && col.collider.gameObject.layer != LayerMask.NameToLayer("fire"))
        {
            if (!anim.GetBool("IsBurning")) {
                anim.SetBool("IsDamaged", true);
            }
            Invoke("DamageRecover", 0.25f);
        }
        else if (col.gameObject.tag == "player_projectile" && col.collider.gameObject.layer == LayerMask.NameToLayer("fire"))
        {
            // Fire projectiles show burning for 2 s, against 0.25 s for plain hits.
            anim.SetBool("IsBurning", true);
            Invoke("DamageRecover", 2f);
        }

    }
    /// <summary>
    /// Shows the burning animation and deals 2 damage through AttackHit.
    /// </summary>
    void Burning()
    {
        anim.SetBool("IsBurning", true);
        anim.SetBool("IsAttacking", false);
        anim.SetBool("IsDamaged", false);
        IsBurning = true;
        AttackHit(2);
    }

    /// <summary>
    /// Clears the damage and burn visuals and restores a white tint.
    /// </summary>
    void DamageRecover()
    {
        anim.SetBool("IsDamaged", false);
        anim.SetBool("IsBurning", false);
        IsBurning = false;
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;

        // For example, Health 2 hit for 2 in AttackHit becomes 0, and the cop dies here 0.25 s
        // later.
        if ((Health <= 0) && (!IsDead))
        {
            PlaySFX(DeathClips[0], 0.9f);
            IsDead = true;
            BroadcastMessage("Die");
            gameObject.layer = 21;
            anim.SetTrigger("IsDead");
            anim.SetBool("IsAttacking", false);
            anim.SetBool("IsMoving", false);
            PanicMode = false;
            gameObject.GetComponent<FlashWhite>().enabled = false;
            transform.parent = null;
            enemyStates = EnemyStates.Death;
            ActivateDeath();
        }
    }

    /// <summary>
    /// The flag is never reset here, so the exclamation shows at most once, for 1 s.
    /// </summary>
    void ShowExclamation()
    {
        if (ExclaimationShown)
        {
            return;
        }
        ExclaimationShown = true;
        ExclaimationPoint.enabled = true;
        StartCoroutine(UnShowExclamation(1.0f));
    }

    IEnumerator UnShowExclamation(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        ExclaimationPoint.enabled = false;
    }

    /// <summary>
    /// Damage is subtracted only in the last branch.
    /// </summary>
    void AttackHit(int damageTaken = 2)
    {
        if (IsDead)
        {
            return;
        }
        else if (Health < 0 && !IsDead)
        {
            Speed = 0;
            IsDead = true;
            BroadcastMessage("Die");
            gameObject.GetComponent<FlashWhite>().enabled = false;
            transform.parent = null;
            gameObject.layer = 21;
            PlaySFX(DeathClips[0], 0.9f);

            enemyStates = EnemyStates.Death;
            ActivateDeath();
        }
        else
        {
            // The hurt sound is skipped when something is already playing, so it does not cut off
            // another clip.
            if (!audioSource.isPlaying)
            {
                PlaySFX(DeathClips[1], 0.4f);
            }
            anim.SetBool("IsDamaged", true);
            Invoke("DamageRecover", 0.25f);
            Health = Health - damageTaken;
            gameObject.GetComponent<SpriteRenderer>().color = DamagedColor;
        }


    }

    /// <summary>
    /// With both cleanUpAfter and _endless set, the 3 s destroy happens before the 47 s one.
    /// </summary>
    void ActivateDeath()
    {
        DeathDecider();

        if (cleanUpAfter)
        {
            Destroy(this.gameObject, 47);
        }
        if (_endless)
        {
            Debug.Log("Remove From List");
            GameObject controller = GameObject.Find("Endless Mode Manager");
            controller.GetComponent<EndlessModeManager>().RemoveFromList();
            Destroy(this.gameObject, 3);
            }

    }

    /// <summary>
    /// Maps the hit type to a death animation index: brick 0, melee 1, uppercut or wrench 2, bomb
    /// 3. Any other string is recorded but leaves the index unchanged.
    /// </summary>
    void TypeHit(string hit)
    {
        mostRecentHit = hit;
        if (mostRecentHit == "brick")
        {
            anim.SetInteger("DeathIndex", 0);
        }
        if (mostRecentHit == "melee")
        {
            anim.SetInteger("DeathIndex", 1);
        }
        if ((mostRecentHit == "uppercut") || (mostRecentHit == "wrench"))
        {
            anim.SetInteger("DeathIndex", 2);
        }
        if (mostRecentHit == "bomb")
        {
            anim.gameObject.transform.position = anim.gameObject.transform.position + Vector3.up * 0.07f;
            anim.SetInteger("DeathIndex", 3);

        }
    }

    /// <summary>
    /// Turns off the capsule collider and gravity, mirrors the sprite, and keeps the burning look
    /// if the cop was burning when it died.
    /// </summary>
    void DeathDecider()
    {
        GetComponent<CapsuleCollider>().enabled = false;
        RB.useGravity = false;
        GetComponent<SpriteRenderer>().flipX = true;
        if (IsBurning)
        {
            anim.SetBool("IsBurning", true);
        }
        anim.SetTrigger("IsDead");
        IsBurning = false;


    }

    /// <summary>
    /// Marks the cop as endless, so that its death notifies EndlessModeManager. It refreshes Player
    /// every 101 calls, but not targetPosition, and forces the Moving state.
    /// </summary>
    void EndlessUpdate()
    {
        _endless = true;
        counterForRefreshingPlayer++;
        if (counterForRefreshingPlayer > 100)
        {
            counterForRefreshingPlayer = 0;
            FindClosestPlayer();
        }
        enemyStates = EnemyStates.Moving;

    }
}
