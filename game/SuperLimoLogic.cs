/*
 * Drives a vehicle that carries passengers on spring joints: it reads input to fire a trunk gun or
 * sound a horn, tracks velocity and acceleration each physics step, and sets the speed of every
 * "Player"-tagged object when terrain or an impact changes. Terrain events and impacts broadcast a
 * target speed through "SetTruckTo" messages, and NotSoFast schedules BogExit to restore
 * normalSpeed. Repeated impacts walk impactCounter through passengerTethers, breaking one tether
 * per hit. Once every tether is gone, the second impact after that calls Explode. The sploded flag
 * is set only in Explode and halts input handling in Update and wheel handling in FixedUpdate.
 */
using UnityEngine;
using Rewired;

public class SuperLimoLogic : MonoBehaviour
{
    public Rigidbody _rigidbody;
    public Animator frontWheelAnim;
    public Animator backWheelAnim;
    public Animator trunkGunAnim;
    public GameObject backWheelPS;
    public GameObject frontWheelPS;
    public GameObject mudParticles;
    public GameObject startRocksPSs;
    public Sprite wreckedSprite;
    public Sprite damagedSprite;

    private AudioSource hornAudioSource;
    public AudioSource engineAudioSource;
    public AudioSource roadAudioSource;
    public AudioSource gunMachineSounds;

    private ScreenShake screenShake;
    public AudioClip explosionSFX;
    public AudioClip horn;
    public AudioClip[] speedingUp;
    public AudioClip mudding;
    public AudioClip dirt;
    public AudioClip ramp;
    public AudioClip gunOpen;
    public AudioClip gunClose;
    public AudioClip[] revs;

    public AudioClip firstPeelOut;
    public AudioClip turnLeft;
    public AudioClip turnRight;

    public GameObject explosion;
    public GameObject shaddow;
    public GameObject truckBackBedSprite;
    public GameObject[] wheels;

    /// <summary>
    /// Set only by Explode and never cleared, so once true the gun, horn and wheel animation stay
    /// off.
    /// </summary>
    private bool sploded = false;
    /// <summary>
    /// Counts FixedUpdate calls. Its parity decides whether the acceleration values are reset or
    /// added to, and the value 18 fires LevelOff once.
    /// </summary>
    private int counter = 0;
    private float previousFrameVel = 0f;
    private float previousFrameVelZ = 0f;

    private Animator anim;

    public float vel;
    public float velZ;

    public int velZLastDirection;

    public float velZTime;
    public float velTime;

    /// <summary>
    /// Index of the next tether to break, kept in the range 0 to passengerTethers.Length-1 by
    /// NotSoFast.
    /// </summary>
    private int impactCounter = 0;
    private float goThreshhold = 200f;
    public SpringJoint[] passengerTethers;

    /// <summary>
    /// Becomes true after the last tether breaks. From then on, hits throw all followers at once,
    /// and the second such hit explodes the vehicle.
    /// </summary>
    private bool springJointsGone = false;

    public ParticleSystem truckDamageSmoke1;
    public ParticleSystem truckDamageSmoke2;
    public ParticleSystem truckDamageSmoke3;

    private bool bogged = false;

    private bool firstPeelOutTriggered = false;

    public float normalSpeed;

    private Player playerControl;
    private bool twoPlayer = false;
    public GameObject player1Ammo;
    public GameObject player1WeaponIcon;

    /// <summary>
    /// Seconds since the gun last fired. It starts at 3, so the first shot is possible after 0.7 s,
    /// when the 3.7 s cooldown is passed.
    /// </summary>
    private float gunTimer;
    // Use this for initialization
    void Start()
    {
        playerControl = ReInput.players.GetPlayer(0);
        screenShake = GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>();
        hornAudioSource = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        previousFrameVel = _rigidbody.velocity.x;
        previousFrameVelZ = _rigidbody.velocity.z;
        velZLastDirection = 0;
        impactCounter = 0;
        SendMessageUpwards("SetTruckTo", normalSpeed);
        // Needs a scene object with exactly this name; GameObject.Find returns null otherwise, and
        // the GetComponent call then throws.
        twoPlayer = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>().numPlayers == 2;
        if (twoPlayer)
        {
            // In two-player mode the second player runs the gun, so the first player's ammo and
            // weapon icon are hidden.
            player1Ammo.SetActive(false);
            player1WeaponIcon.SetActive(false);
        }
        
        gunTimer = 3f;
    }

