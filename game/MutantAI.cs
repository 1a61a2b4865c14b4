using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This is a state machine run from Update. It does nothing until TargetPlayer is set, and switches
/// states only after HasTransformed is true. AudioClips needs at least 10 entries, up to index 9.
/// </summary>
public class MutantAI : MonoBehaviour
{
    public GameObject VomitProjectile, MutantSlug, FollowerHead, RiotCopHead;
    public Transform SpawnPoint, SlugSpawnPoint, TargetPlayer, Player;
    public float Health, Speed, DistanceThreshold;
    private float Distance;
    public AudioClip[] AudioClips;
    public GameObject OtherAudioSource;
    public Color DamagedColor;
    public ParticleSystem GrossParticle;
    private Vector3 _startingPosition;
    private int AttackDecider;
    private bool quitYourShit, HasTransformed, IsAttacking, IsBurning, IsDead;

    private float AttackDuration, MoveTimer, MeleeAttackLengthTimer, VomitAttackLengthTimer, VomitBurstTimer, BurnTimer;
    private MenuLogic menuLogic;
    public string MutantType { get; set; } //this will come from the script that is spawning this mutant, added into the vomit before it is spawned in to make this object start at a specific state.
    public enum EnemyStates
    { Tranforming, Idle, Wandering, Moving, MeleeAttack, VomitAttack, Dying };

    public EnemyStates enemyStates;
    private bool stopped, stoppedForGood;
    private float stoppedLength;




    private bool _endless;

    //Components
    Rigidbody RB;
    Animator Anim;
    AudioSource audioSource;

    #region Starting and initializing virtual methods
    void Start()
    {
        // This is picked once per mutant and sets how long, from 1 to 4 seconds, every melee cycle
        // lasts.
        AttackDuration = Random.Range(1f, 4f);
        // Speed stays zero until the transformation ends, so the Moving state set by
        // FindClosestPlayer in Getproperties cannot move it yet.
        Speed = 0;
        Getproperties();
        RB.isKinematic = true; //turn this off when spawning the mutant 
        _startingPosition = this.transform.position;

        // The spawner sets MutantType before Start runs. Null means a plain mutant that skips the
        // transformation sequence.
        if (MutantType != null) //if it doesnt fit into one of those types, then its a normal mutant. 
        {
            
            StartCoroutine(GetMutantType(MutantType));
        }
        else //its against my religion to use else if unless I dont want the exception version of it. other wise I leave an empty else.
        {
            Anim.SetTrigger("DefaultTransform"); //prepares the trigger for the transformation animation.
            enemyStates = EnemyStates.Idle;
            HasTransformed = true;
            Speed = Random.Range(2.7f, 5.2f);

            FindClosestPlayer(); //violates both SRP and OCP, but only in this particular situation.Low cost approach.
        }
    }

    /// <summary>
    /// The net calls this by name through SendMessage without requiring a receiver, so a rename
    /// would fail silently. Speed is zeroed here and is not restored in this method.
    /// </summary>
    private void AllStop(bool permanent)
    {
        stoppedLength = 3f;
        stopped = true;
        if (permanent)
        {
            stoppedForGood = true;
        }
        Speed = 0;
    }

    private void Getproperties()
    {
        //-----------Properties--------------------//
        RB = GetComponent<Rigidbody>();
        Anim = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
        menuLogic = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
        FindClosestPlayer();

    }

    private IEnumerator GetMutantType(string type)
    {
        yield return new WaitForSeconds(0.01f);
        OtherAudioSource.SetActive(true);
        Anim.SetTrigger(type);
        // The head is thrown at 1.6 s, just before the transformation ends at 1.75 s.
        StartCoroutine(TriggerSpawnHead(1.6f, type));
        enemyStates = EnemyStates.Tranforming;
        StartCoroutine(TransformationDone(1.75f));
    }

    public IEnumerator TriggerSpawnHead(float _seconds, string type)
    {
        yield return new WaitForSeconds(_seconds);
        SpawnHead(type);
    }

