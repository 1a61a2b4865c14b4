/*
 * Drives a thrown projectile that lives for about one second. It plays a hit sound on every
 * collision, damages enemy-tagged bodies and some layers by SendMessage, and otherwise switches to
 * a smaller collider and falls under gravity. F_Em_Up and Burst are called from outside: F_Em_Up
 * gathers and hits every rigidbody within blastRadius, and Burst reuses that gathered array for
 * one heavy hit per activation.
 */
using UnityEngine;

public class SpannerLogic : MonoBehaviour {

    public float blastRadius;

    public Transform snowman;

    private Collider[] hitColliders;

    /// <summary>
    /// Cleared in OnEnable, so Burst can fire once each time the object is activated.
    /// </summary>
    private bool alreadyBurst;

    public BoxCollider bigCollider;
    public BoxCollider smallCollider;

    public float dudCount;

    public AudioClip hitSound;

	// Use this for initialization
	void OnEnable ()
    {
        // Resetting both here lets a pooled instance be reused, since the lifetime timer and the
        // one-shot Burst start over on each SetActive(true).
        dudCount = 0;
        alreadyBurst = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        dudCount += Time.deltaTime;

        // Time accumulates while the object is active, so it deactivates itself on the first frame
        // after more than one second, even if it never hits anything.
        if (dudCount > 1.0f)
        {
            dudCount = 0.0f;
            Disable();
        }
	}

    void OnCollisionEnter(Collision collision)
    {
        this.GetComponent<AudioSource>().PlayOneShot(hitSound);

        // An enemy-tagged rigidbody takes 24 and ends the projectile at once. Every other case
        // keeps it alive but swaps to the small collider and turns on gravity, and only
        // rigidbodies on the four listed layers also take 20.
        if (collision.collider.GetComponent<Rigidbody>() != null && collision.collider.tag == "enemy")
        {
            collision.collider.SendMessage("TypeHit", "melee", SendMessageOptions.DontRequireReceiver);
            collision.collider.SendMessage("AttackHit", 24, SendMessageOptions.DontRequireReceiver);
            Disable();
        }
        else
        {
            if (collision.collider.GetComponent<Rigidbody>() != null)
            {
                if (collision.gameObject.layer == 12
                    || collision.gameObject.layer == 29
                    || collision.gameObject.layer == 30
                    || collision.gameObject.layer == 27
                    )
                {
                    collision.collider.SendMessage("TypeHit", "melee", SendMessageOptions.DontRequireReceiver);
                    collision.collider.SendMessage("AttackHit", 20, SendMessageOptions.DontRequireReceiver);
                    bigCollider.enabled = false;
                    smallCollider.enabled = true;
                    this.GetComponent<Rigidbody>().useGravity = true;
                }
                else
                {
                    bigCollider.enabled = false;
                    smallCollider.enabled = true;
                    this.GetComponent<Rigidbody>().useGravity = true;
                }
            }
            else
            {
                bigCollider.enabled = false;
                smallCollider.enabled = true;
                this.GetComponent<Rigidbody>().useGravity = true;
            }
           
        }
    
    }


    public void F_Em_Up()
    {
        hitColliders = Physics.OverlapSphere(gameObject.transform.position, blastRadius);
        for (int i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].GetComponent<Rigidbody>() != null)
            {
                if (hitColliders[i].tag == "enemy" || hitColliders[i].tag == "GacyLeader" || hitColliders[i].gameObject.layer == 12)
                {
                    hitColliders[i].SendMessage("TypeHit", "melee", SendMessageOptions.DontRequireReceiver);
                    hitColliders[i].SendMessage("AttackHit", 25, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    public void Burst()
    {
        if (!alreadyBurst)
        {
            alreadyBurst = true;
            // hitColliders holds whatever the most recent F_Em_Up call stored, and only
            // enemy-tagged rigidbodies among them receive this hit.
            for (int i = 0; i < hitColliders.Length; i++)
            {
                if (hitColliders[i].GetComponent<Rigidbody>() != null && hitColliders[i].tag == "enemy")
                {
                    hitColliders[i].SendMessage("AttackHit", 1000, SendMessageOptions.DontRequireReceiver);
                }
            }
            this.GetComponent<AudioSource>().Play();
        }
    }

    public void Disable()
    {
        this.gameObject.SetActive(false);
    }
}
