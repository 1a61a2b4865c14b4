/*
 * Drives one member of an enemy gang, either a leader or a follower depending on EnemyRank. On
 * enable, a leader spawns NumOfFollowers copies of the Follower prefab and links each one back to
 * itself. Each frame, Update refreshes the nearest player on a frame counter. It then runs either
 * the leader state machine (Idle, Moving, Attacking through Shooting and GiveOrders) or the
 * follower chase-and-chainsaw logic, unless the animator reports damage or burning. Hits go
 * through OnCollisionEnter and AttackHit, which schedule DamageRecover and then Dead. A dying
 * leader calls Liberate on its living followers, and alreadyDoneDead then halts AI, most audio and
 * a leader's repeat deaths.
 */
using UnityEngine;
using Rewired;

public class GacyGangScript : MonoBehaviour {

    public GacyEnemy EnemyRank;
    public bool useXForSpawning;
    public bool standStill;
    public int Health;
    public float Speed;
    public float XRange;
    public float ZRange;
    public int NumOfFollowers;
    public GameObject Follower;
    public GameObject Bullet;
    public Transform BulletSpawnPoint;
    public Transform FollowerSpawnPoint;
    public bool IsOrdering;
    public GameObject Leader;
    public GameObject Target;
    public GameObject Player;
    public GameObject Flag;
    /// <summary>
    /// Frame counter shared by Update and EndlessUpdate; once it passes 100 it resets and
    /// FindClosestPlayer runs, so the search happens every 101 increments.
    /// </summary>
    int counterForRefreshingPlayer;


    public GameObject ChainsawCollider;
    /// <summary>
    /// Only read by GacyLeaderAI, as an early exit.
    /// </summary>
    public bool _isDead;

    public string mostRecentHit;
    public AudioSource audioSource;
    public AudioClip[] Clips;
    public AudioClip[] DeathClips;
    public bool spaceOutYForElevator;
    /// <summary>
    /// Height captured on enable; Moving walks the leader toward the player's x and z but keeps
    /// this y.
    /// </summary>
    float StartingY;
    private Animator CharacterAnimator;
    private Animator FlagAnimator;
    /// <summary>
    /// Sized to NumOfFollowers on enable and filled only for a leader; Dead null-checks entries
    /// because followers can be destroyed first.
    /// </summary>
    private GameObject[] Followers;
    /// <summary>
    /// Seconds accumulated while ordering or while a follower is in chainsaw reach; GiveOrders
    /// compares it against 0.04, 0.15 and 2.0, and the leader also hands it to the animator.
    /// </summary>
    private float ShootTimer;

    public enum GacyEnemy { GacyLeader, GacyFollower }
    public enum GacyLeaderStates { Idle, Moving, Attacking, Panicking, Dead }
    public enum GacyFollowerStates { Idle, Moving, Attacking, Panicking, Dead }

    public GacyLeaderStates _gacyLeaderStates;
    public GacyFollowerStates _gacyFollowerStates;

    public bool alreadyDoneDead;

    /// <summary>
    /// Remembers the last fire collider that set the burning flag, so a repeat contact with that
    /// same collider is ignored.
    /// </summary>
    public Collider alreadyHitThis;
    /// <summary>
    /// When true, Update's countdown no longer releases the freeze applied by AllStop.
    /// </summary>
    bool stoppedForGood;
    bool stopped;
    /// <summary>
    /// Seconds left before a temporary stop is lifted; AllStop sets it to 2.5.
    /// </summary>
    float stoppedTimer;

    public Color DamagedColor;

    //Boss specific
    public bool IsInBossLevel;
    WoodChipperScript woodChipper;

    float XDistance;
    /// <summary>
    /// Set by Panicking. Followers read their leader's copy to liberate themselves, and while it is
    /// set, collisions can kill this unit in OnCollisionEnter.
    /// </summary>
    bool PanicMode;
    /// <summary>
    /// Set by EndlessUpdate; makes Dead and Liberate report to the Endless Mode Manager.
    /// </summary>
    bool _endless;

