/*
 * Runs a timed barrel explosion. AttackHit starts a leak animation and a countdown, Update
 * advances the timer and feeds it to the Animator, and once it reaches secondsTillExplode
 * ExplodeBarrel runs a one-shot sequence. That sequence damages everything on the WhoToDamage
 * layers within _explodeRange and throws a spinning debris piece. It also spawns explosion and
 * fire effects and fans seventeen fire1 projectiles out from three spawn points. Finally it hands
 * the Rigidbody to physics and turns on FlickerTest, which blinks the sprite and destroys the
 * barrel. The object needs an Animator, a Rigidbody and a FlickerTest component, because Start and
 * ExplodeBarrel fetch them without null checks.
 */
using UnityEngine;

public class FireBarrelScript : MonoBehaviour
{

    public GameObject fire1;
    public GameObject fire2;
    public GameObject fire3;
    public GameObject fireBouncy;
    public GameObject FlippedMutagen;
    public GameObject TopDamagePiece;

    public GameObject BigExplosion;

    public Transform LeftMutagenProjectileSpawnPoint;
    public Transform RightMutagenProjectileSpawnPoint;
    public Transform TopMutagenProjectileSpawnPoint;
    public ParticleSystem MutagenSpray;

    public LayerMask WhoToDamage;

    /// <summary>
    /// Radius of the damage sphere that AttackPeople casts around the barrel's position.
    /// </summary>
    public float _explodeRange;
    /// <summary>
    /// Seconds of countdown after the first AttackHit before the barrel explodes; compared against
    /// explodeTimer every frame.
    /// </summary>
    public float secondsTillExplode;

    public ParticleSystem _particleSystem;

    /// <summary>
    /// Accumulated countdown time; it is never reset, so the countdown runs only once.
    /// </summary>
    float explodeTimer;
    bool isCounting;
    /// <summary>
    /// Set by the first ExplodeBarrel call so the explosion sequence happens only once.
    /// </summary>
    bool HasExploded;

    /// <summary>
    /// Holds the most recent OverlapSphere result; AttackPeople and SpawnBigExplosion both
    /// overwrite it.
    /// </summary>
    private Collider[] hitColliders;

    private Animator anim;

    void Start()
    {

        anim = GetComponent<Animator>();


    }

    // Update is called once per frame
    void Update()
    {
        // Nothing happens until AttackHit has started the countdown.
        if (isCounting == false)
        {
            return;
        }
        explodeTimer += Time.deltaTime;

        // Drives the leak animation from the elapsed countdown time.
        anim.SetFloat("TickTimer", explodeTimer);


        // isCounting stays true after this, so ExplodeBarrel is reached again on every later frame
        // and relies on HasExploded to do nothing.
        if (explodeTimer >= secondsTillExplode)
        {
            ExplodeBarrel();

        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "follower1" || col.gameObject.tag == "follower2")
        {

        }
        else if (col.gameObject.tag == "enemy")
        {
        }

    }
    /// <summary>
    /// Starts the leak by firing the IsLeaking trigger and arming the countdown. Later hits fire
    /// the trigger again but neither restart nor shorten the timer, since explodeTimer is not
    /// touched here.
    /// </summary>
    void AttackHit()
    {
        anim.SetTrigger("IsLeaking");
        isCounting = true;

    }
    void ExplodeBarrel()
    {
        if (HasExploded == false)
        {
            HasExploded = true;
            anim.SetBool("IsExploding", true);
            AttackPeople();
            SpawnTopDamagePiece();
            SpawnBigExplosion();
            SpawnTopMutagen();
            SpawnLeftMutagen();
            SpawnRightMutagen();
            // Hands the barrel over to the physics engine so it can fall or be pushed after
            // exploding.
            GetComponent<Rigidbody>().isKinematic = false;
            // FlickerTest waits about 1.5 s, then blinks the sprite and destroys this object 0.75
            // s after blinking starts.
            GetComponent<FlickerTest>().enabled = true;

        }
    }

    void AttackPeople()
    {

        // Each collider in range counts separately, so an object with two colliders inside the
        // sphere receives AttackHit twice.
        hitColliders = Physics.OverlapSphere(transform.position, _explodeRange, WhoToDamage);
        if (hitColliders.Length > 0)
        {
            for (int i = 0; i < hitColliders.Length; i++)
            {

                (hitColliders[i]).gameObject.SendMessage("AttackHit", 5f);

                // Objects carrying TurnIntoMutantScript also get BecomeTheMutant(0f), on top of
                // the 5 damage.
                if (hitColliders[i].GetComponent<TurnIntoMutantScript>() != null)
                {

                    hitColliders[i].gameObject.GetComponent<TurnIntoMutantScript>().BecomeTheMutant(0f);
                }

            }
        }
        else
        {
            return;

        }
    }

