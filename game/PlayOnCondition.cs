/*
 * Advances a tutorial once the player has matched shouldBeHolding, by having or lacking a held
 * object, for 1.5 seconds of play time. The next tutorial object is then activated and the current
 * one hidden. While the state does not match, the animation stops on the sprite named blank.
 * OnEnable restarts the countdown.
 */
using UnityEngine;

public class PlayOnCondition : MonoBehaviour
{
    public tk2dSpriteAnimator anim;
    public int initialFrame;

    public FollowLeader player;

    public float timeOut;

    public bool held;

    public GameObject nextTutorial;
    public GameObject currentTutorial;

    public bool shouldBeHolding = true;

    public virtual void Start ()
    {
        timeOut = 1.5f;

        if (anim == null)
        {
            anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
        }
        if (anim != null)
        {
            initialFrame = anim.Sprite.GetSpriteIdByName("blank");
        }

    }


    public virtual void OnEnable ()
    {
        timeOut = 1.5f;
    }


    public virtual void Update ()
    {
        // Reads as (holding and should hold) or (not holding and should not). Matching time
        // accumulates and is not reset when the match breaks.
        if (player._heldObject != null && shouldBeHolding || player._heldObject == null && !shouldBeHolding) {
            if (anim != null) anim.Play();
            timeOut -= Time.deltaTime;
        }
        else
        {
            if (anim != null)
            {
                anim.Stop();
                anim.Sprite.SetSprite(initialFrame);
            }
        }

        if (timeOut < 0)
        {
            nextTutorial.SetActive(true);
            currentTutorial.SetActive(false);
        }
    }


    public virtual void Main ()
    {
    }


    public PlayOnCondition()
    {
    }

}