    void OnEnable() {
        // The first target is the object tagged LeaderFlag; FindClosestPlayer replaces it with a
        // real player later.
        Player = GameObject.FindGameObjectWithTag("LeaderFlag");
        Target = Player;
        CharacterAnimator = GetComponent<Animator>();
        StartingY = transform.position.y;
        // Negative x scale faces the sprite the other way; later code only ever sets the sign of x
        // to flip facing.
        transform.localScale = new Vector3(-1.0f, 1, 1);
        Followers = new GameObject[NumOfFollowers];
        FindBoss();

        // Vertical offset that grows by a random 0–90 after each follower when
        // spaceOutYForElevator is set, so the first follower spawns at the spawn point's height
        // and each later one higher than the one before.
        float YSpace = 0;

        if (EnemyRank == GacyEnemy.GacyLeader) {
            Flag = transform.Find("Flag").gameObject;
            for (int i = 0; i < NumOfFollowers; i++) {
                GameObject FollowerA = null;
                if (useXForSpawning) {
                    // i / 2 is integer division, so followers step right one unit per pair: i = 0
                    // and 1 get +0, i = 2 and 3 get +1.
                    FollowerA = Instantiate(Follower, new Vector3(FollowerSpawnPoint.position.x + i / 2, FollowerSpawnPoint.position.y + YSpace, FollowerSpawnPoint.position.z), Quaternion.identity);
                }
                else {
                    // Otherwise followers line up along z, one unit apart.
                    FollowerA = Instantiate(Follower, new Vector3(FollowerSpawnPoint.position.x, FollowerSpawnPoint.position.y + YSpace, FollowerSpawnPoint.position.z + i), Quaternion.identity);
                }
                if (spaceOutYForElevator) {
                    YSpace += Random.Range(0.0f, 90.0f);
                }

                Followers[i] = FollowerA;
                // The follower AI reads Target, Health and PanicMode through this link.
                Followers[i].GetComponent<GacyGangScript>().Leader = gameObject;
                // A follower's own OnEnable runs during Instantiate, before these flags are
                // copied, so FindBoss is called again to cache the wood chipper that the
                // boss-level checks dereference every frame.
                if (IsInBossLevel) {
                    Followers[i].GetComponent<GacyGangScript>().IsInBossLevel = true;
                    Followers[i].GetComponent<GacyGangScript>().FindBoss();
                }
            }
            FindBoss();
        }
    }

    /// <summary>
    /// Freezes the rigidbody's position and rotation and zeroes Speed; the movement code also skips
    /// while stopped. Without permanent, Update lifts the freeze after 2.5 s and restores Speed to
    /// 3.
    /// </summary>
    void AllStop(bool permanent) {
        stopped = true;
        stoppedTimer = 2.5f;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY;
        Speed = 0;
        if (permanent) {
            stoppedForGood = true;
        }
    }

    /// <summary>
    /// Keeps the nearest object tagged Player as both Player and Target. Only players closer than
    /// 1000 units qualify, so if none does, both fields keep their previous values.
    /// </summary>
    void FindClosestPlayer() {
        GameObject[] Players = GameObject.FindGameObjectsWithTag("Player");

        float SmallestDistance = 1000.0f;

        foreach (GameObject player in Players) {
            if (SmallestDistance > Vector3.Distance(gameObject.transform.position, player.transform.position)) {
                SmallestDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
                Player = player;
                Target = player;
            }
        }
    }

    /// <summary>
    /// Caches the static WoodChipperScript.woodChipper only in a boss level; otherwise woodChipper
    /// stays unset.
    /// </summary>
    void FindBoss() {
        if (IsInBossLevel) {
            woodChipper = WoodChipperScript.woodChipper;
        }
    }

    void Update() {

        if (alreadyDoneDead) {
            return;
        }

        // After 2.5 s a temporary stop ends. Rotation stays frozen, position is free again, and
        // Speed goes back to 3.
        if (stopped && !stoppedForGood) {
            stoppedTimer -= Time.deltaTime;
            if (stoppedTimer < 0) {
                stopped = false;
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                Speed = 3;
            }
        }

        counterForRefreshingPlayer++;

        if(counterForRefreshingPlayer > 100) {
            counterForRefreshingPlayer = 0;
            FindClosestPlayer();
        }

        // AI is skipped entirely while the animator's IsDamaged or IsBurning flag is set, and
        // DamageRecover clears them. Leader AI also stops at zero health, but followers still
        // enter their AI so it can latch their death.
        if (!CharacterAnimator.GetBool("IsDamaged") && !CharacterAnimator.GetBool("IsBurning")) {
            if (EnemyRank == GacyEnemy.GacyLeader && Health > 0) {
                GacyLeaderAI();
            }
            else if (EnemyRank == GacyEnemy.GacyFollower) {
                // Any exception from the follower AI is discarded, so the boss check and
                // FlashWhite step below still run this frame.
                try { GacyFollowerAI(); } catch { }
            }
        }

        if (IsInBossLevel) {
            CheckIfBossIsDead();
        }
        if(Health <= 0) {
            GetComponent<FlashWhite>().enabled = false;
        }
    }

