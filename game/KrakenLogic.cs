/*
 * Runs a scripted boss fight. HaItsMe starts it with the BurstOut animation, a shake, a sound and
 * a MusicBox escalation. IdleCycle, called once per idle loop, steps a pattern of tentacle attacks
 * and spits. Puke throws a projectile at the nearest player, refreshed every 101 frames. Propane
 * Tank collisions count hits, and the third hit that lands while idleCycleCount is above zero
 * plays the death, with DelayedEnd ending the level two seconds later.
 */
using UnityEngine;

public class KrakenLogic : MonoBehaviour {

    Animator anim;
    ScreenShake screenShake;
    Transform targetPlayer;
    int counterForRefreshingPlayer;

    public Animator buttonSwattingTent;
    public Animator closeBGTent;
    public Animator farFGTent;
    public Transform vomitSpawnPoint;
    public GameObject vomitProjectile;
    int idleCycleCount;
    /// <summary>
    /// Reaching 7 spits and resets the count to 1, so the next call goes to 2. After the first loop
    /// the count-1 beat runs only after a barrel hit resets the count to 0.
    /// </summary>
    int idleCountBeforeSpit = 7;

    public GameObject amory;
    public AudioSource aS;
    public AudioSource waterAS;
    public AudioClip deathHit;
    public AudioClip deathSplash;
    public AudioClip hurt;
    public AudioClip released;
    public AudioClip spit;
    public AudioClip spitCharge;
    public AudioClip waterMoving;
    int timesHitByBarrel;
    void Start () {
        anim = GetComponent<Animator>();
        screenShake = GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>();
        farFGTent.SetBool("isFG", true);
    }
	
	
	void Update () {
        counterForRefreshingPlayer++;
        if (counterForRefreshingPlayer > 100)
        {
            counterForRefreshingPlayer = 0;
            FindClosestPlayer();
        }
	}

    void FindClosestPlayer()
    {
        GameObject[] allPlayers = GameObject.FindGameObjectsWithTag("Player");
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

    public void HaItsMe()
    {
        anim.SetTrigger("BurstOut");
        screenShake.CameraShake(1f, 0.8f);
		aS.PlayOneShot (released);
		GameObject.Find ("MusicBox").SendMessage ("_Escalate");
    }

    public void IdleCycle()
    {
        idleCycleCount++;
        if (idleCycleCount == idleCountBeforeSpit)
        {
            idleCycleCount = 1;
            anim.SetTrigger("spit");
			aS.PlayOneShot (spitCharge);

        }
        else if(idleCycleCount == 6)
        {
            // buttonSwattingTent sneaks up only after at least one barrel hit.
            if (timesHitByBarrel > 0)
            {
                buttonSwattingTent.SetTrigger("SneakUp");
            }
        }
        else if (idleCycleCount == 5)
        {
            closeBGTent.SetTrigger("GoGetEm");
        }
        else if (idleCycleCount == 4)
        {
            farFGTent.SetTrigger("GoGetEm");
        }
        else if(idleCycleCount == 3)
        {
            if (timesHitByBarrel > 0)
            {
                buttonSwattingTent.SetTrigger("SneakUp");
            }
            anim.SetTrigger("spit");
			aS.PlayOneShot (spitCharge);

        }
        else if(idleCycleCount == 2)
        {
            closeBGTent.SetTrigger("GoGetEm");
        }
        else if(idleCycleCount == 1)
        {
            farFGTent.SetTrigger("GoGetEm");
        }
    }

	void DelayedEnd(){ //delayed end tells the amory object to end the level
		amory.SendMessage ("publicLevelEnder");
	}

    void PlayDeathSplash()
    {
        aS.PlayOneShot(deathSplash);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Propane Tank")
        {
            timesHitByBarrel++;
            // Hits hurt only while idleCycleCount is above zero, but a hit at count 0 still raises
            // timesHitByBarrel. Resetting the count to 0 restarts the pattern at beat 1.
            if (idleCycleCount > 0)
            {
                // Example: hits landing at counts 3, 5 and 2 bring timesHitByBarrel to 3 on the
                // last one, which triggers death.
                if (timesHitByBarrel > 2)
                {
                    anim.SetTrigger("dead");
					aS.PlayOneShot (deathHit);
                    screenShake.CameraShake(0.5f, 2.1f);
                    // The splash plays half a second after the hit, and the level ends after two
                    // seconds.
                    Invoke("PlayDeathSplash", 0.5f);
		            Invoke ("DelayedEnd", 2f);
                }
                else
                {
                    screenShake.CameraShake(0.7f, 0.8f);
                    anim.SetTrigger("hurt");
                    aS.PlayOneShot(hurt);
                }
                idleCycleCount = 0;
            }
        }
    }

    public void Puke()
    {
        aS.PlayOneShot(spit);
        GameObject WhatIVomited3000 = Instantiate(vomitProjectile, vomitSpawnPoint.position, Quaternion.identity);
        // The impulse is 1.1 times the offset to the player found by the last search, so 10 units
        // away gives 11.
        Vector3 ThingPlayerWants = (targetPlayer.position - WhatIVomited3000.transform.position);
        WhatIVomited3000.GetComponent<Rigidbody>().AddForce(ThingPlayerWants * 1.1f, ForceMode.Impulse);
    }
}
