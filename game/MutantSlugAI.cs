/*
 * Drives a small enemy that crawls toward a target along x and z and, once close, leaps at it with
 * a physics impulse, dealing contact damage only mid-jump. Update caches the distance and turns
 * the sprite, then StateChecker runs the handler for the current state. Moving and JumpReset call
 * CheckStates, which picks between Moving and Jump and also runs the one-time death step. Death
 * comes from lost health or from a random 14 to 25 second timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MutantSlugAI : MonoBehaviour
{

    public Transform Player, TargetPlayer;
    public float Health, Speed, DistanceThreshold;
    private float Distance;
    public AudioClip[] audioClips;
    
    public Color DamagedColor;
    private float dir, StartingYPosition;
    private bool IsAttacking, IsDead, OfficiallyDead;


    //Components
    Rigidbody RB;
    Animator Anim;
    AudioSource audioSource;

    public enum EnemyStates
    { Moving, Jump, Dying };
    public EnemyStates enemyStates = EnemyStates.Moving;

    #region Starting and initializing virtual methods

    private void Start()
    {
        // The first target is the object tagged LeaderFlag; only FindClosestPlayer switches to
        // Player-tagged objects.
        Player = GameObject.FindGameObjectWithTag("LeaderFlag").transform;
        TargetPlayer = Player;
        StartingYPosition = transform.position.y;
        GetProperties();

        // This timer kills the slug through CheckStates whatever its remaining health.
        StartCoroutine(TimedDeath(Random.Range(14f, 25f)));
        PlaySFX(audioClips[3], true);//this is looping    
    }
    private void FindClosestPlayer() //note the single responsibility principles are being violated here.
    {
        GameObject[] allGameObjects = GameObject.FindGameObjectsWithTag("Player");
        // Only players nearer than 1000 units can win; if none are, Player, TargetPlayer and the
        // state keep their old values.
        float possibleTarget = 1000f;

        foreach (GameObject possibleClosestPlayers in allGameObjects)
        {
            if (possibleTarget > Vector3.Distance(gameObject.transform.position, possibleClosestPlayers.transform.position))
            {
                possibleTarget = Vector3.Distance(gameObject.transform.position, possibleClosestPlayers.transform.position);
                Player = possibleClosestPlayers.transform;
                TargetPlayer = Player;
                enemyStates = EnemyStates.Moving;

            }
        }
    }

    private IEnumerator TimedDeath (float seconds)
    {
        yield return new WaitForSeconds(seconds);

        IsDead = true;
        CheckStates();
    }

    private void GetProperties()
    {
        //-----------Properties--------------------//
        RB = GetComponent<Rigidbody>();
        Anim = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
    }
    #endregion

    #region MonoBehavior overide methods

    private void Update()
    {
        // TargetPlayer is read every frame, so Start must assign it before the first Update.
        Distance = Vector3.Distance(transform.position, TargetPlayer.position);
        Facing();

        StateChecker();
    }
    #endregion

    #region Any method that is not inheritted.

    /// <summary>
    /// Returns true only while vertical velocity is exactly zero.
    /// </summary>
    bool IsAbleToJump()
    {
        if (RB.velocity.y == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private void Facing()
    {
        if (IsDead)
        {
            return;
        }

        if (TargetPlayer.position.x < transform.position.x)
        {
            transform.localScale = new Vector3(1, 1, 1);
            // When the x positions are equal, dir keeps its last value; if that happens before any
            // other frame, dir is still 0 and Jump pushes straight up.
            dir = -1;
        }
        else if (TargetPlayer.position.x > transform.position.x)
        {
            transform.localScale = new Vector3(-1, 1, 1);
            dir = 1;
        }
    }

    void CheckStates()
    {

        // OfficiallyDead lets this block run once even if both TimedDeath and AttackHit set
        // IsDead.
        if (IsDead && !OfficiallyDead)
        {
            OfficiallyDead = true;
            IsAttacking = false;
            Anim.SetTrigger("IsDead");
            transform.position = new Vector3(transform.position.x, 1.25f, transform.position.z);
            enemyStates = EnemyStates.Dying;
        }

        if (IsDead) //if its dead dont do the next commands since it can still be attacking if it is in both attack states at the same time.
        { return; }

        PlaySFX(audioClips[3], true); //plays a snake creeping nose when its in attack mode.

        // A third of the threshold decides the leap: with DistanceThreshold 9, the slug jumps once
        // within 3 units.
        if (Mathf.Abs(Distance) > DistanceThreshold / 3) //the more to the right the number is, the closer the mutant has to be before it actually comes close.
        {
            enemyStates = EnemyStates.Moving;
        }
        else
        {
            enemyStates = EnemyStates.Jump;
        }

    }


    private void StateChecker()
    {
        // In Dying nothing runs, and Facing also returns early, so the slug stops turning.
        switch (enemyStates)
        {
            case EnemyStates.Moving:
                Moving();
                break;

            case EnemyStates.Jump:
                    Jump(dir);
                break;

            case EnemyStates.Dying:
                
                break;
        }
    }

    private void Moving()
    {
        if (IsAttacking)
        {
            return;
        }

        Anim.SetBool("IsJumping", false); //returns the animation to default to signify the end of attack
        
        if (Mathf.Abs(Distance) > DistanceThreshold / 3) //the more to the right the number is, the closer the mutant has to be before it actually comes close.
        {
            if (TargetPlayer.position.x < this.transform.position.x)
            {
                transform.position += new Vector3(-Speed, 0, 0) * Time.deltaTime;
            }
            else
            {
                this.transform.position += new Vector3(Speed, 0, 0) * Time.deltaTime;
            }

            if (TargetPlayer.position.z < this.transform.position.z)
            {
                transform.position += new Vector3(0, 0, -Speed * 0.5f) * Time.deltaTime;
            }
            else
            {
                this.transform.position += new Vector3(0, 0, Speed * 0.5f) * Time.deltaTime;
            }

        }
        else
        {

            CheckStates();
        }
    }

    /// <summary>
    /// Jump is called every frame while in the Jump state; the IsAttacking gate makes each leap
    /// apply only one impulse.
    /// </summary>
    private void Jump(float Xdir)
    {
        if (!IsAttacking)
        {
            IsAttacking = true;
            Anim.SetBool("IsJumping", true); //starts the animation.
            
            // With Xdir -1 the impulse is (-7, 30, 0): mostly upward, with a small push toward the
            // target.
            RB.AddForce(new Vector3(7 * Xdir, 30, 0), ForceMode.Impulse);
            
            StartCoroutine(JumpReset(0.5f));

            PlaySFX(audioClips[2], false);
        }
    }

    /// <summary>
    /// After half a second the slug may jump again: if the target is still within range,
    /// CheckStates sets Jump and the next frame leaps.
    /// </summary>
    private IEnumerator JumpReset(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        IsAttacking = false;
        Anim.SetBool("IsJumping", true);
        CheckStates();
    }

    private void OnCollisionEnter(Collision col)
    {
        // IsAttacking is true only during the 0.5 second jump window, so touching a player outside
        // it deals nothing.
        if (IsAttacking)
        {
            if (col.gameObject.tag == "Player" || col.gameObject.tag == "follower1" || col.gameObject.tag == "follower2")
            {
                col.gameObject.SendMessage("AttackHit", 1f);
            }
        }
    }
    /// <summary>
    /// Once IsDead is set, further hits are ignored, so a dead slug plays no hit sound or
    /// animation.
    /// </summary>
    private void AttackHit(float DamageTaken)
    {
        if (IsDead)
        {
            return;
        }
        Health -= DamageTaken;
        Anim.SetTrigger("IsHit");
        PlaySFX(audioClips[0], false);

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



    /// <summary>
    /// Burning goes through AttackHit, so it keeps the same dead check and death handling.
    /// </summary>
    private void Burning()
    {
        AttackHit(5);
        Debug.Log("Burnng");
    }

    /// <summary>
    /// All clips share one AudioSource, so each call cuts off whatever was playing.
    /// </summary>
    private void PlaySFX(AudioClip SFXtoPlay, bool IsLooping)
    {
        audioSource.clip = SFXtoPlay;
        audioSource.Play();
        audioSource.loop = IsLooping;
    }


    public void Death()
    {
        // NetLogic skips colliders on layer 21, so nets stop affecting the slug after this.
        gameObject.layer = 21;

        PlaySFX(audioClips[1], false);
        GetComponent<BoxCollider>().isTrigger = true;
        RB.isKinematic = true;

    }
    #endregion
}