    private void CloseGunSound()
    {
        gunMachineSounds.PlayOneShot(gunClose);
    }
    // Update is called once per frame
    void Update()
    {
        // Advanced before the sploded check, so the cooldown keeps counting after an explosion.
        gunTimer += Time.deltaTime;
        if (sploded) { return; }
        if(twoPlayer)
        {
            if (ReInput.players.GetPlayer(1).GetButtonDown("Fire1") || ReInput.players.GetPlayer(1).GetButtonDown("command"))
            {
                // Besides the cooldown, the second player's gun is blocked while an object named
                // "2PlayerDead" exists.
                if(gunTimer > 3.7f && GameObject.Find("2PlayerDead") == null)
                {
                    trunkGunAnim.SetTrigger("FireTrunkGun");
                    gunMachineSounds.PlayOneShot(gunOpen);
                    // The close sound is scheduled 2.5 s after the open sound, inside the 3.7 s
                    // cooldown, so one shot's sounds never overlap the next.
                    Invoke("CloseGunSound", 2.5f);
                    gunTimer = 0f;
                }
            }
            if (ReInput.players.GetPlayer(0).GetButtonDown("Fire1") || ReInput.players.GetPlayer(0).GetButtonDown("command"))
            {
                // While the horn source reports it is playing, a new press is ignored rather than
                // stacking another horn.
                if (!hornAudioSource.isPlaying)
                {
                    hornAudioSource.PlayOneShot(horn);
                }
            }
        }
        else if(ReInput.players.GetPlayer(0).GetButtonDown("Fire1") || ReInput.players.GetPlayer(0).GetButtonDown("command"))
        {
            // Single-player path: player 0 fires the gun, with no horn and no "2PlayerDead" check.
            if (gunTimer > 3.7f)
            {
                trunkGunAnim.SetTrigger("FireTrunkGun");
                gunMachineSounds.PlayOneShot(gunOpen);
                Invoke("CloseGunSound", 2.5f);
                gunTimer = 0f;
            }
        }
    }


