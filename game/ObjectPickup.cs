/*
 * A pickup that reacts to the first Player trigger contact. It restarts its sound, spawns a pooled
 * effect and grants ammo of its kind through CrowdManager. It then hides its renderer, shows a
 * pickup notice on the player and deactivates after 0.25 seconds. OnEnable clears done and
 * re-shows the renderer so the same object can be reused.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ObjectPickup : MonoBehaviour {
		public string kind;
		public bool done = false;
		public int amount = 15;
		public AudioSource audioSource;
		public Renderer rend;
		public GameObject PowerUpSprite;

// Use this for initialization
		public void Start () {
		audioSource = GetComponent<AudioSource>();
		rend = GetComponent<Renderer>();
		}

		public void OnEnable () {
			done = false;
			rend = GetComponent<Renderer>();
			rend.enabled = true;
		}

// Update is called once per frame
		public void Update () {
		}

public IEnumerator OnTriggerEnter(Collider col){
	if(done)
		yield break;
	if(col.gameObject.tag == "Player"){
		done = true;
		audioSource.Stop();
		audioSource.Play();
		PoolMaster.Spawn("xtra", "Pickup", transform.position, Quaternion.identity);
		GetCrowdManagerAmmo();
		rend.enabled = false;
		col.gameObject.GetComponent<FollowLeader>().ShowPickUp(kind,.7f);
		yield return new WaitForSeconds(.25f);
		gameObject.SetActive(false);
	}
}


public void GetCrowdManagerAmmo(){
	// Kind "Unlocks" adds special ammo; any other kind is passed on as the ammo name.
	if(kind == "Unlocks")
		CrowdManager.AddSpecialAmmo(amount);
	else
		CrowdManager.AddAmmoFor(kind,amount);

}
}
