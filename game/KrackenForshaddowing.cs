/*
 * The first Player to enter fires the animator trigger and plays this object's audio. It can also
 * tell MusicBox to escalate, and alreadyTriggered blocks any repeats.
 */
using UnityEngine;

public class KrackenForshaddowing : MonoBehaviour {
	public Animator anim;
	public string triggerName;
	public bool alreadyTriggered;
	public bool musicUpper; //whether this trigger escalates the music box
	void OnTriggerEnter(Collider col){
		if (col.tag == "Player" && !alreadyTriggered) {
			anim.SetTrigger (triggerName);
			GetComponent<AudioSource>().Play();
			alreadyTriggered = true;
			if(musicUpper)
				GameObject.Find("MusicBox").SendMessage("_Escalate");
		}
	}
}
