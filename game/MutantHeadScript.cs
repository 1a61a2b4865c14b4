/*
 * Plays the particle effect as soon as the head exists, then turns on its FlickerTest component
 * five seconds later through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MutantHeadScript : MonoBehaviour
{

    public ParticleSystem GrossParticle;
    public FlickerTest Flicker;
    // Start is called before the first frame update
    void Start()
    {
        GrossParticle.Play();
        StartCoroutine(ActivateFlicker(5));
    }

    private IEnumerator ActivateFlicker (float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Flicker.enabled = true;
    }
}
