/*
 * Steps a tk2d sprite through a list of frames in step with a DOTween animation's progress. Each
 * physics step reads the tween's elapsed fraction into completion. When that fraction falls inside
 * nextFrame's begin to end window, the frame index advances, wrapping around. A static frame sets
 * the sprite id, resolving it from frameName the first time; an animated frame starts the sprite
 * animator and restarts localTween once per frame change.
 */
using UnityEngine;
using DG.Tweening;

public class TutorialAnimation : MonoBehaviour
{
    public DOTweenAnimation tweener;
    public animationFrame[] frames;
    public float completion = 0;
    public int currentFrameId = 0;
    public tk2dSprite sprite;

    public DOTweenAnimation localTween;
    public tk2dSpriteAnimator animator;
    bool hasPlayed = false;

    public animationFrame currentFrame;
    /// <summary>
    /// Start does not set nextFrame, so the first window checked is whatever the inspector holds
    /// until advanceFrame assigns it.
    /// </summary>
    public animationFrame nextFrame;

    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<tk2dSprite>();
        animator = GetComponent<tk2dSpriteAnimator>();
        currentFrame = frames[currentFrameId];
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        if (tweener.tween != null)
        {

            // ElapsedPercentage(false) gives progress within the current loop, from 0 to 1, so
            // completion starts over on each loop.
            completion = tweener.tween.ElapsedPercentage(false);

        }

        if (completion >= nextFrame.begin && completion <= nextFrame.end)
        {
            advanceFrame();
        }

        // A frameid of 0 counts as unresolved, and the looked-up id is stored back into that frame
        // object so later steps skip the lookup.
        if (currentFrame.frameid == 0)
        {
            currentFrame.frameid = sprite.GetSpriteIdByName(currentFrame.frameName);
        }

     
        if(!currentFrame.isAnimation)
        {
            if (animator != null)
            {
                animator.Stop();
            }
            sprite.spriteId = currentFrame.frameid;
        }
        else if (!hasPlayed)
        {
            if (animator != null)
            {
                animator.Play();
            }
            if (localTween != null)
            {
                localTween.tween.Restart(true);
                localTween.tween.Play();
            }
            hasPlayed = true;
		}
    }

    void advanceFrame()
    {
		hasPlayed = false;

        // Wraps with modulo; e.g. with 4 frames at id 3, the current frame becomes 0 and the next
        // frame 1.
        currentFrameId = (currentFrameId + 1) % (frames.Length);
        currentFrame = frames[currentFrameId];
        nextFrame = frames[(currentFrameId + 1) % (frames.Length)];
    }

    [System.Serializable]
    public class animationFrame
    {
        public string frameName;
		public int frameid;
        public float begin;
        public float end;
        public bool isAnimation;
    }
}
