/*
 * Plays Clips[0] and Clips[1] alternately on audioSource, one per SwitchSFX call, wrapping the
 * index back to 0 after 1.
 */
using UnityEngine;

public class LumberMillLiberationSFXController : MonoBehaviour {

	public AudioClip[] Clips;

	public AudioSource audioSource;

	int SFXIndex;

	float SFXSwitchTimer;
	void SwitchSFX(){
		PlaySFX(Clips[SFXIndex]);

		IndexLimiter();
	}

	void IndexLimiter(){
		SFXIndex++;
		if(SFXIndex > 1){
			SFXIndex = 0;
		}
	}

	void PlaySFX(AudioClip SFX){
		audioSource.clip = SFX;
		audioSource.Play();
	}
}
