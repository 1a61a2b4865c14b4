/*
 * Runs a boss mech as a state machine driven from Update. In Idle it faces its target and, every 3
 * seconds, alternates between a laser volley and a jump attack; it switches to Moving whenever the
 * target is more than 10 units away. The target is the object tagged "LeaderFlag", found once at
 * start. The LaserAttack and Jumping handlers only set animator flags and track timers: launching
 * the jump, firing blasts and ending the volley happen in separate methods, none of which
 * StateChecker's handlers call. Damage flashes every sprite part, and lethal damage triggers the
 * death animation and the Dying state, which does nothing per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BGEMechScript : MonoBehaviour
{
    public enum EnemyStates
    {
        Idle,
        Moving,
        LaserAttack,
        Jumping,
        Landing,
        Dying
    }

    /// <summary>
    /// Read every frame by StateChecker; Landing has no case there.
    /// </summary>
    public EnemyStates enemyStates;

    public float Health;
    public float Speed;

    public Transform TargetPlayer;

    public GameObject BlastProjectile;

    /////////Attack Stuff//////////
    public Transform[] LaserCharges;
    public Transform[] LaserSpawnPoints;

    /////////Damage Taking and Death Stuff//////////
    public SpriteRenderer[] MechParts;
    private bool IsDead;
    public Color DamageColor;
    /// <summary>
    /// Only the first element is spawned on death.
    /// </summary>
    public GameObject[] DeprisParts;

    //Explosion Stuff//
    public GameObject BigExplosion;

    /////////Audio Stuff//////////
    public AudioClip[] Clips;

    /////////Miscellaneous///////////
    private int AttackIndex;

    private float DistanceFromPlayer;

    /// <summary>
    /// Grows only while Idle and is reset to 0 each time an attack is chosen.
    /// </summary>
    private float AttackDecideTimer;
    /// <summary>
    /// Starts counting as soon as the Jumping state runs, not when the impulse is applied, and is
    /// reset on landing.
    /// </summary>
    private float JumpTimer;

    private bool IsJumping;

    /// <summary>
    /// Captured when an attack is chosen, so the jump heads for where the target stood then, not
    /// where it is mid-jump.
    /// </summary>
    private Vector3 JumpDestination;

    private Rigidbody RB;
    private Animator anim;
    private AudioSource audioSource;

    public AudioSource ShoulderSource;

    void Start()
    {
        GetProperties();
    }

    void GetProperties()
    {
        // FindGameObjectWithTag returns null when nothing carries the tag, so reading transform
        // here then throws.
        TargetPlayer = GameObject.FindGameObjectWithTag("LeaderFlag").transform;

        RB = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
    }

    void Facing()
    {
        //Make boss face player's direction by simply flipping body's local X axis, so the body, shoulders and legs are looking the right way.

        if (TargetPlayer.position.x < transform.position.x)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }

        else
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
    }

    void Distance()
    {
        DistanceFromPlayer = Vector3.Distance(transform.position, TargetPlayer.position);
    }

    void Update()
    {
        StateChecker();
    }

    void StateChecker()
    {
        switch (enemyStates)
        {
            case EnemyStates.Idle:
                DecidingAttack();
                break;
            case EnemyStates.Moving:
                MovingTowardsPlayer();
                break;
            case EnemyStates.LaserAttack:
                LaserAttack();
                break;
            case EnemyStates.Jumping:
                PrepareJump();
                break;
            case EnemyStates.Dying:
                break;
        }
    }

    void DecidingAttack()
    {
        //Face player since in still position//

        Facing();

        Distance();

        // Restores the drag that JumpTowardsPlayer sets to zero, slowing leftover motion while
        // standing.
        RB.drag = 2.5f;

        AttackDecideTimer = AllPurposeTimer(AttackDecideTimer);

        // This switch to Moving is overwritten in the same frame if the timer also passes 3
        // seconds; the attack wins.
        if (DistanceFromPlayer > 10)
        {
            enemyStates = EnemyStates.Moving;
        }

        //Prepare for building up attack and switch state to move towards player if both attack and jump are nearly ready for use//
        //upon being ready to switch states from still to moving, reset attack timer//

        if (AttackDecideTimer > 3)
        {
            AttackIndex++;

            AttackDecideTimer = 0;

            // AttackIndex runs 1, 2, 3 and so on, so the first attack is a laser volley, the
            // second a jump, and they alternate from there.
            if (AttackIndex % 2 == 0)
            {
                enemyStates = EnemyStates.Jumping;
                PlaySFX(Clips[0]);
                ShoulderSource.clip = Clips[4];
                ShoulderSource.Play();
            }

            else
            {
                enemyStates = EnemyStates.LaserAttack;
                PlaySFX(Clips[1]);
            }

            // Set for both attacks but read only while jumping.
            JumpDestination = TargetPlayer.position;
        }
    }

    //Boss has now moved towards player, ready to attack from distance//

    void MovingTowardsPlayer()
    {
        Facing();

        Distance();

        RB.isKinematic = false;

        if (DistanceFromPlayer > 10)
        {
            anim.SetBool("IsMoving", true);

            // Walks at Speed + 1 units per second, faster than the jump's Speed, and stops at 10
            // units.
            transform.position = Vector3.MoveTowards(transform.position, TargetPlayer.position, (Speed + 1) * Time.deltaTime);
        }

        else
        {
            anim.SetBool("IsMoving", false);
            enemyStates = EnemyStates.Idle;
        }
    }

    /// <summary>
    /// Only raises the animator flag each frame; the state stays LaserAttack until ResetLaserStates
    /// or lethal damage changes it.
    /// </summary>
    void LaserAttack()
    {
        anim.SetBool("IsAttacking", true);
    }

    void PrepareJump()
    {
        anim.SetBool("IsJumping", true);

        JumpTimer = AllPurposeTimer(JumpTimer);

        // Until JumpTowardsPlayer sets IsJumping, the mech holds in the jump animation while
        // JumpTimer keeps running.
        if (IsJumping)
        {
            transform.position = Vector3.MoveTowards(transform.position, JumpDestination, Speed * Time.deltaTime);

            if(JumpTimer > 2)
            {
                // Landing is detected only when vertical velocity is exactly zero after more than
                // 2 seconds; mass then returns to 190 and drag is restored once Idle runs.
                if (RB.velocity.y == 0)
                {
                    anim.SetBool("IsJumping", false);

                    RB.mass = 190;

                    IsJumping = false;

                    JumpTimer = 0;

                    PlaySFX(Clips[6]);

                    ScreenShake.screenshake.CameraShake(1f, 1f);

                    enemyStates = EnemyStates.Idle;
                }
            }
        }
    }

    /// <summary>
    /// With mass cut to 1 and drag at 0, the upward impulse of 20 gives about 20 units per second
    /// of vertical speed, while PrepareJump carries the mech toward JumpDestination.
    /// </summary>
    public void JumpTowardsPlayer()
    {
        PlaySFX(Clips[7]);

        IsJumping = true;

        RB.mass = 1f;

        RB.drag = 0f;
        //jump just a little bit, in order to reach attack range//

        RB.AddForce(new Vector3(0, 20, 0), ForceMode.Impulse);
    }


    void OnCollisionEnter(Collision col)
    {
        //When collides with player when jumps, send attack hit, usually enough to kill player in one hit//

        if (IsJumping)
        {
            // Only contacts while IsJumping is true count, from the impulse until landing is
            // detected.
            if (col.gameObject.tag == "Player" || col.gameObject.tag == "follower1" || col.gameObject.tag == "follower2")
            {
                // SendMessage without options reports an error if the hit object has no AttackHit
                // receiver.
                col.gameObject.SendMessage("AttackHit", 500f);
            }
        }
    }

    /// <summary>
    /// Returns the timer plus this frame's deltaTime without storing it, so callers must assign the
    /// result back.
    /// </summary>
    float AllPurposeTimer(float timer)
    {
        timer += Time.deltaTime;

        return timer;
    }

    public void ShowLaserCharge()
    {
        for (int i = 0; i < LaserCharges.Length; i++)
        {
            LaserCharges[i].GetComponent<Animator>().SetBool("IsAttacking", true);
        }
    }

    /// <summary>
    /// LaserIndex must be a valid index into LaserCharges.
    /// </summary>
    public void ResetLaserCharge(int LaserIndex)
    {
        LaserCharges[LaserIndex].GetComponent<Animator>().SetBool("IsAttacking", false);
    }

    /// <summary>
    /// Fires from LaserSpawnPoints[LaserIndex] with an impulse of 10 toward the target's current
    /// position, and destroys the shot after 3 seconds whether or not it hit.
    /// </summary>
    void SpawnBlast(int LaserIndex)
    {
        GameObject BlastShot = Instantiate(BlastProjectile, LaserSpawnPoints[LaserIndex].transform.position, Quaternion.identity);

        PlaySFX(Clips[5]);

        Destroy(BlastShot, 3);

        Vector3 BlastVelocity = TargetPlayer.transform.position - BlastShot.transform.position;

        BlastVelocity = BlastVelocity.normalized;

        BlastShot.GetComponent<Rigidbody>().AddForce(BlastVelocity * 10, ForceMode.Impulse);
    }

    /// <summary>
    /// Ends the volley by clearing the attack animation and every charge, then returns to Idle,
    /// where the 3 second timer starts again from 0.
    /// </summary>
    void ResetLaserStates()
    {
        anim.SetBool("IsAttacking", false);

        enemyStates = EnemyStates.Idle;

        for(int i = 0; i < LaserCharges.Length; i++)
        {
            LaserCharges[i].GetComponent<Animator>().SetBool("IsAttacking", false);
        }
    }

    //Dying and Taking Damage//

    public void AttackHit(float DamageTaken)
    {
        // Health keeps dropping on lethal hits, but IsDead lets Death run only once.
        Health -= DamageTaken;

        if (Health <= 0)
        {
            if (!IsDead)
            {
                IsDead = true;
                Death(); 
            }

            // Dying has an empty case in StateChecker, so the mech stops acting each frame.
            enemyStates = EnemyStates.Dying;
        }

        else
        {
            FlashDamage();
        }
    }

    /// <summary>
    /// Tints every part at once; each call starts its own 0.25 second restore.
    /// </summary>
    public void FlashDamage()
    {
        for (int i = 0; i < MechParts.Length; i++)
        {
            MechParts[i].color = DamageColor;
        }
        StartCoroutine(DamageRecover(.25f));
    }

    IEnumerator DamageRecover(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        for (int i = 0; i < MechParts.Length; i++)
        {
            MechParts[i].color = new Color(255, 255, 255);
        }

    }

    void Death()
    {
        anim.SetTrigger("IsDead");
    }

    void PlayStepSFX()
    {
        PlaySFX(Clips[2]);
    }

    /// <summary>
    /// Replaces the clip and restarts playback, cutting off any sound still playing on this source.
    /// </summary>
    void PlaySFX(AudioClip NewClip)
    {
        audioSource.clip = NewClip;
        audioSource.Play();
    }

    /// <summary>
    /// The explosion is removed after 3 seconds; the debris gets a BoxCollider and must carry an
    /// AudioSource to play; the mech itself is then destroyed.
    /// </summary>
    void ExplosionDeath()
    {
        //Create explosion on position of Mech//

        GameObject Explosion = Instantiate(BigExplosion, transform.position, Quaternion.identity);
        Destroy(Explosion, 3f);

        //Create depris on position of Mech//

        GameObject Depris = Instantiate(DeprisParts[0], transform.position, Quaternion.identity);
        Depris.AddComponent<BoxCollider>();
        Depris.GetComponent<AudioSource>().Play();

        //Remove Mech//

        Destroy(gameObject);
    }
}
