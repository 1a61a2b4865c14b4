/*
 * Handles a falling log. Before it lands, its trigger sends bomb-type damage to characters it
 * touches and then makes the log solid, heavy and damped. Landing on the floor ends the damage,
 * shows dust and plays a sound, and a wood chipper struck this way takes 100 damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LogCollisionScript : MonoBehaviour {

	public int Damage;

	public float SecondsToSmokeDisappear;

	public bool HasFell;

	public GameObject Dust;

	public BoxCollider Box;

	
	GameObject ParentObject;
	public CapsuleCollider Capsule;
	// Use this for initialization
	void Awake () {
		Dust.SetActive(false);
		ParentObject = transform.parent.gameObject;
	}

	private void OnTriggerEnter(Collider other) {

		if(!HasFell){
			if(other.gameObject.tag == "Player" || other.gameObject.tag == "follower1"
		|| other.gameObject.tag == "follower2"
		|| other.gameObject.tag == "enemy" || other.gameObject.tag == "GacyLeader" 
		|| other.gameObject.layer == 12 || other.gameObject.layer == 13 || other.gameObject.layer == 27){
			// TypeHit is sent as optional for the receiver, but AttackHit is sent without options
			// and so requires one.
			other.gameObject.SendMessage("TypeHit", "bomb", SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage("AttackHit", Damage);
			Box.enabled = false;
			Capsule.isTrigger = false;
			StartCoroutine(StopDust(SecondsToSmokeDisappear));
			// Ignoring collisions with the hit character's capsule means the now-solid log does
			// not collide with that character.
			if(other.gameObject.GetComponent<CapsuleCollider>() != null){
				Physics.IgnoreCollision(other.gameObject.GetComponent<CapsuleCollider>(), Capsule, true);
			}
			GetComponent<Rigidbody>().mass = 150;
			GetComponent<Rigidbody>().drag = 5;
			}
			if(other.gameObject.tag == "Zbounds"){
				Physics.IgnoreCollision(other.gameObject.GetComponent<BoxCollider>(), Capsule, true);
				StartCoroutine(StopDust(SecondsToSmokeDisappear));
				GetComponent<Rigidbody>().mass = 150;
				GetComponent<Rigidbody>().drag = 5;
			}
		}
	}

	private void OnCollisionEnter(Collision col) {
		if(col.gameObject.tag == "floor"){
			HasFell = true;
			Dust.SetActive(true);
			StartCoroutine(StopDust(SecondsToSmokeDisappear));
			GetComponent<Rigidbody>().mass = 150;
			GetComponent<Rigidbody>().drag = 5;
			GetComponent<AudioSource>().Play();
			if(col.gameObject.name == "Gacy Wood Chipper"){
				col.gameObject.GetComponent<WoodChipperScript>().ALtAttackHit(100f);
			}
		}
	}

	IEnumerator StopDust(float seconds){
		// The parent tree is marked ready to die on the first call, before the delay; only hiding
		// the dust waits.
		ParentObject.GetComponent<GacyGangTreeScript>().IsReadyToDie = true;
		yield return new WaitForSeconds(seconds);
		Dust.SetActive(false);
	}
}
