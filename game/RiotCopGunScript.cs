using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Enemy driven by enemyStates each frame: Idle turns to Moving inside XDistance, Moving turns to
/// Shooting between 3 and 4 units, each shot returns to Idle, PanicMode runs until a collision, and
/// Death does nothing.
/// </summary>
public class RiotCopGunScript : MonoBehaviour
{
    public GameObject masterAudio;

    ///////////////////////////////
    //Public
    public int Health;
    public bool IsAware;
    public bool IsShooting;
    public bool IsDead;
    public bool IsBurning;
    public bool ExclaimationShown;


    public float Speed;
    public float XDistance;
    public float ShootingTimer;
    public float BurnTimer;



    public Transform Target;
    public Transform SpawnPoint;
    public GameObject Projectile;
    public GameObject GunPop;
    public AnimationClip DamageAnimation;
    public AudioSource audioSource;

    bool stoppedForGood;
    bool stopped;
    float stoppedTimer;

    public AudioClip[] Gunclips;
    public AudioClip[] DeathClips;

    public SpriteRenderer ExclaimationPoint;
    public ParticleSystem bulletCaseSpitter;





    ////////////////////////////
    //PrivateInspector
    [HideInInspector]
    public FlashWhite flashWhite;

    public string mostRecentHit;

    public EnemyStates enemyStates;

    public Color DamagedColor;

    //Private AI Values
    float Velocity;
    float Distance;

    //Checks
    bool IsPlayerInSight;
    bool PanicMode;
    bool DamagedMode;

    bool _endless;

    //Local
    Vector3 StartPositon;
    GameObject Player;
    Rigidbody RB;
    Animator anim;
    RaycastHit Hittable;

    //Functions
    void Start()
    {
        masterAudio = GameObject.Find("MasterAudio");

        StartPositon = this.transform.position;
        Player = GameObject.FindGameObjectWithTag("Player");
        RB = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        // Sets DeathIndex 1 as the default death animation before any hit is recorded; anim must
        // be assigned first.
        TypeHit("melee");

        flashWhite = GetComponent<FlashWhite>();
    }

    public void DisableBoth()
    {
        this.GetComponent<Renderer>().sortingLayerName = "bg";
        this.GetComponent<Collider>().enabled = false;
        Destroy(this.gameObject, 2.0f);
    }

