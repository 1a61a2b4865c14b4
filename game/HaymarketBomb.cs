/*
 * Runs a timed bomb. Once enabled it counts up each frame, switches its animation at two seconds
 * and detonates at three, or detonates at once when another script calls F_Em_Up. Detonation
 * freezes the body, hides the sprite, spawns the explosion effect, asks the camera object to
 * shake, then pushes and damages every collider in blastRadius by message. Force and damage are
 * divided down for layers in whoToNerf. After 2.9 seconds the object deactivates, and OnEnable
 * restores the sprite, the fuse and the saved Rigidbody constraints.
 */
using UnityEngine;

public class HaymarketBomb : MonoBehaviour {
    public float worstDamageAmount;
    public float repelForce;
    public float blastRadius;
    public Transform explosion;
    /// <summary>
    /// Seconds since enable; reset to zero on enable and again on detonation.
    /// </summary>
    private float dudCount;
    private Animator _animator;
    /// <summary>
    /// Constraints the Rigidbody had before the first freeze. _frozen keeps a second detonation
    /// from overwriting them with FreezeAll.
    /// </summary>
    private RigidbodyConstraints _savedConstraints;
    private bool _frozen;
    public AudioClip explosionSound;
	public float healthNerfModifier;
	public float forceNerfModifier;
	public LayerMask whoToNerf;
    public GameObject fuse;
    public Color TickColor;
    void OnEnable()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        _animator = GetComponent<Animator>();
		dudCount = 0;
		fuse.SetActive (true);
		// Detonation leaves the body frozen while inactive, so the saved constraints are put back
		// here.
		if (_frozen) {
			GetComponent<Rigidbody>().constraints = _savedConstraints;
			_frozen = false;
		}
    }
    void Update()
    {
        dudCount += Time.deltaTime;
        // Phase2 is set again every frame between two and three seconds, not just once.
        if(dudCount > 2f)
        {
            _animator.SetTrigger("Phase2");
        }
        if (dudCount > 3f)
        {
            dudCount = 0f;
            F_Em_Up();
        }
    }
	public void F_Em_Up(){
		fuse.SetActive (false);
        if (!_frozen) {
            _savedConstraints = GetComponent<Rigidbody>().constraints;
            _frozen = true;
        }
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        GetComponent<SpriteRenderer>().enabled = false;
		Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
		GameObject.FindGameObjectWithTag ("Cameraman").BroadcastMessage ("Shake", 0.07f);
        GetComponent<AudioSource>().PlayOneShot(explosionSound);
        Collider[] colliders = Physics.OverlapSphere(gameObject.transform.position, blastRadius);
        int riotCount = 0;
        for (int i = 0; i < colliders.Length; i++)
        {
            // Points from the hit object toward the bomb; its length drives the damage falloff
            // below.
            Vector3 distance = gameObject.transform.position - colliders[i].gameObject.transform.position;
            float length = distance.magnitude;
            Vector3 correctedVelocity = distance / length;
            if (colliders[i].GetComponent<Rigidbody>() != null)
            {
				// Layer bit test: layer 8 becomes 1<<8, and a nonzero AND with whoToNerf means
				// that layer is listed, so the force is divided by forceNerfModifier.
				if (((1<<colliders [i].gameObject.layer) & (int)whoToNerf) != 0) {
					// The falloff radius is 4.5 times the search radius, so a collider at the
					// sphere's edge still gets about 78% of the force, with an upwards modifier of
					// 3.
					colliders [i].GetComponent<Rigidbody> ().AddExplosionForce (repelForce / forceNerfModifier, gameObject.transform.position, blastRadius * 4.5f, 3f);
				} else {
					colliders [i].GetComponent<Rigidbody> ().AddExplosionForce (repelForce, gameObject.transform.position, blastRadius * 4.5f, 3f);
				}
            }
            // Damage falls off inversely with distance: worstDamageAmount 44 at 2 units gives 22,
            // and at 4 units gives 11.
            float hitPointsLost = worstDamageAmount / length;
            if (hitPointsLost > 0)
            {
				if (((1 << colliders [i].gameObject.layer) & (int)whoToNerf) != 0) {
					colliders [i].SendMessage ("TypeHit", "bomb", SendMessageOptions.DontRequireReceiver);
					colliders [i].BroadcastMessage ("AttackHit", hitPointsLost/healthNerfModifier, SendMessageOptions.DontRequireReceiver);
				} else {
					colliders [i].SendMessage ("TypeHit", "bomb", SendMessageOptions.DontRequireReceiver);
					colliders [i].BroadcastMessage ("AttackHit", hitPointsLost, SendMessageOptions.DontRequireReceiver);
					// A Cop outside whoToNerf that takes at least 22 counts toward riotCount; more
					// than 12 such hits in one blast sends the achievement message.
					if (colliders [i].gameObject.name.Contains ("Cop")) {
						if (hitPointsLost >= 22) {
							riotCount++;
						}
					}
					if (colliders [i].gameObject.name.Contains ("dozer")) {
						colliders [i].gameObject.SendMessage ("JustFuckingDie", SendMessageOptions.DontRequireReceiver);
					}
				}
            }
        }
		if (riotCount > 12) {
			GameObject.Find ("MenuCanvasAndScript").SendMessage ("HandleAchievement", "TWR_Historical");
		}
        // The delay leaves time for the one-shot on this object's AudioSource, which stops once
        // the object is deactivated.
        Invoke("Deactivate", 2.9f);
	}
    void Deactivate()
    {
        gameObject.SetActive(false);
    }
    public void ChangeColor()
    {
        GetComponent<SpriteRenderer>().color = TickColor;
    }
}
