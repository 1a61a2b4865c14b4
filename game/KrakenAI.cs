/*
 * Drives a boss as a state machine that CheckStates steps once per frame on krakenStates. Intro
 * waits for IsRevealed, then raises the body to y -1 and sets the reveal animation flag.
 * RevealDone records StartingPosition and moves to BeginAttack, which waits five seconds before a
 * five-second TentacleAttack run by a coroutine. VomitAttack then runs ten seconds and returns to
 * BeginAttack. AttackHit lowers Health and at zero switches to Death, which sinks the body and
 * hides the tentacles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KrakenAI : MonoBehaviour {
    public float Health;
    public float Speed;
    public float HeadBobSpeed;
    public Transform targetPlayer;
    int TentacleAttackIndex;
    float AttackDecideTimer;
    public GameObject VomitProjectile;
    public Transform VomitSpawnPoint;
    public bool IsDead;
    public GameObject breakawaySection;
    public GameObject replacementSection;

    public GameObject TentacleObject01;
    public GameObject TentacleObject02;
    public TentacleCollider Tentacle01;
    public TentacleCollider Tentacle02;
    public GameObject BackUpDock;

    public enum KrakenStates { Intro = 0, BeginAttack = 1, TentacleAttack = 2, VomitAttack = 3, Death = 4}

    public KrakenStates krakenStates;
    public bool IsRevealed;
    Transform StartingPosition;
    bool HasStartingShake;
    bool HasVomited;
    float VomitAttackLengthTimer;
    float VomitBurstTimer;

    ScreenShake screenShake;
    Animator KrakanAnim;

    public Animator EyeAnim;
    public SplashLogic splashLogic;


    void Start()
    {
        // Starts submerged at -9.34, below the -1 height RevealLogic rises to.
        transform.position = new Vector3(transform.position.x, -9.34f, transform.position.z);
        GetProperties();
    }

    void GetProperties()
    {
        screenShake = GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>();
        KrakanAnim = GetComponent<Animator>();
    }

    /// <summary>
    /// Frame counter: the closest player is searched again every 101 frames, not every frame.
    /// </summary>
    int counterForRefreshingPlayer;

    void Update()
    {
        counterForRefreshingPlayer++;
        if (counterForRefreshingPlayer > 100)
        {
            counterForRefreshingPlayer = 0;
            FindClosestPlayer();
        }
        CheckStates();
    }

    void FindClosestPlayer()
    {
        GameObject[] allPlayers = GameObject.FindGameObjectsWithTag("Player");
        // Only players nearer than 1000 units qualify; if none do, targetPlayer keeps its last
        // value.
        float distance = 1000f;

        foreach (GameObject player in allPlayers)
        {
            if (distance > Vector3.Distance(gameObject.transform.position, player.transform.position))
            {
                distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
                targetPlayer = player.transform;
            }
        }
    }

    void CheckStates()
    {
        switch (krakenStates)
        {
            case KrakenStates.Intro:
                RevealLogic();
                break;
            case KrakenStates.BeginAttack:
                DecidingAttack();
                break;
            case KrakenStates.TentacleAttack:
                TentacleAttack(TentacleAttackIndex);
                break;
            case KrakenStates.VomitAttack:
                VomitAttack();
                break;
            case KrakenStates.Death:
                ActivateDeath();
                break;
        }
    }

    void RevealLogic()
    {
        if (!IsRevealed)
        {
            return;
        }
        // These run every frame once revealed, not just once.
        breakawaySection.SetActive(false);
        replacementSection.SetActive(true);
        // Rises 2 units per second, so from -9.34 it takes about 4.2 seconds before IsRevealed is
        // set on the animator.
        if (transform.position.y <= -1)
        {
            transform.position += new Vector3(0, 2, 0) * Time.deltaTime;
            if (!HasStartingShake)
            {
                HasStartingShake = true;
                screenShake.CameraShake(1f, 2f);
            }
        }
        else
        {
            KrakanAnim.SetBool("IsRevealed", true);
        }
    }

    void MoveTowardPlayer()
    {
        if (targetPlayer.position.x > StartingPosition.position.x)
        {
            transform.position += new Vector3(Speed, 0, 0) * Time.deltaTime;
        }
        else
        {
            transform.position += new Vector3(-Speed, 0, 0) * Time.deltaTime;
        }
    }

    void DecidingAttack()
    {
        AttackDecideTimer += AllPurposeTimer(AttackDecideTimer);
        EyeAnim.SetBool("IsAttacking", true);
        IdleEye();
        // StartingPosition is this object's own Transform, so the bob is added to the current
        // position each frame by sin(t)*0.25*deltaTime*HeadBobSpeed.
        transform.position = (StartingPosition.position + new Vector3(0, Mathf.Sin(Time.time)*0.25f, 0)*Time.deltaTime*HeadBobSpeed);
        if (AttackDecideTimer >= 5f)
        {
			TentacleAttackIndex = 3; //just so we can control when krac attacks
            krakenStates = KrakenStates.TentacleAttack;
            // The coroutine moves to VomitAttack, or to Death if IsDead, five seconds later. Until
            // then TentacleAttack sets AttackIndex every frame.
            StartCoroutine(ResetTentacleAttack(5f));
            transform.position = new Vector3(transform.position.x, StartingPosition.position.y, transform.position.z);
            AttackEye();
            AttackDecideTimer = 0;
        }
    }

    void TentacleAttack(int AttackIndex)
    {
        KrakanAnim.SetInteger("AttackIndex", AttackIndex);
        UnshowDock();
    }

    IEnumerator ResetTentacleAttack(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        TentacleAttackIndex = 0;
        if (IsDead)
        {
            krakenStates = KrakenStates.Death;
        }
        else
        {
            krakenStates = KrakenStates.VomitAttack;
        }
    }

    /// <summary>
    /// Timeline in seconds after entering: tentacle colliders switch on just after 4, one
    /// projectile is thrown after 8, and after 10 the timer resets and the state goes back to
    /// BeginAttack.
    /// </summary>
    void VomitAttack()
    {
        KrakanAnim.SetInteger("AttackIndex", 0);
        VomitAttackLengthTimer += AllPurposeTimer(VomitAttackLengthTimer);
        VomitBurstTimer += AllPurposeTimer(VomitBurstTimer);
        KrakanAnim.SetFloat("VomitPrepareTimer", VomitAttackLengthTimer);
        AttackEye();
        transform.position = (StartingPosition.position + new Vector3(0, Mathf.Sin(Time.time) * 0.25f, 0) * Time.deltaTime * HeadBobSpeed);
        if (VomitAttackLengthTimer >= 4f && VomitAttackLengthTimer < 10f)
        {
            if (VomitAttackLengthTimer > 4f && VomitAttackLengthTimer < 10f)
            {
                TurnOnTentacleCollider();
            }
        }

        if (VomitAttackLengthTimer > 8f)
        {
            KrakanAnim.SetBool("IsVomiting", true);
            VomitAimer();
        }
        if(VomitAttackLengthTimer > 10f)
        {
            VomitAttackLengthTimer = 0f;
            KrakanAnim.SetBool("IsVomiting", false);
            HasVomited = false;
            krakenStates = KrakenStates.BeginAttack;
        }
    }

    void VomitAimer()
    {
        // Limits each vomit phase to one projectile; VomitAttack clears the flag when the phase
        // ends.
        if (HasVomited) { return; }
        HasVomited = true;
        GameObject WhatIVomited3000 = Instantiate(VomitProjectile, VomitSpawnPoint.position, Quaternion.identity);
        Vector3 ThingPlayerWants = (targetPlayer.position - WhatIVomited3000.transform.position);
        // The impulse grows with the offset, so a target 10 units away gets an impulse of 11.
        WhatIVomited3000.GetComponent<Rigidbody>().AddForce(ThingPlayerWants * 1.1f,ForceMode.Impulse);
    }

    void FlipSquid()
    {
        
        if (targetPlayer.position.x > StartingPosition.position.x)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }


    public void ShakeCamera()
    {
        screenShake.CameraShake(1f, 1f);
    }

    public void RevealDone()
    {
        KrakanAnim.SetBool("IntroDone", true);
        splashLogic.IsMoving = false;
        // Stores a reference to this object's own Transform, not a copy of its position.
        StartingPosition = gameObject.transform;
        krakenStates = KrakenStates.BeginAttack;
    }

    public void TentaclesActive()
    {
        TentacleObject01.SetActive(true);
        TentacleObject02.SetActive(true);
    }

    public void TurnOffTentacleCollider()
    {
        Tentacle01.IsAttacking = false;
        Tentacle02.IsAttacking = false;
    }

    public void TurnOnTentacleCollider()
    {
        Tentacle01.IsAttacking = true;
        Tentacle02.IsAttacking = true;
    }

    public void TurnOnTentacleHitSprite()
    {
        Tentacle01.ShowHitSprite();
        Tentacle02.ShowHitSprite();
    }

    public void TurnOnWaves()
    {
        splashLogic.IsMoving = true;
    }

    public void TurnOffWaves()
    {
        splashLogic.IsMoving = false;
    }

    /// <summary>
    /// Each eye helper sets exactly one of the three eye flags true.
    /// </summary>
    public void IdleEye()
    {
        EyeAnim.SetBool("IsIdle", true);
        EyeAnim.SetBool("IsHurt", false);
        EyeAnim.SetBool("IsAttacking", false);
    }
    public void AttackEye()
    {
        EyeAnim.SetBool("IsIdle", false);
        EyeAnim.SetBool("IsHurt", false);
        EyeAnim.SetBool("IsAttacking", true);
    }
    public void HurtEye()
    {
        EyeAnim.SetBool("IsIdle", false);
        EyeAnim.SetBool("IsHurt", true);
        EyeAnim.SetBool("IsAttacking", false);
    }

    /// <summary>
    /// Overwrites its argument and returns Time.deltaTime, so each caller adds one frame's time to
    /// its timer.
    /// </summary>
    float AllPurposeTimer(float Timer)
    {
        Timer = Time.deltaTime;
        return Timer;
    }

    /// <summary>
    /// Uses 5 when called without a value. Once IsDead is set, further hits are ignored.
    /// </summary>
    public void AttackHit(float DamageTaken = 5)
    {
        if (IsDead) { return; }
        Health -= DamageTaken;
        if(Health <= 0)
        {
            IsDead = true;
            krakenStates = KrakenStates.Death;
            KrakanAnim.SetTrigger("Death");
            ActivateDeath();
        }
    }
        
    /// <summary>
    /// Called once from AttackHit and then every frame in the Death state. It sinks 2 units per
    /// second until below -9.5, with waves on while moving.
    /// </summary>
    void ActivateDeath()
    {
        if (transform.position.y >= -9.5f)
        {
            transform.position += new Vector3(0, -2, 0) * Time.deltaTime;
            splashLogic.IsMoving = true;
        }
        else
        {
            splashLogic.IsMoving = false;
        }
        TentacleObject01.SetActive(false);
        TentacleObject02.SetActive(false);
        HurtEye();
    }

    public void ShowDock()
    {
        
    }

    public void UnshowDock()
    {
        
    }

}
