/*
 * Waits about 1.5 seconds, then blinks the SpriteRenderer by hiding it one frame in every five. On
 * the first visible blinking frame it schedules the object's destruction 0.75 seconds later.
 */
using UnityEngine;

public class FlickerTest : MonoBehaviour
{
    float TimerTillBlinking;
    float blinkTimer;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(TimerTillBlinking <= 1.5)
        {
            TimerTillBlinking += 1 * Time.deltaTime;
        }
        else
        {
            blinkTimer++;
            // blinkTimer counts frames rather than time, so the blink rate depends on frame rate.
            if(blinkTimer % 5 ==0)
            {
                GetComponent<SpriteRenderer>().enabled = false;
                blinkTimer = 0;
            }
            else
            {
             GetComponent<SpriteRenderer>().enabled = true;
             Destroy(gameObject, 0.75f);

            }
        }
	}
}