    void GacyLeaderAI() {    
            if(_isDead) {
            return;
        }
        
        if(Player == null) {
            FindClosestPlayer();
            Debug.Log("Player had to be reset by Gacy Leader");
        }

        // Despite its name, XDistance is the full 3D distance to Player, and every state method
        // reads this value for the current frame.
        XDistance = Vector3.Distance(this.transform.position, Player.transform.position);

        switch (_gacyLeaderStates) {

            case GacyLeaderStates.Idle:
                Idle();
                break;
            case GacyLeaderStates.Moving:
                Moving();
                break;
            case GacyLeaderStates.Attacking:
                Shooting();
                break;
            case GacyLeaderStates.Panicking:
                Panicking();
                break;
            case GacyLeaderStates.Dead:
                break;
        }

        // After the state step, a missing Target falls back to the leader's Flag, so Flip and
        // Shoot still have a position to use.
        if(Target == null) {
            Target = Flag;
        }

        CharacterAnimator.SetFloat("ShootTimer", ShootTimer);

        // In a boss level, the leader removes itself once the wood chipper reports it is dead.
        if (IsInBossLevel && woodChipper.IsDead) {
            Destroy(this.gameObject);
        }
    }


    /// <summary>
    /// Acts only when the player is more than 1 unit away, within XRange, and the leader is not
    /// shooting. In that case one of the first two branches always sends the leader to Moving, and
    /// when Speed is not positive it is pinned to 0 first.
    /// </summary>
    void Idle() {

        if (XDistance <= XRange && XDistance > 1 && !CharacterAnimator.GetBool("IsShooting")) { //if Player is in range and isnt too close
            Target = Player;
            if (Speed > 0) { //if Gacy leader is moving
                _gacyLeaderStates = GacyLeaderStates.Moving; //then go to moving
                CharacterAnimator.SetBool("IsMoving", true);
            }
            else if (XDistance <= 1 || Speed <= 0 || !CharacterAnimator.GetBool("IsMoving")) { //if player is too close or Gacy doesnt have speed
                Speed = 0;
                _gacyLeaderStates = GacyLeaderStates.Moving;
                CharacterAnimator.SetBool("IsMoving", true);
            }
            else if (XDistance <= XRange && standStill) { //if player is close and Gacy doesnt need to move
                IsOrdering = true;
                CharacterAnimator.SetBool("IsMoving", false);
                _gacyLeaderStates = GacyLeaderStates.Attacking; //then start attacking
            }
        }else if(XDistance >= 1 || (CharacterAnimator.GetBool("IsShooting"))) {
            
            Speed = 0;
            CharacterAnimator.SetBool("IsMoving", false);
        }
    }

