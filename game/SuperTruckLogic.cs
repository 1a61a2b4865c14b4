/*
 * Turns the truck's physics into animation, sound and damage feedback, and passes ramp, mud and
 * crash events on to the riders. FixedUpdate reads _rigidbody's velocity and adds up x
 * acceleration over pairs of steps to fire the Go, Slow and LevelOff animator triggers and the
 * engine clips. Until the truck is wrecked, it also runs the wheel animators, particles and road
 * audio. The public event methods change the road clip, send speeds to SetTruckTo receivers and
 * set the velocities of objects tagged Player and follower. NotSoFast goes through
 * passengerTethers one impact at a time, and a later hit calls Explode, which sets sploded and
 * freezes the per-step wheel effects.
 */
using UnityEngine;
using Rewired;

public class SuperTruckLogic : MonoBehaviour
{
    /// <summary>
    /// Sampled every physics step for acceleration; the ramp, mud and impact methods read the
    /// parent's Rigidbody instead.
    /// </summary>
    public Rigidbody _rigidbody;
    public Animator frontWheelAnim, backWheelAnim;
    public GameObject backWheelPS, frontWheelPS, mudParticles, startRocksPSs;
    public Sprite wreckedSprite, damagedSprite;
    AudioSource hornAudioSource;
    public AudioSource engineAudioSource, roadAudioSource, turningSounds;
    ScreenShake screenShake;
    public AudioClip explosionSFX, horn, mudding, dirt, ramp, firstPeelOut, turnLeft, turnRight;
    public AudioClip[] speedingUp, revs;
    public GameObject explosion, shaddow, truckBackBedSprite;
    public GameObject[] wheels;
    /// <summary>
    /// Set only by Explode; once true, FixedUpdate no longer touches the wheel animators, particles
    /// or road audio.
    /// </summary>
    bool sploded;
    /// <summary>
    /// Physics steps since the last Go or Slow trigger; its parity decides whether the sum restarts
    /// or grows, and reaching 18 fires LevelOff.
    /// </summary>
    int counter;
    float previousFrameVel, previousFrameVelZ;
    Animator anim;
    /// <summary>
    /// vel and velZ hold this step's velocity, and velTime and velZTime hold the summed
    /// acceleration across two steps.
    /// </summary>
    public float vel, velZ, velZTime, velTime;
    /// <summary>
    /// -1 after TurnRight, 1 after TurnLeft and 0 at start, so repeated turns in one direction play
    /// their sound once.
    /// </summary>
    public int velZLastDirection;
    /// <summary>
    /// 200 until the first Go fires, then raised to 318.
    /// </summary>
    float goThreshhold = 200;
    /// <summary>
    /// Index into passengerTethers for the next NotSoFast call; goes back to 0 after the last index
    /// is used.
    /// </summary>
    int impactCounter = 0;
    public SpringJoint[] passengerTethers;
    bool springJointsGone;
    public ParticleSystem truckDamageSmoke1, truckDamageSmoke2, truckDamageSmoke3;


    /// <summary>
    /// True between BogDown and BogExit; while moving, selects mud particles instead of wheel
    /// particles.
    /// </summary>
    bool bogged;
    
    /// <summary>
    /// Stays false until the first Go; picks firstPeelOut over revs and decides which layers
    /// OnTriggerEnter hits.
    /// </summary>
    bool firstPeelOutTriggered;
    public float normalSpeed;


    // Use this for initialization
    void Start()
    {
        // Needs an object tagged Cameraman that has a ScreenShake, or this lookup fails at start.
        screenShake = GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>();
        hornAudioSource = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        // Seeding the previous velocities means the first FixedUpdate measures a real change and
        // not a jump from zero.
        previousFrameVel = _rigidbody.velocity.x;
        previousFrameVelZ = _rigidbody.velocity.z;

        velZLastDirection = 0;
        impactCounter = 0;
        SendMessageUpwards("SetTruckTo", normalSpeed);
        
    }



