/*
 * Plays the assigned sound on collisions with a relative speed above 3, unless the sound is
 * already playing.
 */
using UnityEngine;

public class PlaySoundOnCollide : MonoBehaviour
{
    public AudioSource audioSrc;

	public virtual void OnCollisionEnter (Collision col)
    {
        if (col.relativeVelocity.magnitude > 3 && !audioSrc.isPlaying) audioSrc.Play();
    }


    public virtual void Main ()
    {
    }


    public PlaySoundOnCollide()
    {
    }

}
