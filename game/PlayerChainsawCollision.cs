using UnityEngine;

public class PlayerChainsawCollision : MonoBehaviour {
	public ParticleSystem bloodSpray;
	public ParticleSystem metalSpray;
	public AudioSource cuttingSound;
	public AudioSource goreSound;
	public AudioSource metalSound;
	public float Damage = 30;
	public LayerMask whoToHurt;
	private float damageCounter;
    public AudioClip[] cuttingSounds;

    private MenuLogic menuLogic;
    public void Start()
    {
        menuLogic = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
    }
    void Update()
    {
        // The three saw sounds are disabled only once the menu reports isOver. Until then Update
        // does nothing.
        if (!menuLogic.isOver)
        {
            return;
        }
        cuttingSound.enabled = false;
        goreSound.enabled = false;
        metalSound.enabled = false;

    }

    /// <summary>
    /// The collider stays on for two seconds per call. TurnSawOff is invoked by name, so renaming
    /// it stops the saw from switching off.
    /// </summary>
    public void TurnSawOn() {
		this.GetComponent<BoxCollider>().enabled = true;
		cuttingSound.Play();
        Invoke("TurnSawOff", 2);
	}
	public void TurnSawOff() {
		this.GetComponent<BoxCollider>().enabled = false;
	}

	void OnTriggerEnter(Collider other) {
		// A hit counts only when the bit for the other object's layer is set in whoToHurt.
		if (((whoToHurt.value & (1 << other.gameObject.layer)) != 0))
		{
			damageCounter = 0.0f; // if the hit is on enemy, just reset the counter
		}
	}
	void OnTriggerStay(Collider other) {
		if (((whoToHurt.value & (1 << other.gameObject.layer)) != 0))
		{
			// Damage lands at most once per 0.2 s of contact. The counter counts down only while
			// the trigger stays. RequireReceiver logs an error when the target has no TypeHit or
			// AttackHit handler.
			if (damageCounter <= 0.0f) {
				other.gameObject.SendMessage ("TypeHit", "bomb", SendMessageOptions.RequireReceiver);
				other.gameObject.BroadcastMessage ("AttackHit", Damage, SendMessageOptions.RequireReceiver);
                // Objects whose name contains "Lion Post Pole" also pass the damage through their
                // parent's hierarchy.
                if (other.gameObject.name.Contains("Lion Post Pole"))
                {
                    other.gameObject.transform.parent.BroadcastMessage("AttackHit", Damage, SendMessageOptions.RequireReceiver);
                }
				damageCounter = 0.2f; //wait for next hit
			} // if damage counter has exceede limit, continue doing all that stuff under it
			else {
				damageCounter -= Time.deltaTime;
			}

			// Pitch drops 0.0001 per physics step of contact until it reaches about 0.9.
			// OnTriggerExit restores it to 1.
			if (cuttingSound.pitch > 0.9f) {
				cuttingSound.pitch -= 0.0001f;
			}

            if (other.gameObject.tag == "enemy")
            {
                if (!bloodSpray.isPlaying) {
					bloodSpray.Play ();
				}
                if (!goreSound.isPlaying) {
					goreSound.Play();
				}
            }
            else
            {
                if (!metalSpray.isPlaying) {
					metalSpray.Play ();
				}
                if (!metalSound.isPlaying) {
					// Picks a random clip, so cuttingSounds must not be empty.
					metalSound.PlayOneShot (cuttingSounds [Random.Range (0, cuttingSounds.Length)]);
				}
            }
		}
	}
	void OnTriggerExit(Collider other) {
		if ((other.gameObject.tag == "enemy") && ((whoToHurt.value & (1 << other.gameObject.layer)) != 0)) /* the combine condition will make sure if the player remove the chainsaw from the enemy while the enemy still alive, so the cutting sound will not add pitch, and the sound will not be stop */
		{
			cuttingSound.pitch = 1;
			goreSound.Stop();
			metalSound.Stop();
			damageCounter = 0;
		}
	}

}