    void Update()
    {
        // Either button on player 0 sounds the horn, but only when the source is idle, so fast
        // presses don't stack; after Explode this source plays the explosion, which also blocks
        // the horn.
        if (ReInput.players.GetPlayer(0).GetButtonDown("Fire1") || ReInput.players.GetPlayer(0).GetButtonDown("command"))
        {
            if (!hornAudioSource.isPlaying)
            {
                hornAudioSource.PlayOneShot(horn);
            }
        }
    }






    public void RampUp()
    {
        roadAudioSource.clip = ramp;
        // Example: a parent x velocity of 10 sends each Player to (11.7, 1.8, 0), dropping any z
        // movement.
        float toff = transform.parent.GetComponent<Rigidbody>().velocity.x;

        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            player.BroadcastMessage("SetTruckTo", 7f, SendMessageOptions.DontRequireReceiver);
            player.GetComponent<Rigidbody>().velocity = new Vector3(toff * 1.17f, 1.8f, 0f);
        }
    }

    public void RampExit()
    {
        roadAudioSource.clip = dirt;
        float toff = transform.parent.GetComponent<Rigidbody>().velocity.x;

        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            player.BroadcastMessage("SetTruckTo", normalSpeed, SendMessageOptions.DontRequireReceiver);
            // Leaving the ramp uses a stronger lift: a parent x velocity of 10 gives (12.7, 12.2,
            // 0).
            player.GetComponent<Rigidbody>().velocity = new Vector3(toff * 1.27f, 12.2f, 0f);
        }
    }

    public void BogDown()
    {
        bogged = true;
        roadAudioSource.clip = mudding;
        // This local vel hides the field of the same name, so FixedUpdate's value is untouched.
        float vel = transform.parent.GetComponent<Rigidbody>().velocity.x;

        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            player.BroadcastMessage("SetTruckTo", 1.5f, SendMessageOptions.DontRequireReceiver);
            // Players keep a seventh of the parent's x speed, e.g. 7 becomes 1, and their y and z
            // are zeroed.
            player.GetComponent<Rigidbody>().velocity = new Vector3(vel / 7f, 0, 0f);
        }

    }

    public void BogExit()
    {
        bogged = false;
        roadAudioSource.clip = dirt;
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            // Only the speed is restored; player velocities are left as they are.
            player.BroadcastMessage("SetTruckTo", normalSpeed, SendMessageOptions.DontRequireReceiver);
        }

    }

    public void TurnRight()
    {
        // The sound plays only on a change of direction.
        if (velZLastDirection != -1)
        {
            //PlayTurningSounds
            turningSounds.PlayOneShot(turnRight);
            velZLastDirection = -1;
        }
    }

    public void TurnLeft()
    {
        if (velZLastDirection != 1)
        {
            //PlayTurningSounds
            turningSounds.PlayOneShot(turnLeft);
            velZLastDirection = 1;
        }
    }




    //||||| FIXED UPDATE |||||//
    void FixedUpdate()
    {
        counter++;

       vel = _rigidbody.velocity.x;
       velZ = _rigidbody.velocity.z;

        // Odd steps restart the sum and even steps add to it, so the checks below see two steps of
        // acceleration. At fixedDeltaTime 0.02, two steps each gaining 2.2 in x give 110 + 110 =
        // 220, above the starting threshold of 200.
        if (counter % 2 != 0)//only detect accel on every 2nd frame to smooth wheelies
        {
            velTime = (vel - previousFrameVel) / Time.fixedDeltaTime;
            velZTime = (velZ - previousFrameVelZ) / Time.fixedDeltaTime;

        }

        else
        {
            velTime += (vel - previousFrameVel) / Time.fixedDeltaTime;
            velZTime += (velZ - previousFrameVelZ) / Time.fixedDeltaTime;

            // Tested only on even steps, once the sum covers both steps.
            if (velTime > goThreshhold)
            {
                // Resetting the counter restarts the parity pattern and the 18-step LevelOff
                // countdown.
                counter = 0;
                anim.SetTrigger("Go");
                if (!firstPeelOutTriggered)
                {
                    engineAudioSource.PlayOneShot(firstPeelOut);
                    firstPeelOutTriggered = true;
                    // After the first peel-out, a later Go needs a two-step sum above 318.
                    goThreshhold = 318;
                }
                else
                {
                    // Integer Random.Range leaves out its upper bound, so this picks revs[0] or
                    // revs[1].
                    engineAudioSource.PlayOneShot(revs[UnityEngine.Random.Range(0, 2)]);
                }
            }

            else if (velTime < -320)
            {
                // Example: losing 3.3 in each of two steps at 0.02 gives -165 + -165 = -330, below
                // -320, so Slow fires.
                counter = 0;
                anim.SetTrigger("Slow");
            }
        }

        // Tested every step, so LevelOff fires once when 18 steps pass with no Go or Slow; without
        // a reset, counter keeps climbing past 18 and it doesn't fire again.
        if (counter == 18)
        {
            anim.SetTrigger("LevelOff");
        }

        // Saved after the checks so the next step measures against this one.
        previousFrameVel = vel;
        previousFrameVelZ = velZ;

        if (!sploded)
        {
            // Reverse or near-zero x movement counts as stopped.
            if (vel > 0.1f)
            {
                if (!roadAudioSource.isPlaying)
                {
                    roadAudioSource.Play();
                }
                frontWheelAnim.SetBool("Moving", true);
                backWheelAnim.SetBool("Moving", true);
                // Wheel animation speed follows ground speed: at vel 6 the animators run at speed
                // 2.
                frontWheelAnim.speed = vel / 3f;
                backWheelAnim.speed = vel / 3f;
                if (bogged)
                {
                    mudParticles.SetActive(true);
                    frontWheelPS.SetActive(false);
                    backWheelPS.SetActive(false);
                }
                else
                {
                    mudParticles.SetActive(false);
                    frontWheelPS.SetActive(true);
                    backWheelPS.SetActive(true);
                }
                startRocksPSs.SetActive(true);
            }
            else
            {
                // Called on every stopped step, so the road loop restarts when vel rises above 0.1
                // again.
                roadAudioSource.Stop();
                mudParticles.SetActive(false);
                frontWheelPS.SetActive(false);
                backWheelPS.SetActive(false);
                frontWheelAnim.SetBool("Moving", false);
                backWheelAnim.SetBool("Moving", false);
                startRocksPSs.SetActive(false);
            }
        }
    }//------------------|||||FIXED UPDATE END |||||-----------------//



    void OnTriggerEnter(Collider col)
    {
        // Before the first Go, only decoration objects are hit, and they get no hit type.
        if (!firstPeelOutTriggered)
        {
            if (col.gameObject.layer == LayerMask.NameToLayer("decoration"))
            {
                col.gameObject.SendMessage("AttackHit", 150f, SendMessageOptions.DontRequireReceiver);
            }
            
        }
        else
        {
            if (col.gameObject.layer == LayerMask.NameToLayer("decoration") || col.gameObject.layer == LayerMask.NameToLayer("GacyLeader"))
            {
                // The two separate rolls give uppercut 50%, wrench 25% and bomb 25%.
                if (UnityEngine.Random.Range(0f, 1f) > 0.5f)
                {
                    col.gameObject.SendMessage("TypeHit", "uppercut", SendMessageOptions.DontRequireReceiver);
                }
                else if (UnityEngine.Random.Range(0f, 1f) > 0.5f)
                {
                    col.gameObject.SendMessage("TypeHit", "wrench", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    col.gameObject.SendMessage("TypeHit", "bomb", SendMessageOptions.DontRequireReceiver);
                }
                col.gameObject.SendMessage("AttackHit", 150f, SendMessageOptions.DontRequireReceiver);
            }
        }


        // The wood chipper is matched by exact name on this layer and explodes the truck no matter
        // the peel-out state.
        if (col.gameObject.layer == LayerMask.NameToLayer("Ignore Raycast"))
        {
            if (col.gameObject.name == "Gacy Wood Chipper")
            {
                Explode();
            }
        }
    }



    void WheelsAddForce()
    {
        wheels[0].SendMessage("TurnOnShittyWheelJSCode", SendMessageOptions.DontRequireReceiver);
        // Each wheel moves 0.5 back along its local z, becomes a falling physics body with a
        // collider, then gets an impulse: wheel 0 toward -x, wheel 1 toward +x.
        wheels[0].transform.Translate(0, 0, -0.5f);

        wheels[0].GetComponent<CapsuleCollider>().enabled = true;
        wheels[0].GetComponent<Rigidbody>().useGravity = true;
        wheels[0].GetComponent<Rigidbody>().isKinematic = false;
        wheels[0].GetComponent<Rigidbody>().AddForce(new Vector3(-8.6f, 0, -3f), ForceMode.Impulse);


        wheels[1].SendMessage("TurnOnShittyWheelJSCode", SendMessageOptions.DontRequireReceiver);
        wheels[1].transform.Translate(0, 0, -0.5f);

        wheels[1].GetComponent<CapsuleCollider>().enabled = true;
        wheels[1].GetComponent<Rigidbody>().useGravity = true;
        wheels[1].GetComponent<Rigidbody>().isKinematic = false;
        wheels[1].GetComponent<Rigidbody>().AddForce(new Vector3(7.9f, 0, -2f), ForceMode.Impulse);

    }

    public void Explode()
    {
        // Set first so FixedUpdate stops driving the wheel effects from this step on.
        sploded = true;
        Destroy(shaddow);

        // Each rider takes lethal damage, is lifted 0.8 to clear the truck, and is launched
        // upward, with follower1, follower2 and Player each given their own velocity.
        foreach (GameObject follower1 in GameObject.FindGameObjectsWithTag("follower1"))
        {
            follower1.SendMessage("AttackHit", 1000f);
            follower1.transform.position += Vector3.up * 0.8f;
            follower1.GetComponent<Rigidbody>().velocity = new Vector3(-1.5f, 20f, 0f);
        }
        foreach (GameObject follower2 in GameObject.FindGameObjectsWithTag("follower2"))
        {
            follower2.SendMessage("AttackHit", 1000f);
            follower2.transform.position += Vector3.up * 0.8f;
            follower2.GetComponent<Rigidbody>().velocity = new Vector3(1.5f, 10f, 0f);
        }
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            player.SendMessage("AttackHit", 10000f);
            player.transform.position += Vector3.up * 0.8f;
            player.GetComponent<Rigidbody>().velocity = new Vector3(0.2f, 15f, 0f);
        }
        

        SendMessageUpwards("AttackHit", 20000f);
        SendMessageUpwards("JustFuckingDie");
        GetComponent<SpriteRenderer>().sprite = wreckedSprite;
        gameObject.layer = 21;
        screenShake.CameraShake(0.35f, 1);
        hornAudioSource.clip = explosionSFX;
        hornAudioSource.Play();

        // The children are unparented before the wheels are destroyed, so the rest stay behind in
        // the world and aren't flipped by the scale change below.
        transform.DetachChildren();
        truckBackBedSprite.SetActive(false);
        Destroy(wheels[0]);
        Destroy(wheels[1]);

        // A negative x scale mirrors the wrecked sprite.
        transform.localScale = new Vector3(-1, 1, 1);
        // The audio sources are muted, not stopped.
        turningSounds.volume = 0f;
        roadAudioSource.volume = 0f;
        engineAudioSource.volume = 0f;
        
    }

    public void NotSoFast()
    {
        if (!springJointsGone)
        {
            if (passengerTethers[impactCounter] != null)
            {
                // A breakForce of zero lets any force on the joint break it.
                passengerTethers[impactCounter].breakForce = 0f;
            }
            

        }

        

        // Example with five tethers: calls 1 to 5 use indices 0 to 4, and the fifth call sets
        // springJointsGone and resets to 0. Call 6 uses index 0, and call 7 reaches index 1 and
        // explodes.
        if(impactCounter == 1)

        {

            if (springJointsGone)
            {
                Explode();
                return;
            }
            GetComponent<SpriteRenderer>().sprite = damagedSprite;
        }

        // Every impact that doesn't explode costs the parent 1000.
        SendMessageUpwards("AttackHit", 1000f);

        if (impactCounter == 2)
        {
            // The smoke grows at indices 2, 3 and 4, and each stage hides the one before it.
            truckDamageSmoke1.gameObject.SetActive(true);
        }

        if (impactCounter == 3)
        {
            truckDamageSmoke1.gameObject.SetActive(false);
            truckDamageSmoke2.gameObject.SetActive(true);
        }

        if (impactCounter == 4)
        {
            truckDamageSmoke2.gameObject.SetActive(false);
            truckDamageSmoke3.gameObject.SetActive(true);
        }


        screenShake.CameraShake(0.7f, 0.3f);

        float toff = transform.parent.GetComponent<Rigidbody>().velocity.x;
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            // All Players are brought to a full stop on every impact.
            player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0f);
        }

        if (!springJointsGone)
        {
            foreach (GameObject follower1 in GameObject.FindGameObjectsWithTag("follower1"))
            {
                // While tethers remain, followers get only a small upward nudge, and only the
                // passenger on this impact's tether is thrown.
                follower1.GetComponent<Rigidbody>().velocity = new Vector3(0, 1f, 0f);
            }
            foreach (GameObject follower2 in GameObject.FindGameObjectsWithTag("follower2"))
            {
                follower2.GetComponent<Rigidbody>().velocity = new Vector3(0, 1f, 0f);
            }
            

            if (passengerTethers[impactCounter] != null)
            {
                GameObject passenger = passengerTethers[impactCounter].gameObject;
                passenger.transform.position += Vector3.up * 0.8f;
                // x scales the parent speed by a random factor from -2.5 to 1.4, y is a whole
                // number from 7 to 13, and z is within ±3.5.
                passenger.GetComponent<Rigidbody>().velocity = new Vector3(toff * UnityEngine.Random.Range(-2.5f, 1.4f), UnityEngine.Random.Range(7, 14), UnityEngine.Random.Range(-3.5f, 3.5f));
            }
            
        }
        else
        {
            // With no tethers left, every follower is thrown in the same way.
            foreach (GameObject follower1 in GameObject.FindGameObjectsWithTag("follower1"))
            {
                follower1.transform.position += Vector3.up * 0.8f;
                follower1.GetComponent<Rigidbody>().velocity = new Vector3(toff * UnityEngine.Random.Range(-2.5f, 1.4f), UnityEngine.Random.Range(7, 14), UnityEngine.Random.Range(-3.5f, 3.5f));
            }
            foreach (GameObject follower2 in GameObject.FindGameObjectsWithTag("follower2"))
            {
                follower2.transform.position += Vector3.up * 0.8f;
                follower2.GetComponent<Rigidbody>().velocity = new Vector3(toff * UnityEngine.Random.Range(-2.5f, 1.4f), UnityEngine.Random.Range(7, 14), UnityEngine.Random.Range(-3.5f, 3.5f));
            }

        }

        if (impactCounter == passengerTethers.Length - 1)
        {
            impactCounter = 0;
            springJointsGone = true;
        }
        else
        {
            impactCounter++;
        }
    }

    

}
