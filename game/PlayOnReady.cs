/*
 * Plays an intro clip once, then switches the same AudioSource to a looping clip and broadcasts
 * Ready to toNotify. Setting goNow jumps to that step early. While the manager reports switching,
 * the volume eases toward zero each frame.
 */
using UnityEngine;


public class PlayOnReady : MonoBehaviour
{
    public bool ready;

    public AudioSource audioSource;
    public AudioClip introClip;
    public bool playedIntro;
    public AudioClip loop;
    public GameObject toNotify;

    public bool goNow;

    public TitleScreenManager manager;


    public virtual void Start () {
    }


    public virtual void Update ()
    {
        if (!audioSource.isPlaying && !playedIntro) {
            audioSource.clip = introClip;
            audioSource.loop = false;
            playedIntro = true;
            audioSource.Play();
        }

        // With goNow false, this fires once, when the intro ends, because the looping clip then
        // keeps isPlaying true.
        if (goNow || (!audioSource.isPlaying && playedIntro)) {
            goNow = false;
            toNotify.BroadcastMessage("Ready", SendMessageOptions.DontRequireReceiver);
            audioSource.clip = loop;
            audioSource.loop = true;
            audioSource.Play();
        }

        if (manager != null && manager.switching) audioSource.volume = Mathf.Lerp(audioSource.volume, 0, Time.deltaTime);
    }

 
    public virtual void Ready ()
    {
       ready = true;
    }


    public virtual void Main ()
    {
    }


    public PlayOnReady()
    {
    }

}
