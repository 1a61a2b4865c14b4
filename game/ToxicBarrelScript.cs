/*
 * Explosive barrel that sprays mutagen projectiles. Shooting it with a player projectile starts a
 * leak animation and a timer that Update advances each frame, and the barrel explodes once the
 * timer reaches secondsTillExplode. A droppable barrel instead explodes on any collision, and also
 * deals 5 damage to a player, follower or enemy it hits. ExplodeBarrel runs only once, guarded by
 * HasExploded. It sends AttackHit to everything in range, launches the top piece, spawns the
 * explosion effects and seventeen mutagen projectiles from three spawn points, then releases the
 * rigidbody and enables FlickerTest.
 */
using UnityEngine;

public class ToxicBarrelScript : MonoBehaviour
{
    public GameObject Mutagen;
    public GameObject FlippedMutagen;
    public GameObject TopDamagePiece;
    public GameObject BigExplosion;

    public Transform LeftMutagenProjectileSpawnPoint;
    public Transform RightMutagenProjectileSpawnPoint;
    public Transform TopMutagenProjectileSpawnPoint;

    public ParticleSystem MutagenSpray;
    public LayerMask WhoToDamage;

    public float _explodeRange;
    public float secondsTillExplode;
    public bool isDroppable;
    public ParticleSystem _particleSystem;

    /// <summary>
    /// Seconds since the leak started. It advances only while isCounting is true and is never
    /// reset.
    /// </summary>
    float explodeTimer = 0;
    bool isCounting = false;
    bool HasExploded = false;