    /// <summary>
    /// Runs two passes of distance bands each frame; the second pass is skipped in PanicMode.
    /// Between them, the bands stop the leader when far, switch to Attacking at 2–3 units, walk
    /// toward the player and back away below 2 units. Speed is assigned after each move, so the
    /// step taken uses the value from the previous frame: at 1.5 and 60 fps that is 0.025 units.
    /// </summary>
    void Moving() {

        Vector3 PlayerPosition = new Vector3(Player.transform.position.x, StartingY, Player.transform.position.z);
            // Beyond 10 units the leader stands still while staying in this state.
            if (XDistance > 10 || (standStill && XDistance > 17)) {
                Speed = 0;
                CharacterAnimator.SetBool("IsMoving", false);
            }
            else if ((XDistance < 3 && XDistance > 2) || standStill) {
                Speed = 0;
                IsOrdering = true;
                CharacterAnimator.SetBool("IsMoving", false);
                _gacyLeaderStates = GacyLeaderStates.Attacking;
                Flip(1.0f);
            }else if(!IsOrdering && XDistance < 10 && XDistance > 2 && !standStill) {
                if(!stopped) {
                    transform.position = Vector3.MoveTowards(transform.position, PlayerPosition, Speed * Time.deltaTime);
                Speed = 1.5f;
                CharacterAnimator.SetBool("IsMoving", true);
                   Speed = 1.5f;
                }
                

                Flip(1.0f);
            }else if(!IsOrdering && XDistance < 2 && !standStill) {
                if (!stopped) {
                    transform.position = Vector3.MoveTowards(transform.position, PlayerPosition, -Speed * Time.deltaTime);
                    CharacterAnimator.SetBool("IsMoving", true);
                    Speed = 1.5f;
                }
                Flip(-1.0f);
            }

            if (PanicMode) {
                return;
            }
            else if ((XDistance < 3 && XDistance > 2)) {
                Speed = 0;
                IsOrdering = true;
                CharacterAnimator.SetBool("IsMoving", false);
                _gacyLeaderStates = GacyLeaderStates.Attacking;
                Flip(1.0f);
            }
            else if (!IsOrdering && XDistance < 10 && XDistance > 6 && !standStill) {
                if(!stopped) {
                    transform.position = Vector3.MoveTowards(transform.position, PlayerPosition, Speed * Time.deltaTime);
                Speed = 1.5f;
                CharacterAnimator.SetBool("IsMoving", true);
                }
                Flip(1.0f);
            }
            else if (XDistance < 2 && !standStill) {
                if(!stopped) {
                    transform.position = Vector3.MoveTowards(transform.position, PlayerPosition, -Speed * Time.deltaTime);
                CharacterAnimator.SetBool("IsMoving", true);

                }
                Flip(-1.0f);
            }
        
    }

