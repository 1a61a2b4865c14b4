/*
 * Drives a reusable thrown axe: each activation restores a falling physics body, the first
 * collision either embeds it in what it hit or lets it keep falling on a smaller collider, and the
 * dudCount timer then deactivates it. Hits on enemy-tagged objects or the listed layers send 55
 * through AttackHit, while F_Em_Up sends 100 to enemy-tagged bodies within blastRadius.
 */
using UnityEngine;

public class AxeLogic : MonoBehaviour
{
    public float blastRadius;
    public Transform snowman;
    public float dudCount;
    Collider[] hitColliders;
    bool alreadyBurst;
    public BoxCollider bigCollider;
    public BoxCollider smallCollider;
    public AudioSource aS;
    public AudioClip[] axeSounds;
    

	/// <summary>
	/// Resets every per-throw value because the object is deactivated and re-enabled rather than
	/// destroyed; a Rigidbody removed by an earlier impact is added back here if missing.
	/// </summary>
	void OnEnable()
    {
        transform.localScale = Vector3.one;
        dudCount = 0;
        alreadyBurst = false;
        bigCollider.enabled = true;
        smallCollider.enabled = false;
        if(GetComponent<Rigidbody>() == null)
        {
            gameObject.AddComponent<Rigidbody>();
        }

        GetComponent<Rigidbody>().mass = 15;
        GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationY;
        if(!aS.isPlaying)
        {
            aS.loop = true;
            aS.PlayOneShot(axeSounds[0]);
        }
       
    }

    void Update()
    {
        // dudCount is a lifetime timer in seconds, and the collision handlers move its starting
        // point to change how long the axe lingers.
        dudCount += Time.deltaTime;
        if(dudCount > 2f)
        {
            dudCount = 0;
            Disable();
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        aS.loop = false;
        if (collision.collider.GetComponent<Rigidbody>() != null)
        {
            // Only objects carrying a Rigidbody reach this check; layer 27 gets its own impact
            // sound and the other matches share one.
            if (collision.collider.tag == "enemy" || collision.gameObject.layer == 29 || collision.gameObject.layer == 30 || collision.gameObject.layer == 27 || collision.collider.gameObject.layer == 12)
            {
                if(collision.gameObject.layer == 27)
                {
                    aS.PlayOneShot(axeSounds[3]);
                }
                else
                {
                    aS.PlayOneShot(axeSounds[1]);
                }
                collision.collider.SendMessage("TypeHit", "bomb", SendMessageOptions.DontRequireReceiver);
                collision.collider.SendMessage("AttackHit", 55, SendMessageOptions.DontRequireReceiver);
                // With the Rigidbody and both colliders gone, the axe rides along as a child of
                // the hit object instead of being pushed by physics.
                Destroy(GetComponent<Rigidbody>());
                bigCollider.enabled = false;
                smallCollider.enabled = false;
                transform.eulerAngles = new Vector3(0, 0, -35 * transform.localScale.x);
                transform.parent = collision.collider.gameObject.transform;
                // Starting from 1.7 leaves about 0.3 s before Update passes 2 and disables it.
                dudCount = 1.7f;
                return;
            }
        }
        if (collision.collider.GetComponent<Rigidbody>() != null && !collision.collider.name.Contains("ZBounding") && !collision.collider.name.Contains("BackWall"))
        {
            if(collision.collider.gameObject.name.Contains("Crate"))
            {
                aS.PlayOneShot(axeSounds[4]);
            }
            else
            {
                aS.PlayOneShot(axeSounds[3]);
            }
            
            Destroy(GetComponent<Rigidbody>());
            bigCollider.enabled = false;
            smallCollider.enabled = false;
            transform.eulerAngles = new Vector3(0, 0, -35 * transform.localScale.x);
            transform.parent = collision.collider.gameObject.transform;
            // Starting from -5 keeps an axe stuck in scenery visible for about 7 s.
            dudCount = -5;
            return;
        }
      
        else
        {
            if (!aS.isPlaying)
            {
                GetComponent<AudioSource>().PlayOneShot(axeSounds[2]);
            }
            // With nothing to stick in, it swaps to the small collider and keeps falling under
            // gravity.
            bigCollider.enabled = false;
            smallCollider.enabled = true;
            GetComponent<Rigidbody>().useGravity = true;
        }
    }

    public void F_Em_Up()
    {
        // Each collider found is checked separately, so an object with several tagged colliders
        // carrying a Rigidbody in range receives the messages once per collider.
        hitColliders = Physics.OverlapSphere(gameObject.transform.position, blastRadius);
        for (var i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].GetComponent<Rigidbody>() != null)
            {
                if (hitColliders[i].tag == "enemy")
                {
                    hitColliders[i].SendMessage("TypeHit", "bomb", SendMessageOptions.DontRequireReceiver);
                    hitColliders[i].SendMessage("AttackHit", 100, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    public void Disable()
    {
        // Unparenting keeps the axe from staying attached to what it hit, and re-adding the
        // Rigidbody hands back an object that can fly on its next activation.
        transform.parent = null;
        bigCollider.enabled = true;
        if (GetComponent<Rigidbody>() == null)
        {
            gameObject.AddComponent<Rigidbody>();
        }
        gameObject.SetActive(false);
    }
}
