/*
 * Drives a bulldozer enemy that shuttles along the x axis, switching every moveLengthSeconds
 * between advancing toward negative x and backing off, and changing the tread sound at each turn.
 * TakeDamage lowers Health and sets IsDead at zero or below. From then on Update advances
 * FlickerTimer, and TickerBeforeDeath stops the bulldozer, disables the collider on Parts[0] and
 * flashes the parts pink and white five times. DeathFunction then spawns the explosion, leaves
 * frozen copies of Parts[0] and Parts[1] and destroys this object. Parts is read by fixed slots 0
 * to 5, so its inspector order matters.
 */
using UnityEngine;

public class BulldozerScript : MonoBehaviour
{
    public int Health;
    public GameObject Player;
    public float speed;
    public float moveLengthSeconds;
    public GameObject BigExplosion;
    public GameObject SmokeParticle;
    public GameObject[] Parts;
    public bool IsDead;
    public AudioSource[] audioSources;
    public AudioClip[] TreadClips;
    /// <summary>
    /// Counts finished pink-and-white flicker cycles after death; the fifth one calls
    /// DeathFunction.
    /// </summary>
    private int NumCounter;
    public bool GoToPlayer;
    float MoveTimer;
    float FlickerTimer;
    float FlickerTimerLimit;
    Transform ExplosionTransform;
    Vector3 StartPosition;
    public GameObject treadDirtMG;
    public GameObject treadDirtFG;
    public float _distanceToShake;
    public float _shakePower;
    ScreenShake screenShake;
    Color DamagedColor = new Color32(255, 141, 141, 255);
    public ParticleSystem smokeParticle;
    void Start()
    {
        // DistanceScreenshake measures against this LeaderFlag-tagged object every frame.
        Player = GameObject.FindGameObjectWithTag("LeaderFlag"); 
        StartPosition = transform.position;
        FlickerTimerLimit = 10;
        FlickerTimer = 0;
        NumCounter = 0;
        screenShake = GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>();
        ExplosionTransform = Parts[1].transform;
        // Dirt spawns right away, then every 0.75 seconds, for as long as this object exists.
        InvokeRepeating("SpawnDirtTreads", 0f, 0.75f);

    }
    void Update()
    {
        if (IsDead)
        {
            // FlickerTimer only runs after death, so the flicker sequence starts from zero at the
            // moment of death.
            FlickerTimer += Time.deltaTime;
        }
        Movement();
        DistanceScreenshake();
    }
    void AttackHit(int damage = 0)
    {
        
    }
    void TreadClipsChange(AudioClip Treadclip)
    {
        // audioSources[2] carries the tread loop; swapping its clip and calling Play restarts it
        // with the new sound.
        audioSources[2].clip = Treadclip;
        audioSources[2].Play();
    }
    void Movement()
    {
        // MoveTimer counts seconds; at moveLengthSeconds the direction flips and the timer resets.
        // With moveLengthSeconds 3, the bulldozer advances for about 3 seconds, reverses with
        // TreadClips[1] for 3, then advances again with TreadClips[0].
        MoveTimer += 1 * Time.deltaTime;
        if (MoveTimer >= moveLengthSeconds && GoToPlayer == true)
        {
            GoToPlayer = false;
            MoveTimer = 0;
            TreadClipsChange(TreadClips[1]);

        }
        else if (MoveTimer >= moveLengthSeconds && GoToPlayer == false)
        {
            GoToPlayer = true;
            MoveTimer = 0;
            TreadClipsChange(TreadClips[0]);
        }
        if (GoToPlayer == true)//bulldozer goes to the player
        {
            // speed is in units per second, scaled by deltaTime so the motion does not depend on
            // frame rate.
            transform.position += new Vector3(-1, 0, 0) * (speed * Time.deltaTime);
        }
        else if (GoToPlayer == false)//bulldozer backs away from the player
        {
            transform.position += new Vector3(1, 0, 0) * (speed * Time.deltaTime);
        }
        // Movement keeps running after death, but TickerBeforeDeath sets speed to 0, so the
        // bulldozer stays in place.
        if (IsDead)
        {
            TickerBeforeDeath();
        }
    }
    void DistanceScreenshake()
    {
        float _distance = Vector3.Distance(transform.position, Player.transform.position);
        // Within range, a 0.2 second shake is requested on every frame.
        if(_distance > _distanceToShake)
        {
            return;
        }
        else
        screenShake.CameraShake(_shakePower, 0.2f);
    }
    void TickerBeforeDeath()
    {
        speed = 0;
        Parts[0].GetComponent<BoxCollider>().enabled = false;//Disable box collider
        // Each cycle leaves the parts unchanged for 0.2 seconds, pink until 0.4, then white; at
        // that point the counter advances and the timer resets. Five cycles take about 2 seconds
        // before DeathFunction runs.
        if(NumCounter < 5)
        {
            if(FlickerTimer > 0.2f && FlickerTimer < 0.4f)
            {
                ChangeColor();
                Parts[2].GetComponent<SpriteRenderer>().color = DamagedColor;
                Parts[3].GetComponent<SpriteRenderer>().color = DamagedColor;
            }
            else if (FlickerTimer > 0.4f)
            {
                NumCounter += 1;
                ColorRecover();
                FlickerTimer = 0;
                Parts[2].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                Parts[3].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                if (NumCounter == 5)
                {
                    DeathFunction();
                }
            }
        }
    }
    void ChangeColor()
    {      
        for(int i =0; i< Parts.Length; i++)
        {
            Parts[i].GetComponent<SpriteRenderer>().color = DamagedColor;
        }
    }
    void ColorRecover()
    {
        for (int i = 0; i < Parts.Length; i++)
        {
            Parts[i].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        }
    }
    public void JustFuckingDie()
    {
        Health -= 1000;
        this.GetComponent<FlashWhite>().AttackHit(0);
        IsDead = true;
    }


