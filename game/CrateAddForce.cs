/*
 * Launches a crate with an impulse to the right or left when it spawns. On touching the floor it
 * plays a random landing sound, drops a power-up and an explosion, damages everything on
 * LayersToDetect within HitRadius, and destroys itself.
 */
using UnityEngine;

public class CrateAddForce : MonoBehaviour {
	
	public bool IsLaunchedRight;
	public GameObject PowerUp;
	public GameObject Explosion;
	public AudioClip[] SFX;

	

	AudioSource audioEmitter;
	AudioSource SFXEmitter;
	public Collider[] hitColliders;
	public float HitRadius;
	public LayerMask LayersToDetect;
	// Use this for initialization
	void Start () {
		
		audioEmitter = GetComponent<AudioSource>();
		SFXEmitter = GameObject.Find("Crate SFX").GetComponent<AudioSource>();
		if(IsLaunchedRight){
			GetComponent<Rigidbody>().AddForce(new Vector3(10,10,0), ForceMode.Impulse);
		}
		else{
			GetComponent<Rigidbody>().AddForce(new Vector3(-10,10,0), ForceMode.Impulse);
		}
		
	}
	
	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "floor"){
			// The int overload of Random.Range excludes 2, so only SFX[0] or SFX[1] is picked.
			SFXEmitter.clip = SFX[Random.Range(0,2)];
			SFXEmitter.Play();
			Instantiate(PowerUp, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z + 0.5f), 
			Quaternion.identity);
			CreateExplosion();
			DamageRebels();
			Destroy(this.gameObject);	
		}
	}
	void DamageRebels(){
		hitColliders =  Physics.OverlapSphere(transform.position, HitRadius, LayersToDetect);
        foreach (var hitCollider in hitColliders)
        {
            // SendMessage without options requires a receiver, so an object on these layers that
            // lacks AttackHit logs an error.
            hitCollider.gameObject.SendMessage("AttackHit", 5f);
        }
	}
	void CreateExplosion(){
		var explosion = Instantiate(Explosion, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Quaternion.identity);
	}

	private void OnDrawGizmosSelected() {
		Gizmos.DrawSphere(transform.position, HitRadius);
	}
}