    /// <summary>
    /// Shared scratch array that both AttackPeople and SpawnBigExplosion overwrite.
    /// </summary>
    Collider[] hitColliders;
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Animator assigned in the inspector with the one on this object.
        anim = this.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!isCounting)
        {
            return;
        }

        explodeTimer += Time.deltaTime;
        // Passes the elapsed time to the Animator's TickTimer parameter; e.g. with
        // secondsTillExplode 3, it climbs from 0 toward 3 before the blast.
        anim.SetFloat("TickTimer", explodeTimer);

        // isCounting stays true, so this calls ExplodeBarrel on every frame past the threshold.
        // HasExploded turns those extra calls into no-ops.
        if (explodeTimer >= secondsTillExplode)
        {
            ExplodeBarrel();
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // A droppable barrel explodes on its first collision of any kind, not only with
        // characters. The projectile check below still runs, but after the blast it only re-fires
        // the leak trigger.
        if (isDroppable)
        {
            if (col.gameObject.tag == "Player" || col.gameObject.tag == "follower1" || col.gameObject.tag == "follower2" || col.gameObject.tag == "enemy")
            {
                // This SendMessage has no DontRequireReceiver, so Unity logs an error when the hit
                // object has no AttackHit method.
                col.gameObject.SendMessage("AttackHit", 5f);
            }

            ExplodeBarrel();
        }

        if (col.gameObject.tag == "player_projectile")
        {
            AttackHit();

        }
    }

    /// <summary>
    /// Repeated hits re-fire the leak trigger but never restart the countdown, because explodeTimer
    /// is not reset.
    /// </summary>
    void AttackHit()
    {
        anim.SetTrigger("IsLeaking");
        isCounting = true;
    }

    public void ExplodeBarrel()
    {
        if (!HasExploded)
        {
            // Set before any spawning, so an Update tick or collision during the blast cannot run
            // it again.
            HasExploded = true;
            anim.SetBool("IsExploding", true);

            AttackPeople();
            SpawnTopDamagePiece();
            SpawnBigExplosion();
            SpawnTopMutagen();
            SpawnLeftMutagen();
            SpawnRightMutagen();
            // Hands the barrel back to physics once the blast has started.
            this.GetComponent<Rigidbody>().isKinematic = false;

            // Expects a FlickerTest component on the barrel; enabling it is the last step of the
            // blast.
            GetComponent<FlickerTest>().enabled = true;
        }
    }

    void AttackPeople()
    {
        // Each collider on a WhoToDamage layer within _explodeRange gets AttackHit(0), and an
        // object without that method is skipped silently. An object with several colliders in
        // range is messaged once per collider.
        hitColliders = Physics.OverlapSphere(transform.position, _explodeRange, WhoToDamage);

        if (hitColliders.Length > 0)
        {
            for (int i = 0; i < hitColliders.Length; i++)
            {
                hitColliders[i].gameObject.SendMessage("AttackHit", 0f, SendMessageOptions.DontRequireReceiver);

                if (hitColliders[i].GetComponent<TurnIntoMutantScript>() != null)
                {
                    hitColliders[i].gameObject.GetComponent<TurnIntoMutantScript>().BecomeTheMutant(0);
                }
            }
        }

    }

    void SpawnTopDamagePiece()
    {
        // The integer overload excludes the upper bound, so randomForce is -5 to 4. The same value
        // sets the sideways impulse and the spin, e.g. -3 gives impulse (-3, 10, 0) and torque (0,
        // 0, -3).
        int randomForce = Random.RandomRange(-5, 5);
        // The piece spawns 1 unit above the barrel's origin.
        GameObject topPiece = Instantiate(TopDamagePiece, new Vector3(
            this.transform.position.x,
            this.transform.position.y + 1.0f,
            this.transform.position.z), Quaternion.identity) as GameObject;

        topPiece.GetComponent<Rigidbody>().AddForce(new Vector3(randomForce, 10, 0), ForceMode.Impulse);
        topPiece.GetComponent<Rigidbody>().AddTorque(new Vector3(0, 0, randomForce));

    }

    public void PlayParticle()
    {
    }

    void SpawnBigExplosion()
    {
        GameObject explosion = Instantiate(BigExplosion, transform.position, Quaternion.identity) as GameObject;

        hitColliders = Physics.OverlapSphere(gameObject.transform.position, 1.5f, WhoToDamage);

        // Spawns a fresh copy of the particle prefab at the barrel and starts it explicitly.
        GameObject createdParticle = Instantiate(_particleSystem.gameObject, this.transform.position, Quaternion.identity);
        createdParticle.GetComponent<ParticleSystem>().Play();


    }
    void SpawnTopMutagen()
    {
        // The top spawn point gets three projectiles. Two keep zero rotation and one is turned -90
        // degrees about Z, and each gets its own impulse; the last has a random X between -30 and
        // 30.
        GameObject mutagenRight = Instantiate(Mutagen, TopMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 0)) as GameObject;
        GameObject mutagenHard = Instantiate(Mutagen, TopMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -90)) as GameObject;
        GameObject mutagenSlightRight = Instantiate(Mutagen, TopMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 0)) as GameObject;

        mutagenRight.GetComponent<Rigidbody>().AddForce(new Vector3(-10, 5, 2), ForceMode.Impulse);
        mutagenHard.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 20), ForceMode.Impulse);
        mutagenSlightRight.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-30.0f, 30.0f), 4, -3), ForceMode.Impulse);
    }

    void SpawnLeftMutagen()
    {

        // Seven projectiles leave the left spawn point. Every impulse pushes toward negative X
        // except the last, whose X is random in -30 to 30. The Euler angles only set the starting
        // orientation, while the impulses below decide the direction of travel.
        GameObject mutagenHardFarLeft = Instantiate(Mutagen, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0,0,-0.7f)) as GameObject;
        GameObject mutagenHardLeft = Instantiate(Mutagen, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -10.0f)) as GameObject;
        GameObject mutagenLittleLessHardLeft = Instantiate(Mutagen, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0.2f, 0, -0.4f)) as GameObject;
        GameObject mutagenLeft = Instantiate(Mutagen, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 0)) as GameObject;
        GameObject mutagenSlightLeft = Instantiate(Mutagen, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0.3f, 0, 1)) as GameObject;
        GameObject mutagenHardRight = Instantiate(Mutagen, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 10)) as GameObject;
        GameObject mutagenRight = Instantiate(Mutagen, LeftMutagenProjectileSpawnPoint.position, Quaternion.Euler(0.2f, 0, 0.2f)) as GameObject;

        mutagenHardFarLeft.GetComponent<Rigidbody>().AddForce(new Vector3(-19, 2, 22), ForceMode.Impulse);
        mutagenHardLeft.GetComponent<Rigidbody>().AddForce(new Vector3(-20, 0, 10), ForceMode.Impulse);
        mutagenLittleLessHardLeft.GetComponent<Rigidbody>().AddForce(new Vector3(-12, 5, 5), ForceMode.Impulse);
        mutagenLeft.GetComponent<Rigidbody>().AddForce(new Vector3(-20, 0, 0), ForceMode.Impulse);
        mutagenSlightLeft.GetComponent<Rigidbody>().AddForce(new Vector3(-5, 3, -1), ForceMode.Impulse);
        mutagenHardRight.GetComponent<Rigidbody>().AddForce(new Vector3(-20, 0, -10), ForceMode.Impulse);
        mutagenRight.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-30.0f, 30.0f), 2, -2.5f), ForceMode.Impulse);
    }

    void SpawnRightMutagen()
    {
        // Seven projectiles leave the right spawn point, mostly pushed toward positive X. Two take
        // a random X between -30 and 30, and the one with impulse (7, 30, -6) goes mostly upward.
        GameObject mutagenHardFarLeft = Instantiate(Mutagen, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -7)) as GameObject;
        GameObject mutagenHardLeft = Instantiate(Mutagen, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -10.0f)) as GameObject;
        GameObject mutagenLittleLessHardLeft = Instantiate(Mutagen, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, -2)) as GameObject;
        GameObject mutagenLeft = Instantiate(Mutagen, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 0)) as GameObject;
        GameObject mutagenSlightLeft = Instantiate(Mutagen, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 5)) as GameObject;
        GameObject mutagenHardRight = Instantiate(Mutagen, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 3)) as GameObject;
        GameObject mutagenRight = Instantiate(Mutagen, RightMutagenProjectileSpawnPoint.position, Quaternion.Euler(0, 0, 20)) as GameObject;

        mutagenHardFarLeft.GetComponent<Rigidbody>().AddForce(new Vector3(13, 5, 7), ForceMode.Impulse);
        mutagenHardLeft.GetComponent<Rigidbody>().AddForce(new Vector3(20, 0, 10), ForceMode.Impulse);
        mutagenLittleLessHardLeft.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-30.0f, 30.0f), 4, 6), ForceMode.Impulse);
        mutagenLeft.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-30.0f, 30.0f), 10, 0), ForceMode.Impulse);
        mutagenSlightLeft.GetComponent<Rigidbody>().AddForce(new Vector3(20, 0, -5), ForceMode.Impulse);
        mutagenHardRight.GetComponent<Rigidbody>().AddForce(new Vector3(7, 30, -6), ForceMode.Impulse);
        mutagenRight.GetComponent<Rigidbody>().AddForce(new Vector3(20, 0, -20), ForceMode.Impulse);
    }
}