    void SpawnTopDamagePiece()
    {
        int randomRange;

        // Integer Random.Range excludes its upper bound, so randomRange is one of -5 to 4 and sets
        // both the sideways push and the spin. For example, -3 gives an impulse of (-3, 10, 0) and
        // a torque of -3 around z.
        randomRange = Random.Range(-5, 5);
        var DamagePieceClone = Instantiate(TopDamagePiece, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Quaternion.identity);
        DamagePieceClone.GetComponent<Rigidbody>().AddForce(new Vector3(randomRange, 10, 0), ForceMode.Impulse);
        // AddTorque uses the default ForceMode.Force here, unlike the impulse above.
        DamagePieceClone.GetComponent<Rigidbody>().AddTorque(new Vector3(0, 0, randomRange));
    }

    public void PlayParticle()
    {
    }

    void SpawnBigExplosion()
    {
        var ExplosionClone = Instantiate(BigExplosion, transform.position, Quaternion.identity);
        hitColliders = Physics.OverlapSphere(gameObject.transform.position, 1.5f, WhoToDamage);


        // Instantiates a copy of the particle system's GameObject and plays the copy, leaving
        // _particleSystem itself as it is.
        var FireExplosionClone = Instantiate(_particleSystem.gameObject, transform.position, Quaternion.identity);
        FireExplosionClone.GetComponent<ParticleSystem>().Play();
    }

    void SpawnTopMutagen()
    {
        // The three top projectiles share one spawn point. The z rotations (-45, -90, -135) only
        // orient them, while the impulses spread them along x (-10, 0, 10) with the same +20 along
        // z.
        var fire1Clone = Instantiate(fire1, TopMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -45));
        var fire2Clone = Instantiate(fire1, TopMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -90));
        var fire3Clone = Instantiate(fire1, TopMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -135));
        fire1Clone.GetComponent<Rigidbody>().AddForce(new Vector3(-10, 0, 20), ForceMode.Impulse);
        fire2Clone.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 20), ForceMode.Impulse);
        fire3Clone.GetComponent<Rigidbody>().AddForce(new Vector3(10, 0, 20), ForceMode.Impulse);
    }
    void SpawnLeftMutagen()
    {
        // Seven projectiles fan out from the left point. Each gets -20 along x, and its z
        // component steps from 20 down to -20, spreading them across the x-z plane; the z
        // rotations only set their orientation.
        var Fire1Clone = Instantiate(fire1, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -15));
        var Fire2Clone = Instantiate(fire1, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -10));
        var Fire3Clone = Instantiate(fire1, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -5));
        var Fire4Clone = Instantiate(fire1, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 0));
        var Fire5Clone = Instantiate(fire1, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 5));
        var Fire6Clone = Instantiate(fire1, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 10));
        var Fire7Clone = Instantiate(fire1, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 20));
        Fire1Clone.GetComponent<Rigidbody>().AddForce(new Vector3(-20, 0, 20), ForceMode.Impulse);
        Fire2Clone.GetComponent<Rigidbody>().AddForce(new Vector3(-20, 0, 10), ForceMode.Impulse);
        Fire3Clone.GetComponent<Rigidbody>().AddForce(new Vector3(-20, 0, 5), ForceMode.Impulse);
        Fire4Clone.GetComponent<Rigidbody>().AddForce(new Vector3(-20, 0, 0), ForceMode.Impulse);
        Fire5Clone.GetComponent<Rigidbody>().AddForce(new Vector3(-20, 0, -5), ForceMode.Impulse);
        Fire6Clone.GetComponent<Rigidbody>().AddForce(new Vector3(-20, 0, -10), ForceMode.Impulse);
        Fire7Clone.GetComponent<Rigidbody>().AddForce(new Vector3(-20, 0, -20), ForceMode.Impulse);
    }
    void SpawnRightMutagen()
    {
        // Mirrors SpawnLeftMutagen with +20 along x, using the same rotations and the same z fan
        // from 20 to -20.
        var Fire1Clone = Instantiate(fire1, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -15));
        var Fire2Clone = Instantiate(fire1, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -10));
        var Fire3Clone = Instantiate(fire1, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -5));
        var Fire4Clone = Instantiate(fire1, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 0));
        var Fire5Clone = Instantiate(fire1, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 5));
        var Fire6Clone = Instantiate(fire1, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 10));
        var Fire7Clone = Instantiate(fire1, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 20));
        Fire1Clone.GetComponent<Rigidbody>().AddForce(new Vector3(20, 0, 20), ForceMode.Impulse);
        Fire2Clone.GetComponent<Rigidbody>().AddForce(new Vector3(20, 0, 10), ForceMode.Impulse);
        Fire3Clone.GetComponent<Rigidbody>().AddForce(new Vector3(20, 0, 5), ForceMode.Impulse);
        Fire4Clone.GetComponent<Rigidbody>().AddForce(new Vector3(20, 0, 0), ForceMode.Impulse);
        Fire5Clone.GetComponent<Rigidbody>().AddForce(new Vector3(20, 0, -5), ForceMode.Impulse);
        Fire6Clone.GetComponent<Rigidbody>().AddForce(new Vector3(20, 0, -10), ForceMode.Impulse);
        Fire7Clone.GetComponent<Rigidbody>().AddForce(new Vector3(20, 0, -20), ForceMode.Impulse);
    }
}
