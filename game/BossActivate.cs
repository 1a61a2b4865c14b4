/*
 * Starts the boss fight when the player enters this trigger. It flags the boss as revealed, raises
 * the barrier, and plays two chained pairs of clips on this object and the building, shaking the
 * camera at each stage, then destroys itself. audioclips needs at least four entries: 0 and 1 for
 * this source, 2 and 3 for the building.
 */
using UnityEngine;

public class BossActivate : MonoBehaviour {

	public AudioClip[] audioclips;

	BoardroomBossScript BossScript;

	AudioSource AudioEmitter ;

	GameObject Building;

	public GameObject Barrier;

	public bool IsActivated;
	// Use this for initialization
	void Start () {
		BossScript = GameObject.Find("Boss_Body").GetComponent<BoardroomBossScript>();
		AudioEmitter = GetComponent<AudioSource>();
		Building = GameObject.Find("boardroom_boss_base_OFF");
		Barrier.SetActive(false);
	}
	
	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player"){
			BossScript.IsRevealed = true;
			PlayFirstAudioClip();
			GameObject.FindGameObjectWithTag("Cameraman").BroadcastMessage("Shake", 0.07f);
			Barrier.SetActive(true);
		}
	}

	void PlayFirstAudioClip(){
		// The isPlaying check keeps a second entry from restarting the sequence.
		if(!AudioEmitter.isPlaying){
			AudioEmitter.clip = audioclips[0];
			AudioEmitter.Play();
			Building.GetComponent<AudioSource>().clip = audioclips[2];
			Building.GetComponent<AudioSource>().Play();
			GameObject.FindGameObjectWithTag("Cameraman").BroadcastMessage("Shake", 0.08f);
			Invoke("PlaySecondAudioClip", audioclips[0].length);
		}
	}

	void PlaySecondAudioClip(){
		AudioEmitter.clip = audioclips[1];
		AudioEmitter.Play();
		Building.GetComponent<AudioSource>().clip = audioclips[3];
		Building.GetComponent<AudioSource>().Play();
		Destroy(this.gameObject, audioclips[1].length);
		GameObject.FindGameObjectWithTag("Cameraman").BroadcastMessage("Shake", 0.07f);
	}
}