    public void RampUp()
    {
        roadAudioSource.clip = ramp;
        float currentVel = transform.parent.GetComponent<Rigidbody>().velocity.x;
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            // DontRequireReceiver lets tagged objects without a SetTruckTo handler pass silently;
            // 7 is the ramp speed.
            player.BroadcastMessage("SetTruckTo", 7f, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void RampExit()
    {
        roadAudioSource.clip = dirt;
        float currentVel = transform.parent.GetComponent<Rigidbody>().velocity.x;
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            player.BroadcastMessage("SetTruckTo", normalSpeed, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void BogDown()
    {
        bogged = true;
        roadAudioSource.clip = mudding;
        float currentVel = transform.parent.GetComponent<Rigidbody>().velocity.x;
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            player.BroadcastMessage("SetTruckTo", 4f, SendMessageOptions.DontRequireReceiver);
            // Every player's velocity is replaced, not scaled. The parent's x speed is divided by
            // 7, so 14 becomes 2, and y and z are zeroed.
            player.GetComponent<Rigidbody>().velocity = new Vector3(currentVel/7f, 0f,0f);
        }
    }

    public void BogExit()
    {
        bogged = false;
        roadAudioSource.clip = dirt;
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            player.BroadcastMessage("SetTruckTo", normalSpeed, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void TurnRight()
    {
    }

    public void TurnLeft()
    {
    }

    // Fixed Update - do physics calculations
    void FixedUpdate()
    {
        counter++;
        vel = _rigidbody.velocity.x;
        velZ = _rigidbody.velocity.z;
        if (counter % 2 == 0)
        {
            // On even counts this step's acceleration replaces the stored value; on odd counts it
            // is added. With a 0.02 s step, vel going 1.0 to 1.1 at count 2 gives 5, and 1.1 to
            // 1.3 at count 3 adds 10, so the value is 15.
            velTime = (vel - previousFrameVel) / Time.fixedDeltaTime;
            velZTime = (velZ - previousFrameVelZ) / Time.fixedDeltaTime;
        }
        else
        {
            velTime += (vel - previousFrameVel) / Time.fixedDeltaTime;
            velZTime += (velZ - previousFrameVelZ) / Time.fixedDeltaTime;
        }

        // Runs exactly once, on the 18th physics step, which is 0.36 s at a 0.02 s step.
        if (counter == 18) { anim.SetTrigger("LevelOff"); }

        previousFrameVel = vel;
        previousFrameVelZ = velZ;
        // Pitch follows forward speed: x velocity 3 gives pitch 1, and backward motion makes it
        // negative. It still runs after an explosion, but Explode has zeroed the volume.
        engineAudioSource.pitch = _rigidbody.velocity.x / 3;

        if (!sploded)
        {
            // Horizontal input within ±0.2 counts as no throttle.
            if (playerControl.GetAxis("Horizontal") > 0.2f || playerControl.GetAxis("Horizontal") < -.2f)
            {    // don't want to stay on or else the truck will glide when power's off
                frontWheelAnim.SetBool("Moving", true);
                backWheelAnim.SetBool("Moving", true);
                // Wheel animation speed scales with x velocity, so 6 units/s plays at double
                // speed.
                frontWheelAnim.speed = vel / 3f;
                backWheelAnim.speed = vel / 3f;
            }
            else
            {
                roadAudioSource.Stop();
                mudParticles.SetActive(false);
                frontWheelPS.SetActive(false);
                backWheelPS.SetActive(false);
                frontWheelAnim.SetBool("Moving", false);
                backWheelAnim.SetBool("Moving", false);
                startRocksPSs.SetActive(false);

            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        // enemies
        if (col.gameObject.layer == LayerMask.NameToLayer("decoration") || col.gameObject.layer == LayerMask.NameToLayer("badguy") || col.gameObject.layer == LayerMask.NameToLayer("GacyLeader"))
        {
            // Only objects ahead of the vehicle on x are hit and blown up. Those level with or
            // behind it are left alone.
            if (col.gameObject.transform.position.x > gameObject.transform.position.x)
            {
                col.gameObject.SendMessage("AttackHit", 150f, SendMessageOptions.DontRequireReceiver);
                col.gameObject.SendMessage("BlowUp", true, SendMessageOptions.DontRequireReceiver);
            }
        }
        // Any trigger on this layer destroys the vehicle, separate from the enemy check above.
        if (col.gameObject.layer == LayerMask.NameToLayer("Ignore Raycast"))
        {
            Explode();
        }
    }

    /// <summary>
    /// Launches the two wheels apart. Each wheel is pushed 0.5 toward -z, its collider and gravity
    /// are turned on, and it is made non-kinematic before the velocity change. AddForce has no
    /// effect on a kinematic body, so this order matters. Wheel 0 flies left and back, and wheel 1
    /// flies right.
    /// </summary>
    private void WheelsAddForce()
    {
        wheels[0].SendMessage("TurnOnShittyWheelJSCode", SendMessageOptions.DontRequireReceiver);
        wheels[0].transform.Translate(0f, 0f, -0.5f);
        wheels[0].GetComponent<CapsuleCollider>().enabled = true;
        wheels[0].GetComponent<Rigidbody>().useGravity = true;
        wheels[0].GetComponent<Rigidbody>().isKinematic = false;
        wheels[0].GetComponent<Rigidbody>().AddForce(new Vector3(-8.6f, 0f, -3f), ForceMode.VelocityChange);

        wheels[1].SendMessage("TurnOnShittyWheelJSCode", SendMessageOptions.DontRequireReceiver);
        wheels[1].transform.Translate(0f, 0f, -0.5f);
        wheels[1].GetComponent<CapsuleCollider>().enabled = true;
        wheels[1].GetComponent<Rigidbody>().useGravity = true;
        wheels[1].GetComponent<Rigidbody>().isKinematic = false;
        wheels[1].GetComponent<Rigidbody>().AddForce(new Vector3(7.9f, 0f, -2f), ForceMode.VelocityChange);


    }

    public void Explode()
    {
        // Set first so that Update and FixedUpdate stop handling input from this frame on.
        sploded = true;
        Destroy(shaddow);
        trunkGunAnim.enabled = false;

        foreach(GameObject look in GameObject.FindGameObjectsWithTag("follower1"))
        {
            Debug.Log(look);
            // Sent without DontRequireReceiver, so a follower with no AttackHit handler makes
            // Unity log an error. Followers are lifted 0.8 and flung up-left at 20, or up-right at
            // 10.
            look.SendMessage("AttackHit", 1000f);
            look.transform.position += Vector3.up * 0.8f;
            look.GetComponent<Rigidbody>().velocity = new Vector3(-1.5f, 20f, 0f);
        }
        foreach (GameObject look in GameObject.FindGameObjectsWithTag("follower2"))
        {
            Debug.Log(look);
            look.SendMessage("AttackHit", 1000f);
            look.transform.position += Vector3.up * 0.8f;
            look.GetComponent<Rigidbody>().velocity = new Vector3(1.5f, 10f, 0f);
        }
        GameObject player1 = GameObject.Find("Player Actor 2");
        if (player1 != null)
        {
            player1.SendMessage("JustFuckingDie");
        }

        foreach (GameObject look in GameObject.FindGameObjectsWithTag("Player"))
        {
            Debug.Log(look);
            look.SendMessage("AttackHit", 10000f);
            look.transform.position += Vector3.up * 0.8f;
            look.GetComponent<Rigidbody>().velocity = new Vector3(0.2f, 15f, 0f);
        }

        // Parent objects take 20000 damage. Both upward messages require a receiver.
        SendMessageUpwards("AttackHit", 1000f * 20f);
        SendMessageUpwards("JustFuckingDie");
        GetComponent<SpriteRenderer>().sprite = wreckedSprite;
        gameObject.layer = 21;
        screenShake.CameraShake(0.35f, 1f);
        hornAudioSource.clip = explosionSFX;
        hornAudioSource.Play();
        // Unparents every child, so they stay in the world as the wreck changes. The negative x
        // scale then mirrors the wreck sprite.
        transform.DetachChildren();
        truckBackBedSprite.SetActive(false);
        Destroy(wheels[0]);
        Destroy(wheels[1]);

        transform.localScale = new Vector3(-1f, 1f, 1f);
        // All three looping sources are muted, so the pitch updates in FixedUpdate make no sound.
        gunMachineSounds.volume = 0f;
        roadAudioSource.volume = 0f;
        engineAudioSource.volume = 0f;
    }

    public void NotSoFast()
    {

        if(!springJointsGone)
        {
            // A break force of zero lets the current passenger's spring joint snap on the next
            // physics step.
            passengerTethers[impactCounter].breakForce = 0f;

        }

        // Damage follows hit order. Hit index 1 swaps in the damaged sprite, or explodes once the
        // tethers are gone. Indices 2 to 4 step the smoke stages, but only if the array has that
        // many entries. With 3 tethers: hits 1 to 3 break tethers 0 to 2, hit 4 throws every
        // follower, and hit 5 explodes.
        if (impactCounter == 1)
        {
            if (springJointsGone)
            {
                Explode();


                return;
            }
            GetComponent<SpriteRenderer>().sprite = damagedSprite;
        }

        SendMessageUpwards("AttackHit", 1000f);
        if (impactCounter == 2) { truckDamageSmoke1.gameObject.SetActive(true); }
        if (impactCounter == 3) { truckDamageSmoke1.gameObject.SetActive(false); truckDamageSmoke2.gameObject.SetActive(true); }
        if (impactCounter == 4) { truckDamageSmoke2.gameObject.SetActive(false); truckDamageSmoke3.gameObject.SetActive(true); }
        screenShake.CameraShake(0.7f, 0.3f);

        // Each hit sets the players' target speed to -3 and pushes them back at -3 on x. The
        // BogExit scheduled at the end brings them back to normalSpeed.
        bogged = true;
        float currentVel = transform.parent.GetComponent<Rigidbody>().velocity.x;
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            player.BroadcastMessage("SetTruckTo", -3f, SendMessageOptions.DontRequireReceiver);
            player.GetComponent<Rigidbody>().velocity = new Vector3(-3f, 0f, 0f);
        }

        if (!springJointsGone)
        {
            // Replaces the remaining followers' velocity with a small upward hop.
            foreach (GameObject player in GameObject.FindGameObjectsWithTag("follower1"))
            {
                player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 1f, 0f);
            }
            foreach (GameObject player in GameObject.FindGameObjectsWithTag("follower2"))
            {
                player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 1f, 0f);
            }
            GameObject throwing = passengerTethers[impactCounter].gameObject;
            throwing.transform.position += Vector3.up * 0.8f;
            throwing.SendMessage("DieOnImpact", SendMessageOptions.DontRequireReceiver);
            // x = currentVel × a random factor in [-2.5, 1.4) + 5. With currentVel 4 and factor
            // -1, x is 1. The integer Random.Range gives y a whole number from 7 to 13.
            throwing.GetComponent<Rigidbody>().velocity = new Vector3(currentVel * Random.Range(-2.5f, 1.4f) + 5, Random.Range(7,14), Random.Range(-3.5f, 3.5f));
        }
        else
        {
            foreach (GameObject player in GameObject.FindGameObjectsWithTag("follower1"))
            
            {
                player.transform.position += Vector3.up * 0.8f;
                player.SendMessage("DieOnImpact", SendMessageOptions.DontRequireReceiver);
                player.GetComponent<Rigidbody>().velocity = new Vector3(currentVel * Random.Range(-2.5f, 1.4f), Random.Range(7, 14), Random.Range(-3.5f, 3.5f));
            }
            foreach (GameObject player in GameObject.FindGameObjectsWithTag("follower2"))
            
            {
                player.transform.position += Vector3.up * 0.8f;
                player.SendMessage("DieOnImpact", SendMessageOptions.DontRequireReceiver);
                player.GetComponent<Rigidbody>().velocity = new Vector3(currentVel * Random.Range(-2.5f, 1.4f), Random.Range(7, 14), Random.Range(-3.5f, 3.5f));
            }
        }
        // After the last tether, the index wraps to 0, so the two later hits can count up to
        // Explode.
        if (impactCounter == passengerTethers.Length-1)
        {
            impactCounter = 0;
            springJointsGone = true;
        }
        else
        {
            impactCounter++;
        }
        // Each hit schedules its own BogExit, so several quick hits restore normalSpeed several
        // times.
        Invoke("BogExit", .9f);


    }

}