    public void SpawnHead(string type)
    {

        // The integer range excludes its maximum, so dir runs from -10 to 10. It drives both the
        // sideways impulse and the spin, and 0 sends the head straight up.
        int dir = Random.Range(-10,11);

        if (type == "FollowerTransformation")
        {
            GameObject Head = Instantiate(FollowerHead, new Vector3(transform.position.x, transform.position.y + 3, transform.position.z), Quaternion.identity);
            Head.GetComponent<Rigidbody>().AddForce(new Vector3(dir, 5, 0), ForceMode.Impulse);
            Head.GetComponent<Rigidbody>().AddTorque(new Vector3(0,0,dir));
        }
        else
        {
            GameObject Head = Instantiate(RiotCopHead, new Vector3(transform.position.x, transform.position.y + 3, transform.position.z), Quaternion.identity);
            Head.GetComponent<Rigidbody>().AddForce(new Vector3(dir, 5, 0), ForceMode.Impulse);
            Head.GetComponent<Rigidbody>().AddTorque(new Vector3(0,0,dir));

        }
    }

    private IEnumerator TransformationDone (float Seconds)
    {
        yield return new WaitForSeconds(Seconds);
        PlaySFX(AudioClips[5], false);
        HasTransformed = true;
        enemyStates = EnemyStates.Moving;
        Speed = Random.Range(2.6f, 5.3f);
        PlaySFX(AudioClips[2], true);
    }

    /// <summary>
    /// Only players closer than 1000 units count. If none is found, Player and TargetPlayer keep
    /// their old values. Finding a player always forces the Moving state.
    /// </summary>
    private void FindClosestPlayer() //note the single responsibility principles are being violated here.
    {
        GameObject[] allGameObjects = GameObject.FindGameObjectsWithTag("Player");
        float possibleTarget = 1000f;

        foreach (GameObject possibleClosestPlayers in allGameObjects)
        {
            if (possibleTarget > Vector3.Distance(gameObject.transform.position, possibleClosestPlayers.transform.position))
            {
                possibleTarget = Vector3.Distance(gameObject.transform.position, possibleClosestPlayers.transform.position);
                Player = possibleClosestPlayers.transform;
                TargetPlayer = Player;
                enemyStates = EnemyStates.Moving;
                TransformationDone(0.3f);
                
            }
        }

        TransformationDone(0.1f);

    }

    #endregion
    #region MonoBehavior overide methods

    void Update()
    {
        // A permanent stop never counts down.
        if (stopped && !stoppedForGood)
        {
            stoppedLength -= Time.deltaTime;
            if (stoppedLength < 0)
            {
                stopped = false;
            }
        }
        // DisableBoth sets this flag and freezes all behaviour.
        if (!quitYourShit) // if the game on level 3 is over, quitYourShit is set to true. 
        {
            
            // Without a target, no state, facing or burn update runs.
            if(TargetPlayer == null)
            {
                return;
            }
            else
            {
                Distance = Vector3.Distance(this.transform.position, TargetPlayer.position);
                StateChecker();
                Facing();
                CheckBurnState();
            }
        }
    }
    #endregion

    #region Any method that is not inheritted.

    public void DisableBoth()
    {
        // Moving to the "bg" sorting layer draws the body behind the rest for its last 2 seconds.
        GetComponent<Renderer>().sortingLayerName = "bg";
        Anim.enabled = false;
        quitYourShit = true;
        Destroy(this.gameObject, 2f);

    }

