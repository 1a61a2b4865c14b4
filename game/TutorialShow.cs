/*
 * Fades a set of tutorial sprites in when a Player-tagged object first enters this trigger, and
 * fades them out again after SecondsTillGone. The trigger sets IsShowing and starts a timer
 * coroutine. Each frame, Update moves AlphaAmount toward 1 or 0, clamps it, and writes it to
 * whichever sprite set matches the current input device.
 */
using System.Collections;
using System.Collections.Generic;
using Rewired;
using UnityEngine;

public class TutorialShow : MonoBehaviour
{
    public SpriteRenderer[] TutorialSpriteRenderer;
    public SpriteRenderer[] KeyboardSpriteRenderer;
    private string[] controller;
    public float SecondsTillGone;

    bool IsShowing = false;
    BoxCollider boxCollider;
    float AlphaAmount;
    // Start is called before the first frame update
    void Start()
    {
        IsShowing = false;
        GetProperties();
    }
    /// <summary>
    /// AlphaAmount is still 0 at Start, so this hides both sprite sets until the trigger fires.
    /// </summary>
    void GetProperties()
    {
        boxCollider = GetComponent<BoxCollider>();

        for (int i = 0; i < TutorialSpriteRenderer.Length; i++)
            TutorialSpriteRenderer[i].color = new Color(255, 255, 255, AlphaAmount);
        for (int i = 0; i < KeyboardSpriteRenderer.Length; i++)
            KeyboardSpriteRenderer[i].color = new Color(255, 255, 255, AlphaAmount);
    }


    // Update is called once per frame
    void Update()
    {
        IsShowingOrNot();
        AlphaLimiter();
        // Runs after the clamp, so the alpha written here stays within 0 to 1.
        RendererChangeColor();
    }
    void RendererChangeColor()
    {
        controller = Input.GetJoystickNames();

        // Only the set for the detected device is updated each frame; the other keeps the last
        // alpha it was given.
        if(controller.Length == 0 || controller[0] == string.Empty) //keyboard active
        {
            for (int i = 0; i < KeyboardSpriteRenderer.Length; i++)
                KeyboardSpriteRenderer[i].color = new Color(255, 255, 255, AlphaAmount);
        }
        else
        {
            for (int i = 0; i < TutorialSpriteRenderer.Length; i++)
                TutorialSpriteRenderer[i].color = new Color(255, 255, 255, AlphaAmount);
        }
    }

    void IsShowingOrNot()
    {
        if (IsShowing == true)
            AlphaIncrease();
        else
            AlphaDecrease();
    }


    void AlphaLimiter()
    {
        if (AlphaAmount < 0)
            AlphaAmount = 0;
        else if (AlphaAmount > 1)
            AlphaAmount = 1;
    }
    void AlphaIncrease()
    {
        // The rate is one unit per second: at 0.02 s per frame, a full fade from 0 to 1 takes 50
        // frames, about one second.
        AlphaAmount += 1 * Time.deltaTime;
    }
    void AlphaDecrease()
    {
        AlphaAmount -= 1 * Time.deltaTime;
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Disabling the collider keeps the tutorial from being shown, and its timer restarted,
            // more than once.
            boxCollider.enabled = false;
            ShowTutorial();
        }
    }
    void ShowTutorial()
    {
        IsShowing = true;
        StartCoroutine(TutorialDissapear(SecondsTillGone));
    }

    IEnumerator TutorialDissapear(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        IsShowing = false;
    }
}
