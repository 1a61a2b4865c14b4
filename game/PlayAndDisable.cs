/*
 * Plays a sprite animation each time its object is enabled after the first, then hides the object
 * when the clip completes. Melee hits also message the MasterAudio object to play a punch at this
 * position. Start hides the object 0.2 seconds in, via DelayedFirstReset.
 */
using UnityEngine;

public class PlayAndDisable : MonoBehaviour
{
    public bool isMeleeHit;

    public tk2dSpriteAnimator anim;
    public GameObject masterAudio;
    public bool skippedFirstEnable;


    public virtual void Start ()
    {
        anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));

        masterAudio = GameObject.Find("MasterAudio");

        Invoke("DelayedFirstReset", 0.2f);
    }


    public virtual void OnEnable ()
    {

        if (!skippedFirstEnable)
        {
            skippedFirstEnable = true;
        }
        else
        {
            if (masterAudio == null) masterAudio = GameObject.Find("MasterAudio");
            if (isMeleeHit) masterAudio.SendMessage("PlayPunchHit", transform.position);
            anim.Play();

            // Assigning with = replaces the completion callback on each enable, so repeated
            // enables never stack Reset calls.
            anim.AnimationCompleted = delegate(tk2dSpriteAnimator anim, tk2dSpriteAnimationClip clip) {
		        Reset();
	        };
        }

    }


    public virtual void DelayedFirstReset ()
    {
        masterAudio = GameObject.Find("MasterAudio");
        skippedFirstEnable = true;
        gameObject.SetActive(false);
    }


    public virtual void Reset ()
    {
        gameObject.SetActive(false);
    }


    public virtual void Main ()
    {
    }


    public PlayAndDisable()
    {
    }

}
