/*
 * Drives one enemy drone that tracks the nearest object tagged "Player", closes in across the x/z
 * plane, levels out, fires a single zap, then waits a second before chasing again. Update
 * refreshes the target and dispatches on enemyStates. The Moving handler hands off to Attacking, a
 * coroutine returns the drone to Moving, and damage from player projectiles pushes it to Dying,
 * where it bursts into gibs and removes itself. The HasAttacked and IsDead flags stop a zap or the
 * death from repeating while a state persists.
 */
using BehaviorDesigner.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BGEDroneScript : MonoBehaviour
{
    public float Health;
    public float Speed;
    public GameObject ZapObject;
    public Transform ZapSpawnPoint;
    public Color DamageColor;
    public GameObject SmallExplosion;
    public GameObject LeftGib;
    public GameObject RightGib;
    public AudioClip[] audioClips;

    /// <summary>
    /// Set once lethal damage is registered, so later hits are ignored.
    /// </summary>
    private bool IsDead;
    /// <summary>
    /// Stays true from the moment a zap spawns until ResetState clears it, blocking repeat shots
    /// while the state is still Attacking.
    /// </summary>
    private bool HasAttacked;

    //////////////Detection and Following/////////
    private Transform Player;
    /// <summary>
    /// Recomputed on each Moving frame by TurnTowardsPlayer, then read by Movement for its stop
    /// distance.
    /// </summary>
    private float DistanceFromPlayer;

    //////////////Refreshing////////////////
    private int counterForRefreshingPlayer;

    //////////////States///////////////
    public enum EnemyStates
    {
        Moving,
        Attacking,
        Dying
    }

    public EnemyStates enemyStates;

    //////////////Components/////////////////
    private SpriteRenderer spriteRenderer;
    private Animator anim;

    //////////////Basic Setup/////////////////
    void Start()
    {
        GetProperties();
        FindClosestPlayer();
    }

    void GetProperties()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
    }

    /// <summary>
    /// Only players nearer than 1000 units count; if none qualifies, Player keeps whatever it held
    /// before, including null.
    /// </summary>
    void FindClosestPlayer()
    {
        GameObject[] Players = GameObject.FindGameObjectsWithTag("Player"); ;
        float MinDistance = 1000f;

        foreach (GameObject player in Players)
        {
            // The strict comparison means a later player at exactly the same distance does not
            // replace an earlier one.
            if (MinDistance > Vector3.Distance(gameObject.transform.position, player.transform.position))
            {
                MinDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
                Player = player.transform;
            }
        }
    }

    void Update()
    {
        counterForRefreshingPlayer++;

        // The nearest player is searched again every 1001 frames: the counter reaches 1001, is
        // reset to 0 and the search runs, so the interval depends on frame rate, not time.
        if (counterForRefreshingPlayer > 1000)
        {
            counterForRefreshingPlayer = 0;
            FindClosestPlayer();
        }

        // All state handling, Dying included, runs only while a target exists; without one the
        // drone repeats the search every frame and does nothing else.
        if (Player != null)
        {
            CheckState();
        }

        else
        {
            FindClosestPlayer();
        }
    }

    //////////////Checking State////////////
    void CheckState()
    {
        switch (enemyStates)
        {
            case EnemyStates.Moving:
                TurnTowardsPlayer();
                break;
            case EnemyStates.Attacking:
                ZapAttack();
                break;
            case EnemyStates.Dying:
                ActivateDeath();
                break;
        }
    }

    //////////////Moving Phase///////////////
    void TurnTowardsPlayer()
    {
        DistanceFromPlayer = Vector3.Distance(Player.position, transform.position);

        // Beyond 11 units the drone holds its position and only eases back to an upright rotation.
        if (DistanceFromPlayer < 11)
        {
            Movement();
        }

        else
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), 3f * Time.deltaTime);
        }
    }

    void Movement()
    {
        //At a certain point away from the player, the drone needs to stop moving//

        if (DistanceFromPlayer > 4.5)
        {
            // Each axis steps by Speed per second independently, so when both x and z differ the
            // drone travels about 1.41 × Speed diagonally; a tie on an axis moves it in the
            // positive direction.
            if (Player.position.x < transform.position.x)
            {
                transform.position += new Vector3(-Speed, 0, 0) * Time.deltaTime;
            }

            else
            {
                transform.position += new Vector3(Speed, 0, 0) * Time.deltaTime;
            }

            if (Player.position.z < transform.position.z)
            {
                transform.position += new Vector3(0, 0, -Speed) * Time.deltaTime;
            }

            else
            {
                transform.position += new Vector3(0, 0, Speed) * Time.deltaTime;
            }

            RotateOnMovement();
        }

        else
        {
            // Inside 4.5 units the drone stops moving, levels out, and switches to Attacking only
            // once its tilt is within 5 degrees of zero.
            if (Mathf.Abs(Mathf.DeltaAngle(0f, transform.eulerAngles.z)) > 5)
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), 3f * Time.deltaTime);
            }

            else
            {
                enemyStates = EnemyStates.Attacking;
            }
        }
    }
    /// <summary>
    /// Tilts 25 degrees toward the side of travel, positive when moving left and negative when
    /// moving right, easing by 3 × deltaTime per frame.
    /// </summary>
    void RotateOnMovement()
    {
        if (Player.position.x < transform.position.x)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 25), 3f * Time.deltaTime);
        }

        else
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, -25), 3f * Time.deltaTime);
        }
    }

    //////////////Attacking////////////////
    void ZapAttack()
    {
        // Firing needs a tighter 0.5 degree level than the 5 degrees needed to enter Attacking, so
        // the drone keeps leveling for a few frames before it fires.
        if (Mathf.Abs(Mathf.DeltaAngle(0f, transform.eulerAngles.z)) > .5)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), 3f * Time.deltaTime);
        }
        else 
        {
            CreateZapBlast();
        }
    }

    void CreateZapBlast()
    {
        //If the drone is already in the attacking phase of the Finite State Machine, it can't do any other attack, through the use of a boolean which blocks its access//

        if (HasAttacked) { return;  }

        // Without this flag the Attacking state would spawn a zap every frame until ResetState
        // runs.
        HasAttacked = true;

        //Creation of the Zap Blast projectile//

        GameObject zap = Instantiate(ZapObject, ZapSpawnPoint.position, Quaternion.Euler(0, 0, 50));

        //Ensures that the zap is launched towards the player//

        Vector3 ZapVelocity = Player.transform.position - zap.transform.position;

        // Normalizing makes launch strength independent of distance; the impulse of 9 then gives a
        // speed of 9 divided by the zap rigidbody's mass.
        ZapVelocity = ZapVelocity.normalized;

        zap.GetComponent<Rigidbody>().AddForce(ZapVelocity * 9, ForceMode.Impulse);

        //Flips the zap if the player is behind it//

        if (Player.position.x > transform.position.x)
        {
            // When the player is to the right, the sprite is mirrored and its 50 degree spawn tilt
            // becomes -50, so it points the other way.
            zap.transform.localScale = new Vector3(-1, 1, 1);

            zap.transform.rotation = Quaternion.Euler(0, 0, -50);
        }

        else
        {
            zap.transform.localScale = new Vector3(1, 1, 1);
        }

        //Initiates the time period where the drone can't attack again to their chosen seconds//

        StartCoroutine(ResetState(1));
    }

    /// <summary>
    /// After the delay the drone goes back to Moving, so it repeats the approach and leveling
    /// before the next zap.
    /// </summary>
    IEnumerator ResetState(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        HasAttacked = false;

        enemyStates = EnemyStates.Moving;
    }

    //////////////Taking Damage////////////

    void AttackHit(float DamageTaken = 5)
    {
        if (IsDead) { return; }
        // Damage is subtracted only while Health is above zero, so the drone dies on the first hit
        // after Health reaches zero or less; with 10 health and 5 per hit, the third hit kills it.
        if (Health > 0)
        {
            Health -= DamageTaken;
            spriteRenderer.color = DamageColor;
            StartCoroutine(DamageRecover());
        }

        else 
        {
            IsDead = true;
            // The explosion happens on the next Update through CheckState, not here.
            enemyStates = EnemyStates.Dying;
        }
    }


    /// <summary>
    /// Restores the sprite color 0.25 seconds after each hit; overlapping hits each start their own
    /// restore.
    /// </summary>
    IEnumerator DamageRecover()
    {
        yield return new WaitForSeconds(.25f);
        spriteRenderer.color = new Color(255, 255, 255);
    }

    void OnCollisionEnter(Collision col)
    {
        // Only collisions with objects tagged "player_projectile" deal damage, 5 per contact.
        if (col.gameObject.tag == "player_projectile")
        {
            AttackHit(5);
        }
    }

    //////////////Death///////////////
    void ActivateDeath()
    {
        //Create explosion on position of bgedrone//

        Instantiate(SmallExplosion, transform.position, Quaternion.identity);

        //Create left gib//

        GameObject gib1 = Instantiate(LeftGib, transform.position, Quaternion.identity) as GameObject;

        //Launch the gibs to left and right of initial ship's direction//

        gib1.GetComponent<Rigidbody>().AddForce(new Vector3(-5, 5, 0), ForceMode.Impulse);

        // Torques of +20 and -20 around z spin the two halves in opposite directions as they fly
        // apart.
        gib1.GetComponent<Rigidbody>().AddTorque(new Vector3(0f, 0f, 20f), ForceMode.Impulse);

        //Create right gib//

        GameObject gib2 = Instantiate(RightGib, transform.position, Quaternion.identity) as GameObject;

        gib2.GetComponent<Rigidbody>().AddForce(new Vector3(5, 5, 0), ForceMode.Impulse);

        gib2.GetComponent<Rigidbody>().AddTorque(new Vector3(0f, 0f, -20f), ForceMode.Impulse);

        //Remove bgedrone//
        
        Destroy(gameObject);
    }
}
