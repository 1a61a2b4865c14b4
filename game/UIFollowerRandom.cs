/*
 * Drives a follower icon's Animator. Appear is reached when VictoryScreenLogic broadcasts
 * "Appear"; it waits until the end of the frame, then sets the icon's look flags and its Lived
 * state. PlayHit plays the attached AudioSource.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIFollowerRandom : MonoBehaviour
{
    private Animator anim;

    public bool IsMale;
    public bool IsBlack;
    public bool IsAlt;



    // Start is called before the first frame update
    void Start()
    {
      anim = GetComponent<Animator>();

    }

    IEnumerator DelayedAppear()
    {
        yield return new WaitForEndOfFrame();

    anim.SetBool("Null", true);
    anim.SetBool("IsMale", IsMale);
    anim.SetBool("IsBlack", IsBlack);
    anim.SetBool("IsAlt", IsAlt);
    anim.SetBool("Lived", true);
}

void Appear()
{
    StartCoroutine(DelayedAppear());
    }

    void PlayHit() //called by an animation
    {
        GetComponent<AudioSource>().Play();
    }
}