    public void TakeDamage(int damageTaken = 1)
    {
        // Hits after death are ignored, so IsDead flips and the death sequence starts only once.
        if (!IsDead)//Only take damage if you aint dead
        {
            Health -= damageTaken;
            GetComponent<FlashWhite>().AttackHit(0);
            if (Health <= 0)
            {
                IsDead = true;
            }
        }
    }
    public void SpawnDirtTreads()
    {
        // Dirt appears 0.6 units below the tread parts Parts[5] and Parts[4], and the second copy
        // is offset by -0.02 on z. Each copy is destroyed after 2 seconds.
        GameObject temptreadmg = Instantiate(treadDirtMG, new Vector3(Parts[5].transform.position.x, (Parts[5].transform.position.y-0.6f), Parts[5].transform.position.z), Quaternion.identity);
        Destroy(temptreadmg, 2f);
        GameObject temptreadfg = Instantiate(treadDirtFG, new Vector3(Parts[4].transform.position.x, (Parts[4].transform.position.y-0.6f), Parts[4].transform.position.z -0.02f), Quaternion.identity);
        Destroy(temptreadfg, 2f);
    }
    void DeathFunction()
    {
        Vector3 copyTransform = new Vector3(0, 3, 0);
        GameObject Explosion = Instantiate(BigExplosion, ExplosionTransform.position, Quaternion.identity);
        this.GetComponent<FlashWhite>().DamageRecover();
        Destroy(smokeParticle.gameObject);
        // Copies of Parts[0] and Parts[1] outlive this object, which is destroyed at the end of
        // this method. Both are made kinematic so physics does not move them.
        GameObject TempBar = Instantiate(Parts[0], Parts[0].transform.position, Quaternion.identity) as GameObject;
        TempBar.GetComponent<FlickerTest>().enabled = true;
        TempBar.GetComponent<Rigidbody>().isKinematic = true;
        GameObject TempBoom = Instantiate(Parts[1], Parts[1].transform.position, Quaternion.identity) as GameObject;
        TempBoom.transform.Find("GacyGangBurning").gameObject.SetActive(true);
        TempBoom.GetComponent<Rigidbody>().isKinematic = true;
        TempBoom.AddComponent<BoxCollider>();
        //TurnOffSounds
        TempBoom.GetComponent<AudioSource>().enabled = false;
        TempBoom.transform.Find("killdozer_treads_02_FG").GetComponent<AudioSource>().enabled = false;
        TempBoom.transform.Find("killdozer_treads_01_BG").GetComponent<AudioSource>().enabled = false;

        Parts[4].GetComponent<Rigidbody>().isKinematic = true;
        Parts[5].GetComponent<Rigidbody>().isKinematic = true;

        TurnOffSounds();
        ShakeScreen();
        Destroy(gameObject);
    }

    void TurnOffSounds()
    {
        for(int i = 0; i < audioSources.Length; i++)
        {
            audioSources[i].enabled = false;
        }
    }
    void ShakeScreen()
    {
        screenShake.CameraShake(0.5f, 1.25f);
    }
}