    /// <summary>
    /// Runs the unit along +x at 2 × Speed = 6 units per second and faces it with positive scale.
    /// For a follower, it also turns off the chainsaw collider.
    /// </summary>
    void Panicking() {
        if(!alreadyDoneDead) {
            PanicMode = true;
            Speed = 3;
            transform.position += new Vector3(2.0f, 0, 0) * (Speed * Time.deltaTime);
            transform.localScale = new Vector3(1, 1, 1);
            CharacterAnimator.SetBool("IsAttacking", false);
            if (EnemyRank == GacyEnemy.GacyFollower) {
                ChainsawCollider.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Advances ShootTimer and calls GiveOrders on either side of the player. If the player's x
    /// exactly equals the leader's, neither branch runs and the timer does not advance.
    /// </summary>
    void Shooting() {
        if (IsOrdering) {
            if (Player.transform.position.x < transform.position.x) {
                Speed = 0;
                ShootTimer += 1.0f * Time.deltaTime;
                GiveOrders();

            }
        }
        if (IsOrdering) {
            if (Player.transform.position.x > transform.position.x) {
                Speed = 0;
                ShootTimer += 1.0f * Time.deltaTime;
                GiveOrders();
            }
        }
    }

    /// <summary>
    /// dir 1 sets the x-scale sign from whether Target lies left or right, and dir -1 inverts that.
    /// Target must be non-null here.
    /// </summary>
    void Flip(float dir) {
        if (Target.transform.position.x < transform.position.x) {
            transform.localScale = new Vector3(-1 * dir, 1, 1);
        }
        else {
            transform.localScale = new Vector3(1 * dir, 1, 1);
        }
    }

    /// <summary>
    /// Relies on FindBoss having cached woodChipper.
    /// </summary>
    void CheckIfBossIsDead() {
        if (woodChipper.IsDead) {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Unlike PlayAudio, this always restarts the clip, even when it is already assigned.
    /// </summary>
    void GacyLeaderSFX(AudioClip GunSFX) {
        audioSource.clip = GunSFX;
        audioSource.Play();
    }

    /// <summary>
    /// Works from ShootTimer in seconds. Up to 0.04 s it plays Clips[0]. Past 0.15 s, with the
    /// player within 17 units, it raises IsShooting. From 2 s, a unit that is not standStill resets
    /// the timer and returns to Moving. For example, at 1.0 s within range the shooting branch
    /// runs. A standStill leader never leaves this state, and it plays the clip whenever the
    /// shooting branch does not apply.
    /// </summary>
    void GiveOrders() {
        
        if(alreadyDoneDead) {
            return;
        }

        if (IsOrdering) {
            Speed = 0;
            if (ShootTimer >= 2.0f && !standStill) {

                ShootTimer = 0;
                IsOrdering = false;
                CharacterAnimator.SetBool("IsMoving", false);
                _gacyLeaderStates = GacyLeaderStates.Moving;
            }
            else if (ShootTimer > 0.15f && XDistance < 17) {
                CharacterAnimator.SetBool("IsMoving", false);
                CharacterAnimator.SetBool("IsShooting", true);
            }
            
            else if(ShootTimer <= 0.04f || standStill) {
                PlayAudio(Clips[0]);
            }

            // Turns to face the player every ordering frame.
            if (Player.transform.position.x < transform.position.x) {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else {
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Spawns Bullet at BulletSpawnPoint with an impulse of magnitude 10. The direction is measured
    /// from the leader's own position to Target, not from the spawn point. IsShooting is cleared so
    /// GiveOrders can raise it again while the timer is still in its window. Both branches differ
    /// only in the final facing.
    /// </summary>
    public void Shoot() {
        if (Player.transform.position.x < transform.position.x) {
            var bullet = Instantiate(Bullet, BulletSpawnPoint.position, Quaternion.identity);
            bullet.GetComponent<Rigidbody>().AddForce((Target.transform.position - transform.position).normalized * 10, ForceMode.Impulse);
            Speed = 0;
            CharacterAnimator.SetBool("IsShooting", false);
            CharacterAnimator.SetBool("IsMoving", false);
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else {
            var bullet = Instantiate(Bullet, BulletSpawnPoint.position, Quaternion.identity);
            bullet.GetComponent<Rigidbody>().AddForce((Target.transform.position - transform.position).normalized * 10, ForceMode.Impulse);
            Speed = 0;
            CharacterAnimator.SetBool("IsShooting", false);
            CharacterAnimator.SetBool("IsMoving", false);
            transform.localScale = new Vector3(1, 1, 1);
        }
        GacyLeaderSFX(Clips[1]);
    }

    /// <summary>
    /// First latches death: at zero health, audio is disabled, the unit stops and it is marked
    /// done. After that, it runs the state switch, faces the player and follows the chase logic
    /// below.
    /// </summary>
    void GacyFollowerAI() {
        if(Health <= 0 || alreadyDoneDead) {
            audioSource.enabled = false;
            Speed = 0;
            alreadyDoneDead = true;
            GetComponent<SpriteRenderer>().color = Color.white;
        }

        if (alreadyDoneDead) {
            return;

        }

        switch (_gacyFollowerStates) {
            case GacyFollowerStates.Idle:
                FollowerIdle();
                break;
            case GacyFollowerStates.Moving:
                FollowerMoving();
                break;
            case GacyFollowerStates.Attacking:
                break;
            case GacyFollowerStates.Panicking:
                Panicking();
                break;
            case GacyFollowerStates.Dead:
                break;
        }

        if (PanicMode) {
            return;
        }

        // A follower without a target borrows its leader's.
        if(Target == null) {
            Target = Leader.GetComponent<GacyGangScript>().Target;
        }

        if (Leader == null) {
            Leader = GameObject.FindGameObjectWithTag("GacyLeader");
        }
        if (!PanicMode) {
            if (Player.transform.position.x < transform.position.x) {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else {
                transform.localScale = new Vector3(1, 1, 1);
            }
        }

            // Runs only while the leader is alive. If the leader is panicking, this follower
            // liberates itself and is destroyed.
            if (Leader.GetComponent<GacyGangScript>().Health > 0 && Leader != null) {
                // Follower distances use only the horizontal x gap.
                float XPositionDifference = Mathf.Abs(Player.transform.position.x - transform.position.x);
                if (Leader.GetComponent<GacyGangScript>().PanicMode) {
                    Liberate();
                    Destroy(this.gameObject);
                }
                // Within 5 units of x gap the chainsaw collider is switched on and its sound
                // plays.
                if (XPositionDifference < 5.0f && !PanicMode) {
                    PlayAudio(Clips[1]);
                    ChainsawCollider.SetActive(true);
                }
                // Chases while 0.7 < gap ≤ XRange, e.g. with XRange 8 and a gap of 3, it moves
                // toward the player's full 3D position at 2 units per second. Speed is set after
                // the move, as in the leader code.
                if (XPositionDifference <= XRange && XPositionDifference > 0.7f) {
                    if (Health > 0 && !stopped) {
                        transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, Speed * Time.deltaTime);
                        CharacterAnimator.SetBool("IsMoving", true);
                        Speed = 2.0f;
                    }
                }
                else {
                    CharacterAnimator.SetBool("IsMoving", false);
                    Speed = 0;
                    if(XPositionDifference > XRange) {
                        // Beyond XRange it plays Clips[0]; PlayAudio does not restart a clip that
                        // is already assigned.
                        PlayAudio(Clips[0]);
                    }
                }
                // Within 0.7 units of x gap the follower accumulates ShootTimer and shows its
                // attack animation; further out the timer resets to 0.
                if (XPositionDifference <= 0.7f && Health >= 0) {
                    ShootTimer += 1.0f * Time.deltaTime;
                    IsOrdering = false;
                    CharacterAnimator.SetBool("IsShooting", true);
                }
                else if (Health > 0) {
                    ShootTimer = 0.0f;
                    CharacterAnimator.SetBool("IsShooting", false);
                }
                else {
                    audioSource.enabled = false;
                    ChainsawCollider.SetActive(false);
            }
            }
        }

    void FollowerIdle() {

    }

    void FollowerMoving() {

    }

    

    //Damage Taken
    void AttackHit(int damageTaken = 5) {
        if (Health <= 0) {
            return;
        }
        if (Health > 0) {
            Health -= damageTaken;
            if (!CharacterAnimator.GetBool("IsBurning")) {
                Invoke("DamageRecover", 0.3f);
            }
            else {
                Invoke("DamageRecover", 3.0f);
                IsOrdering = false;
            }
            // Random.Range with int bounds excludes the upper bound, so any index of DeathClips
            // can be picked.
            PlayAudio(DeathClips[Random.Range(0, DeathClips.Length)]);
        }
    }

    /// <summary>
    /// After death only Clips[2] may play. A clip that is already assigned is not restarted, even
    /// if it has finished, until a different clip replaces it.
    /// </summary>
    void PlayAudio(AudioClip SFX) {
        if(alreadyDoneDead && SFX != Clips[2]) {
            return;
        }
        if (audioSource.clip != SFX) {
            audioSource.clip = SFX;
            audioSource.Play();
        }
    }

    /// <summary>
    /// Runs after the delay set by AttackHit. It either kills the unit or clears both animator
    /// flags, so Update resumes the AI.
    /// </summary>
    void DamageRecover() {
        GetComponent<SpriteRenderer>().color = Color.white;
        if (Health <= 0) {
            Dead();
        }
        else {
            CharacterAnimator.SetBool("IsDamaged", false);
            CharacterAnimator.SetBool("IsBurning", false);
            Speed = 0;
        }
    }

    private void OnCollisionEnter(Collision col) {

        // While panicking, touching anything other than the floor or a player projectile kills the
        // unit at once. This path sets the death state directly and skips Dead, so it liberates no
        // followers and sends no endless-mode report.
        if(PanicMode && Health > 0) {
            if(col.gameObject.tag != "floor" && col.gameObject.tag != "player_projectile") {
                CharacterAnimator.SetTrigger("IsDead");
                CharacterAnimator.SetInteger("DeathIndex", 1);
                _gacyLeaderStates = GacyLeaderStates.Dead;
                _gacyFollowerStates = GacyFollowerStates.Dead;
                alreadyDoneDead = true;
                CharacterAnimator.SetBool("IsDead", true);
                transform.localScale = new Vector3(1, 1, 1);
                audioSource.enabled = false;
                Health = 0;

                gameObject.layer = 21;
                GetComponent<CapsuleCollider>().center = new Vector3(0, 0.18f, 0);

                Debug.Log("Gacy died in the weird way");
            }
        }

        if (alreadyDoneDead) {
            return;
        }

        // Contact with anything on the Ignore Raycast layer deals 400 damage.
        if (col.collider.gameObject.layer == LayerMask.NameToLayer("Ignore Raycast")) {
            AttackHit(400);
        }
        // Fire contact sets burning once per collider; the else-if means a projectile counts as
        // damage only when it is not on the fire layer.
        if (col.collider.gameObject.layer == LayerMask.NameToLayer("fire")) {
            if (alreadyHitThis == col.collider) {
                return;
            }
            alreadyHitThis = col.collider;
            CharacterAnimator.SetBool("IsBurning", true);
        }


        else if (col.gameObject.tag == "player_projectile") {
            CharacterAnimator.SetBool("IsDamaged", true);
        }
    }

    /// <summary>
    /// Records the hit type and picks the animator's DeathIndex: brick 0, melee or wrench 1,
    /// uppercut 2, bomb 3 with a 0.07 upward nudge. Other strings leave the index unchanged, and
    /// during panic the index is left alone.
    /// </summary>
    void TypeHit(string hit) {
        mostRecentHit = hit;

        if (PanicMode) {
            return;
        }

        if (mostRecentHit == "brick") {
            CharacterAnimator.SetInteger("DeathIndex", 0);
        }
        if(mostRecentHit == "melee" || mostRecentHit == "wrench") {
            CharacterAnimator.SetInteger("DeathIndex", 1);
        }
        if (mostRecentHit == "uppercut") {
            CharacterAnimator.SetInteger("DeathIndex", 2);
        }
        
        if (mostRecentHit == "bomb") {
            CharacterAnimator.gameObject.transform.position = CharacterAnimator.gameObject.transform.position + Vector3.up*0.07f;
            CharacterAnimator.SetInteger("DeathIndex", 3);
        }

    }

    /// <summary>
    /// The early return applies only to leaders, so a follower can pass through this again.
    /// </summary>
    void Dead() {

        if(alreadyDoneDead && EnemyRank == GacyEnemy.GacyLeader){
            return;
        }
        alreadyDoneDead = true;
        CharacterAnimator.SetTrigger("IsDead");
        GetComponent<SpriteRenderer>().color = Color.white;
        GetComponent<CapsuleCollider>().center = new Vector3(0, 0.18f, 0);
        if (EnemyRank == GacyEnemy.GacyFollower) {
            ChainsawCollider.SetActive(false);
        }
        // The shared death sound Clips[2] plays only if at least one living follower was freed.
        bool PlayDeathSound = false;
        if (EnemyRank == GacyEnemy.GacyLeader) {
            Flag.SetActive(false);
            for(int i = 0; i < NumOfFollowers; i++) {
                if(Followers[i] != null) {
                    if (Followers[i].GetComponent<GacyGangScript>().Health > 0) {
                        Followers[i].GetComponent<GacyGangScript>().Liberate();
                        PlayDeathSound = true;
                    }
                }
            }
        }

        if (PlayDeathSound) {
            PlayAudio(Clips[2]);
        }

        if (EnemyRank == GacyEnemy.GacyFollower) {
            ChainsawCollider.gameObject.layer = 21;
            audioSource.enabled = false;
        }
        // Layer 21 is the same layer the panic death path assigns.
        gameObject.layer = 21;
        Speed = 0;
        Health = 0;

        // In endless mode the unit is reported and destroyed after 3 s; otherwise the body is left
        // in the scene.
        if(_endless) {
            GameObject Manager = GameObject.Find("Endless Mode Manager");
            Manager.GetComponent<EndlessModeManager>().RemoveFromList();
            Destroy(gameObject, 3.0f);
        }
    }

    /// <summary>
    /// Reached from a dying leader's Dead, from a follower whose leader panics, and through
    /// SendMessageUpwards from GacyLiberator. Outside endless mode, it fires the gacyLiberate
    /// dialog only if a TalkingHeadCanvasHolder exists. It always spawns a pooled good guy here,
    /// tells it to WhiteWash, and destroys this unit 0.3 s later.
    /// </summary>
    public void Liberate() {


        if (_endless) {
            GameObject Manager = GameObject.Find("Endless Mode Manager");
            Manager.GetComponent<EndlessModeManager>().RemoveFromList();
        }
        else if (GameObject.Find("TalkingHeadCanvasHolder") != null) {
            GameObject.Find("TalkingHeadCanvasHolder").GetComponent<TalkingHeadSystemLogic>().RunDialogEvent("gacyLiberate");
        }

        var tempGoodGuy = PoolMaster.SpawnReference("Good Guys", "Good Guy or Gal", transform.position, Quaternion.identity);
        tempGoodGuy.SendMessage("WhiteWash");
        Destroy(this.gameObject, 0.3f);
    }
    /// <summary>
    /// Switches the unit to endless mode: ranges of 1000 make every range check pass, and the
    /// leader state is forced to Moving. This shares Update's player-refresh counter, so if both
    /// run in a frame, the counter advances twice.
    /// </summary>
    public void EndlessUpdate() {

        counterForRefreshingPlayer++;

        if (counterForRefreshingPlayer > 100) {
            counterForRefreshingPlayer = 0;
            FindClosestPlayer();
        }

        _endless = true;
        XRange = 1000;
        ZRange = 1000;
        _gacyLeaderStates = GacyLeaderStates.Moving;
        
    }
}
