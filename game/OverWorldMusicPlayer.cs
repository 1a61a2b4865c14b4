/*
 * Crossfades four background music sources, one per world numbered 1 to 4, by changing only their
 * volumes. Set is the entry point: the first valid world goes to full volume at once, and each
 * later change of world starts a two-second fade. SwitchMusic stores the fade's sources and timer
 * in shared fields, and Update advances the fade every frame.
 */
using UnityEngine;

public class OverWorldMusicPlayer : MonoBehaviour {
    public AudioSource factory;
    public AudioSource gacy;
    public AudioSource dockyard;
    public AudioSource bge;
    AudioSource fromAudio;
    AudioSource toAudio;

    /// <summary>
    /// Zero means no world has been set yet, so the next Set call turns its music up at once
    /// instead of fading.
    /// </summary>
    int currentWorld = 0;
    float currentTime = 0;
    float totalTime;

    public bool switching = false;
    public void Set(int world)
    {
        if (currentWorld == 0)
        {
            SetInitial(world);
        }
        else
        {
            if (currentWorld != world)
                SwitchMusic(currentWorld, world, 2f);
        }
    }
    /// <summary>
    /// A value outside 1 to 4 only logs a message and leaves currentWorld at 0, so the next Set
    /// call tries an instant start again.
    /// </summary>
    public void SetInitial(int start)
    {
        switch (start)
        {
            case 1:
                factory.volume = 1;
                break;
            case 2:
                gacy.volume = 1;
                break;
            case 3:
                dockyard.volume = 1;
                break;
            case 4:
                bge.volume = 1;
                break;
            default:
                Debug.Log("Wrong start audio");
                break;
        }
        if (start >= 1 && start <= 4)
            currentWorld = start;
    }
    /// <summary>
    /// If a switch starts mid-fade, the old source is silenced at once. When called from Set, the
    /// previous target becomes the new source and jumps back to volume 1 on the next frame.
    /// </summary>
    public void SwitchMusic(int from, int to, float time)
    {
        if (switching && fromAudio != null)
            fromAudio.volume = 0;
        switching = true;

        currentWorld = to;

        currentTime = 0;
        totalTime = time;

        switch (from)
        {
            case 1:
                fromAudio = factory;
                break;
            case 2:
                fromAudio = gacy;
                break;
            case 3:
                fromAudio = dockyard;
                break;
            case 4:
                fromAudio = bge;
                break;
            default:
                Debug.Log("Wrong from audio");
                break;
        }

        switch (to)
        {
            case 1:
                toAudio = factory;
                break;
            case 2:
                toAudio = gacy;
                break;
            case 3:
                toAudio = dockyard;
                break;
            case 4:
                toAudio = bge;
                break;
            default:
                Debug.Log("Wrong to audio");
                break;
        }

    }
    void Update()
    {
        if (switching)
        {
            currentTime += Time.deltaTime;
            // With a time of 2 and 0.5 s elapsed, the ratio is 0.25, so the old source plays at
            // 0.75 and the new one at 0.25. Once the elapsed time passes the total, the volumes
            // snap to 0 and 1 and the fade ends.
            if (currentTime > totalTime)
            {
                switching = false;
                fromAudio.volume = 0;
                toAudio.volume = 1;
            }
            else
            {
                fromAudio.volume = Mathf.Lerp(1, 0, currentTime / totalTime);
                toAudio.volume = Mathf.Lerp(0, 1, currentTime / totalTime);
            }
        }
    }
}