    private void Facing()
    {
        if (IsDead)
        {
            return;
        }

        // At scale +1 the sprite faces left. When the x values are equal, the last facing is kept.
        if (TargetPlayer.position.x < this.transform.position.x)
        {
            this.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (TargetPlayer.position.x > this.transform.position.x)
        {
            this.transform.localScale = new Vector3(-1, 1, 1);
        }
    }

    private float AllPurposeTimer(float Timer)
    {
        Timer += Time.deltaTime;
        return Timer;
    }

    void CheckStates()
    {
        if (IsDead)
        {
            IsAttacking = false;
            enemyStates = EnemyStates.Dying;
            StartDeath();
        }

        if (IsDead) //if its dead dont do the next commands since it can still be attacking if it is in both attack states at the same time.
        { return; }

        PlaySFX(AudioClips[1], true); //plays a snake creeping nose when its in attack mode.

        // Distance is never negative. The mutant keeps approaching until it is within half of
        // DistanceThreshold, e.g. a threshold of 6 starts attacks inside 3 units.
        if (Mathf.Abs(Distance) > DistanceThreshold / 2) //the more to the right the number is, the closer the mutant has to be before it actually comes close.
        {
            PlaySFX(AudioClips[2], true);
            enemyStates = EnemyStates.Moving;
            IsAttacking = false;
        }
        else
        {
            // The attacks alternate 1, 2, 1, 2. Because the counter starts at 0, the first attack
            // is always melee.
            AttackDecider++;
            if (AttackDecider > 2)
            {
                AttackDecider = 1;
            }

            IsAttacking = true;

            if (AttackDecider == 1)
            {
                enemyStates = EnemyStates.MeleeAttack;

                PlaySFX(AudioClips[4], false);
            }
            else
            {
                enemyStates = EnemyStates.VomitAttack;

                PlaySFX(AudioClips[9], false);
            }
        }
    }

    private void StateChecker()
    {
        if (!HasTransformed)
        {
            return; //dont do anything since its not been triggered yet.
        }
        switch(enemyStates)
        {
            case EnemyStates.Tranforming:
                //Do nothing since this occurs in other methods to have a different rate of time to do these.
                break;
            case EnemyStates.Idle:
                Idling();
                break;
            case EnemyStates.Moving:
                Moving();
                break;
            case EnemyStates.Wandering:
                Wandering();
                break;
            case EnemyStates.MeleeAttack:
                MeleeAttack();
                break;
            case EnemyStates.VomitAttack:
                VomitAttack();
                break;
            case EnemyStates.Dying:
            //Nothing here, the animation and effects have started in start death.
                break;

        }

        if(menuLogic.isOver)
        {
            audioSource.mute = true;
        }
    }

    private void MeleeAttack()
    {
        MeleeAttackLengthTimer = AllPurposeTimer(MeleeAttackLengthTimer);
        // The attack animation flag is held only for the first 0.87 s of each melee cycle.
        if (MeleeAttackLengthTimer < 0.87f)
        {
            Anim.SetBool("IsAttacking", true); //animation for attacking starts here. 
        }
        else
        {
            Anim.SetBool("IsAttacking", false);
        }

        // The timer resets only here. Re-targeting comes before CheckStates so the new distance
        // decides the next state.
        if (MeleeAttackLengthTimer > AttackDuration)//attack duration between 1 second to 4. 
        { 
            
            MeleeAttackLengthTimer = 0;
            FindClosestPlayer();
            CheckStates();
        }

    }

    private void VomitAttack()
    {
        VomitAttackLengthTimer = AllPurposeTimer(VomitAttackLengthTimer);
        VomitBurstTimer = AllPurposeTimer(VomitBurstTimer);

        // The vomit cycle runs like this: animation from 0 to 1.75 s, projectiles from 0.75 to
        // 1.75 s, then a wait until 3 s before re-evaluating.
        if (VomitAttackLengthTimer >= 0 && VomitAttackLengthTimer < 1.75) //1.7 is roughly the amount of time it takes to play through the whole vomit animation 
        {
            Anim.SetBool("IsVomiting", true);//starts the animation for vomiting.

            if (VomitAttackLengthTimer > 0.75 && VomitAttackLengthTimer < 1.75)
            {
                // This narrow 0.02 s window starts the looping sound near the start of the burst
                // rather than every frame.
                if (VomitAttackLengthTimer > 0.75 && VomitAttackLengthTimer < 0.77f)
                {
                    PlaySFX(AudioClips[7], true); //only playing the sfx, since the animation starts at 0.67 seconds in.
                }

                // VomitAimer resets this timer. At 60 fps each frame exceeds 0.01 s, so the
                // effective limit is one projectile per frame.
                if (VomitBurstTimer > 0.01f) //only allow a burst of vomit every 0.01 seconds.
                {
                    VomitAimer();
                }
            }
        }
        else
        {
            Anim.SetBool("IsVomiting", false);

        }

        if(VomitAttackLengthTimer > 3f) //this is where the attack ends.
        {

            VomitAttackLengthTimer = 0;
            FindClosestPlayer();
            CheckStates();
        }

    }

    void VomitAimer()
    {
        VomitBurstTimer = 0;
        GameObject vomit = Instantiate(VomitProjectile, SpawnPoint.position, Quaternion.identity);

        // The direction is normalized, so the 50 impulse is the same at any distance.
        Vector3 dir = TargetPlayer.transform.position - vomit.transform.position;
        dir = dir.normalized;

        RB.AddForce(dir * 2);
        vomit.GetComponent<Rigidbody>().AddForce(dir * 50, ForceMode.Impulse);

        // The projectile sprite is turned 180 degrees when the target is to the right.
        if(TargetPlayer.position.x > transform.position.x)
        {
            vomit.transform.rotation = Quaternion.Euler(0, 0, 180);
        }
        else
        {
            vomit.transform.rotation = Quaternion.Euler(0, 0, 0);

        }

    }

    private void Idling()
    {
        Anim.SetBool("IsMoving", false);
        float Dist = Vector3.Distance(this.transform.position, TargetPlayer.position);
        // An idle mutant wakes when a target is within 10 units.
        if (Dist < 10)
        {
            enemyStates = EnemyStates.Moving;
        }

    }

    private void Moving()
    {
        if (IsAttacking)
        {
            return;
        }
        

        float Dist = Vector3.Distance(this.transform.position, _startingPosition);

        // There is about a 2% chance each frame to switch to a closer player.
        if (Random.Range(0f, 1f) > 0.98f)
        {
            FindClosestPlayer();
        }
        
        if (Mathf.Abs(Distance) > DistanceThreshold / 2) //the more to the right the number is, the closer the mutant has to be before it actually comes close.
        {
            Anim.SetBool("IsMoving", true);

            if (TargetPlayer.position.x < this.transform.position.x)
            {
               transform.position += new Vector3(-Speed, 0, 0) * Time.deltaTime;
            }
            else
            {
                this.transform.position += new Vector3(Speed, 0, 0) * Time.deltaTime;
            }

            // Depth movement runs at 35% of the horizontal speed.
            if (TargetPlayer.position.z < this.transform.position.z)
            {
                transform.position += new Vector3(0, 0, -Speed * 0.35f) * Time.deltaTime;
            }
            else
            {
                this.transform.position += new Vector3(0, 0, Speed * 0.35f) * Time.deltaTime;
            }



        }
        else
        {
            Anim.SetBool("IsMoving", false);
            CheckStates();
        }
    }

    private void Wandering()
    {
        float Dist = 0;
        if (!stopped)
        {
            Dist = Vector3.Distance(this.transform.position, _startingPosition);
            this.transform.position = Vector3.MoveTowards(this.transform.position, _startingPosition, Speed * Time.deltaTime);
        }
        // Dist stays 0 while stopped, so a stopped wanderer drops straight to Idle.
        if (Dist < 1)
        {
            enemyStates = EnemyStates.Idle;
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if(IsDead)
        {
            return;
        }
        // Each hit by fire restarts the 5 second burn timer.
        if(col.collider.gameObject.name == "BouncyFire")
        {
            IsBurning = true;
            BurnTimer = 0;
            Anim.SetBool("IsBurning", true);
        }
        else if(col.gameObject.layer == LayerMask.NameToLayer("decoration") || col.gameObject.name.Contains("ToxicBarrel") || col.gameObject.name.Contains("FireBarrel") || col.gameObject.name.Contains("APC"))
        {
            // Decorations and barrels touched by the mutant take 150 damage. Objects without
            // AttackHit are skipped.
            col.gameObject.SendMessage("AttackHit", 150f, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2")
        {
            other.SendMessage("AttackHit", 1f);
        }
    }
    private void AttackHit(float DamageTaken)
    {
        if (IsDead)
        {
            return;
        }
        // Incoming damage is scaled by 1.5, e.g. 10 becomes 15.
        Health -= DamageTaken * 1.5f;//made the damage be amplified when hit by the player.
        Anim.SetTrigger("IsHit");
        PlaySFX(AudioClips[3], false);

        // DamageRecover resets the sprite colour to white after 1 second, even if a later hit
        // lands.
        StartCoroutine(DamageRecover(1));

        if (Health <= 0)
        {
            IsDead = true;
            CheckStates();
        }
    }

    private IEnumerator DamageRecover(float NumberOfSeconds)
    {
        yield return new WaitForSeconds(NumberOfSeconds);
        this.GetComponent<SpriteRenderer>().color = Color.white;
    }

    void CheckBurnState()
    {
        if (IsBurning)
        {
            BurnTimer += Time.deltaTime;
            if (BurnTimer >= 5)
            {
                IsBurning = false;
                Anim.SetBool("IsBurning", false);

            }
        }
    }

    private void PlaySFX(AudioClip SFXtoPlay, bool IsLooping)
    {
        audioSource.clip = SFXtoPlay;
        audioSource.Play();

        audioSource.loop = IsLooping;
    }


    public void PlayParticle() //to play when the cim moan happens, called within the cim moan animation
    {
        GrossParticle.Play();
    }


    /// <summary>
    /// The body is removed from menuLogic.Mutants first. A burning body is destroyed after 3.5 s
    /// and keeps its collider and rigidbody. Any other body becomes a trigger and loses its
    /// rigidbody.
    /// </summary>
    private void StartDeath()
    {
        
        if (!IsDead)
        {
            return;
        }

        audioSource.mute = true;
        Anim.SetTrigger("Death");
        Anim.SetBool("IsDead", true);

        menuLogic.Mutants.Remove(this.gameObject);

        if (IsBurning)
        {
            Destroy(this.gameObject, 3.5f);

            PlaySFX(AudioClips[6], false);
        }

        // In endless mode the manager's count is lowered once per death.
        if (_endless)
        {
            
            GameObject GM = GameObject.Find("Endless Mode Manager");
            GM.GetComponent<EndlessModeManager>().RemoveFromList();

        }

        if (IsBurning)
        {
            return;
        }

        PlaySFX(AudioClips[0], false);
        GetComponent<CapsuleCollider>().isTrigger = true;
        Destroy(RB);


    }

    private IEnumerator SpawnSlugs (float NumberOfSeconds)
    {
        yield return new WaitForSeconds(NumberOfSeconds);

        // The two slugs appear 2 units in front of and behind the spawn point in depth.
        GameObject SmlMutant1 = Instantiate(MutantSlug, new Vector3(SlugSpawnPoint.position.x, SlugSpawnPoint.position.y, SlugSpawnPoint.position.z - 2), Quaternion.identity);
        GameObject SmlMutant2 = Instantiate(MutantSlug, new Vector3(SlugSpawnPoint.position.x, SlugSpawnPoint.position.y, SlugSpawnPoint.position.z + 2), Quaternion.identity);
    }

    /// <summary>
    /// This is called by the spawner to target a player right away and report the death back to the
    /// endless manager.
    /// </summary>
    public void EndlessUpdate()
    {
        FindClosestPlayer();
        _endless = true;
    }
    #endregion
}