    // Update is called once per frame
    int counterForRefreshingPlayer;
    void Update()
    {
        // Only temporary stops count down; after 2.5 seconds Speed goes back to 2, not to whatever
        // it was before the stop.
        if (stopped && (stoppedForGood == false))
        {
            stoppedTimer -= Time.deltaTime;
            if (stoppedTimer < 0.0f)
            {
                stopped = false;
                Speed = 2.0f;
            }
        }
        // The nearest target is searched again every 101 frames rather than every frame.
        counterForRefreshingPlayer += 1;
        if (counterForRefreshingPlayer > 100)
        {
            counterForRefreshingPlayer = 0;
            FindClosestPlayer();
        }
        if (Player == null)
        {
            // With no target, this makes the next frame run FindClosestPlayer.
            counterForRefreshingPlayer = 101;
        }
        else
        {
            Distance = Vector3.Distance(Player.transform.position, this.transform.position);
        }
        // Target refresh and Distance still update while dead; only the state logic is skipped.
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
            case EnemyStates.PanicMode:
                Panicking();
                break;
            case EnemyStates.Death:
                break;
        }
    }

    void AllStop(bool permanent)
    {
        stopped = true;
        if (permanent)
        {
            stoppedForGood = true;
        }
        stoppedTimer = 2.5f;
        Speed = 0.0f;
        // Forces a target search on the next Update.
        counterForRefreshingPlayer = 101;
    }

    void FindClosestPlayer()
    {
        GameObject[] primaryplayers = GameObject.FindGameObjectsWithTag("Player");
        GameObject[] follower1s = GameObject.FindGameObjectsWithTag("follower1");
        GameObject[] follower2s = GameObject.FindGameObjectsWithTag("follower2");
        // Anything 1000 or more units away is never picked, and if nothing is nearer, Player keeps
        // its previous value. Because the test is strict, a tie keeps the earlier candidate:
        // Player, then follower1, then follower2.
        float closestDistance = 1000f;
        foreach (GameObject playerChecked in primaryplayers)
        {
            if (closestDistance > Vector3.Distance(gameObject.transform.position, playerChecked.transform.position))
            {
                closestDistance = Vector3.Distance(gameObject.transform.position, playerChecked.transform.position);
                Player = playerChecked;
            }
        }
        foreach (GameObject playerChecked in follower1s)
        {
            if (closestDistance > Vector3.Distance(gameObject.transform.position, playerChecked.transform.position))
            {
                closestDistance = Vector3.Distance(gameObject.transform.position, playerChecked.transform.position);
                Player = playerChecked;
            }

        }
        foreach (GameObject playerChecked in follower2s)
        {
            if (closestDistance > Vector3.Distance(gameObject.transform.position, playerChecked.transform.position))
            {
                closestDistance = Vector3.Distance(gameObject.transform.position, playerChecked.transform.position);
                Player = playerChecked;
            }
        }
    }

    void Idle()
    {
        //Stop Movement
        if (Distance < XDistance)
        {
            IsAware = true;
            ShowExclamation();
            enemyStates = EnemyStates.Moving;
        }
        else
        {
            IsAware = false;
            ExclaimationShown = false;
        }

    }
    void Moving()
    {

        if (Player == null)
        {
            FindClosestPlayer();
            return;

        }
        Target = Player.transform;

        if (!stopped)
        {
            anim.SetBool("IsMoving", true);
        }
        // Under 3 units it backs off and over 4 it closes in. At exactly 3 or 4 it neither moves
        // nor switches to Shooting.
        if (Distance < 3f)
        {
            //Move Back
            if (!stopped)
            {
                // A negative step makes MoveTowards move away from the target.
                transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, -Speed * Time.deltaTime);
            }
            Flip(-1f);
        }

        else if (Distance > 4)
        {
            //MoveForward
            if (!stopped)
            {
                transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, Speed * Time.deltaTime);
            }
            Flip(1f);
        }

        if (Distance < 4f && Distance > 3f)
        {
            enemyStates = EnemyStates.Shooting;
            Flip(1f);
        }
    }

    /// <summary>
    /// dir 1 faces the target and -1 faces away. Target must already be set, which Moving does.
    /// </summary>
    void Flip(float dir)
    {
        if (Target.position.x < transform.position.x)
        {
            //Move Left
            transform.localScale = new Vector3(-1f * dir, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(1f * dir, 1f, 1f);
        }
    }

    //Attack Scripts
    void Shooting()
    {
        // Aims for 0.8 seconds with Speed held at 0, then fires one bullet and returns to Idle, so
        // range is checked again before every shot.
        ShootingTimer += 1f * Time.deltaTime;
        Speed = 0.0f;
        anim.SetBool("IsAttacking", true);
        anim.SetBool("IsMoving", false);
        if (ShootingTimer >= 0.8f)
        {
            anim.SetBool("IsAttacking", false);
            ShootingTimer = 0f;
            Speed = 3f;
            IsPlayerInSight = false;
            GunPop.SetActive(false);
            bulletCaseSpitter.Emit(1);
            // The bullet goes the way the sprite faces, with a 10-unit impulse along x. A scale.x
            // of 0 fires nothing.
            if (transform.localScale.x < 0)
            {
                var Bullet = Instantiate(Projectile, SpawnPoint.position, Quaternion.identity);
                Bullet.GetComponent<Rigidbody>().AddForce(new Vector3(-10, 0, 0), ForceMode.Impulse);
                ShootingTimer = 0f;
                masterAudio.SendMessage("Play3DGunShot", transform.position);
            }
            else if (transform.localScale.x > 0)
            {
                var Bullet = Instantiate(Projectile, SpawnPoint.position, Quaternion.identity);
                Bullet.GetComponent<Rigidbody>().AddForce(new Vector3(10, 0, 0), ForceMode.Impulse);
                ShootingTimer = 0f;
                masterAudio.SendMessage("Play3DGunShot", transform.position);
            }


            enemyStates = EnemyStates.Idle;
        }
    }

    void Panicking()
    {

        if (!IsDead)
        {
            PanicMode = true;
            Speed = 3.0f;
            // Flees in +x at 2 × 3 = 6 units per second.
            transform.position += new Vector3(2f, 0f, 0f) * (Speed * Time.deltaTime);
            transform.localScale = new Vector3(-1f, 1f, 1f);
            anim.SetBool("IsMoving", true);
            anim.SetBool("IsAttacking", false);
        }
        else
        {
            ActivateDeath();
            enemyStates = EnemyStates.Death;
        }
    }

    void PlaySFX(AudioClip SFX, float vol)
    {
        audioSource.volume = vol;
        audioSource.clip = SFX;
        audioSource.Play();
    }




    //getting struck
    private void OnCollisionEnter(Collision col)
    {
        // While panicking, any collision with something other than the floor kills outright.
        // Projectile handling below is then skipped.
        if (PanicMode && !IsDead && col.gameObject.tag != "floor")
        {
            anim.SetInteger("DeathIndex", 1);
            enemyStates = EnemyStates.Death;
            flashWhite.enabled = false;
            BroadcastMessage("Die");
            IsDead = true;
            masterAudio.SendMessage("Play", "riotcop_hurt");
            ActivateDeath();
            Flip(1f);
        }

        if (PanicMode)
        {
            return;
        }

        // This only plays the hurt or burn animation; Health changes only in AttackHit. A normal
        // hit recovers after 0.25 seconds, and fire after 2 seconds.
        if (col.gameObject.tag == "player_projectile" && col.collider.gameObject.layer != LayerMask.NameToLayer("fire"))
        {
            if (!anim.GetBool("IsBurning"))
            {
                anim.SetBool("IsDamaged", true);
            }
            Invoke("DamageRecover", 0.25f);
        }

        else if (col.gameObject.tag == "player_projectile" && col.collider.gameObject.layer == LayerMask.NameToLayer("fire"))
        {
            anim.SetBool("IsBurning", true);
            Invoke("DamageRecover", 2f);
        }

    }

    //Burning Function for fire
    void Burning()
    {
        if (IsDead)
        {
            return;
        }
        anim.SetBool("IsBurning", true);
        anim.SetBool("IsAttacking", false);
        anim.SetBool("IsDamaged", false);
        IsBurning = true;
        AttackHit(2);
    }

    void DamageRecover()
    {
        anim.SetBool("IsDamaged", false);
        anim.SetBool("IsBurning", false);
        IsBurning = false;
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        // The death check lives here, so a hit that leaves Health at 0 or below kills on recovery,
        // 0.25 seconds after AttackHit.
        if (Health <= 0 && IsDead == false)
        {
            flashWhite.enabled = false;
            IsDead = true;
            BroadcastMessage("Die");
            gameObject.layer = 21;
            anim.SetTrigger("IsDead");
            anim.SetBool("IsAttacking", false);
            anim.SetBool("IsMoving", false);
            PanicMode = false;
            enemyStates = EnemyStates.Death;
            ActivateDeath();
        }
    }

    void ShowExclamation()
    {
        if (ExclaimationShown)
        {
            return;
        }
        ExclaimationShown = true;
        ExclaimationPoint.enabled = true;
        // The exclamation hides after 1 second.
        StartCoroutine(UnShowExclamation(1));
    }
    IEnumerator UnShowExclamation(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        ExclaimationPoint.enabled = false;
    }

    /// <summary>
    /// Health is tested before it is reduced, so the killing hit itself never ends up in the death
    /// branch. For example, Health 2 and damage 2 gives 0, and DamageRecover then kills.
    /// </summary>
    void AttackHit(int damageTaken = 2)
    {
        if (IsDead)
        {
            return;
        }
        if (Health < 0 && IsDead == false)
        {
            Speed = 0f;
            IsDead = true;
            BroadcastMessage("Die");
            flashWhite.enabled = false;

            gameObject.layer = 21;
            masterAudio.SendMessage("Play", "riotcop_hurt");
            enemyStates = EnemyStates.Death;
            ActivateDeath();

        }
        else
        {
            anim.SetBool("IsDamaged", true);
            Invoke("DamageRecover", 0.25f);
            Health -= damageTaken;
            GetComponent<SpriteRenderer>().color = DamagedColor;

        }
    }

    /// <summary>
    /// Only in endless mode is the manager told and the body destroyed after 7 seconds; otherwise
    /// the object stays.
    /// </summary>
    void ActivateDeath()
    {
        DeathDecider();
        if (_endless)
        {
            GameObject endlessMgr = GameObject.Find("Endless Mode Manager");
            endlessMgr.GetComponent<EndlessModeManager>().RemoveFromList();
            Destroy(this.gameObject, 7f);
        }
    }

    /// <summary>
    /// An unrecognised hit string leaves the previous DeathIndex. "bomb" also lifts the sprite 0.07
    /// units.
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
        if (mostRecentHit == "uppercut" || mostRecentHit == "wrench")
        {
            anim.SetInteger("DeathIndex", 2);
        }
        if (mostRecentHit == "bomb")
        {
            anim.gameObject.transform.position += Vector3.up * 0.07f;
            anim.SetInteger("DeathIndex", 3);
        }
    }

    void DeathDecider()
    {
        anim.SetTrigger("IsDead");
        GetComponent<BoxCollider>().enabled = false;
        RB.useGravity = false;
        GetComponent<SpriteRenderer>().flipX = true;
        if (IsBurning)
        {
            anim.SetBool("IsBurning", true);
        }
    }

    public enum EnemyStates
    {
        Idle,
        Moving,
        Shooting,
        PanicMode,
        Death
    }

    /// <summary>
    /// Each call marks endless mode and forces Moving, so ActivateDeath later reports to the
    /// endless manager.
    /// </summary>
    void EndlessUpdate()
    {
        _endless = true;
        counterForRefreshingPlayer += 1;
        if (counterForRefreshingPlayer > 100)
        {
            counterForRefreshingPlayer = 0;
            FindClosestPlayer();
        }
        enemyStates = EnemyStates.Moving;
    }
}
