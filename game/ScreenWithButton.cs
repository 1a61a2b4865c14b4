/*
 * Shows a screen-and-button prop in one of four animation clips, picked each frame from broken and
 * on. A trigger entry breaks the screen: it hides the display and plays the screen particles. A
 * collision presses the button: it hides the display, sends Trigger to every listener and plays
 * the button particles. After the first time, each action returns early while its flag stays set.
 */
using UnityEngine;

public class ScreenWithButton : MonoBehaviour
{
    public bool broken;
    public bool on;
    public string baseName;
    public GameObject[] listeners;
    public tk2dSpriteAnimator anim;

    public GameObject display;
    public ParticleSystem screenPs;
    public ParticleSystem buttonPs;

    private tk2dSpriteAnimationClip onAnim;
    private tk2dSpriteAnimationClip offAnim;
    private tk2dSpriteAnimationClip brokenOnAnim;
    private tk2dSpriteAnimationClip brokenOffAnim;


    public ScreenWithButton ()
    {
        on = true;
    }


    public virtual void Start ()
    {
        // Clip names are baseName plus a suffix. For example, baseName monitor looks up
        // monitor_on, monitor_off, monitor_broken_on and monitor_broken_off.
        onAnim = anim.GetClipByName(Boo.Lang.Runtime.RuntimeServices.op_Addition(baseName, "_on"));
        offAnim = anim.GetClipByName(Boo.Lang.Runtime.RuntimeServices.op_Addition(baseName, "_off"));
        brokenOnAnim = anim.GetClipByName(Boo.Lang.Runtime.RuntimeServices.op_Addition(baseName, "_broken_on"));
        brokenOffAnim = anim.GetClipByName(Boo.Lang.Runtime.RuntimeServices.op_Addition(baseName, "_broken_off"));
    }


    public virtual void Break ()
    {
        if (broken) return;
        display.SetActive(false);
        broken = true;
        screenPs.Play();
    }


    public virtual void Switch ()
    {
        // on starts true from the constructor, so only the first collision switches.
        if (!on) return;

        on = false;
        display.SetActive(false);
        foreach (GameObject o in listeners) o.SendMessage("Trigger");
        buttonPs.Play();
    }


    public virtual void OnTriggerEnter (Collider col)
    {
        Break();
    }


    public virtual void OnCollisionEnter (Collision col)
    {
        Switch();
    }


    public virtual void Update ()
    {
        if (broken) anim.Play(!on ? brokenOffAnim : brokenOnAnim); else anim.Play(!on ? offAnim : onAnim);
    }


    public virtual void Main ()
    {
    }
}
