/*
 * Plays a given clip on the gear source, or a cheer clip chosen by index on the cheer source,
 * replacing the clip each source held.
 */
using UnityEngine;

public class PlaySFX : MonoBehaviour
{
    public AudioClip[] GearClips;
    public AudioClip[] CheerClips;
    public AudioSource GearAudioSource;
    public AudioSource CheerAudioSource;


    // Use this for initialization
    void Start()
    {
     
    }

    public void PlayGearSFX(AudioClip GearClip)
    {
        GearAudioSource.clip = GearClip;
        GearAudioSource.Play();
    }

    public void PlayCheerSFX(int index)
    {
        CheerAudioSource.clip = CheerClips[index];
        CheerAudioSource.Play();
    }
}
