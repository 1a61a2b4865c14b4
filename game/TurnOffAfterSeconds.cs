/*
 * Times how long the object has been enabled. Past lifeTime it destroys the object or deactivates
 * it, or in ActivateFlicker mode enables its FlickerTest instead. OnEnable resets the clock, so a
 * deactivated object gets its full lifetime again when turned back on.
 */
using UnityEngine;

public class TurnOffAfterSeconds : MonoBehaviour
{
    public float lifeTime = 1f;
    private float timeSoFar = 0f;
    public bool fullyDestroy = false;
    public bool ActivateFlicker = false;

    void OnEnable()
    {
        timeSoFar = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        timeSoFar += Time.deltaTime;
        if (!ActivateFlicker)
        {
            if (timeSoFar > lifeTime)
            {
                if (fullyDestroy)
                {
                    Destroy(gameObject);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // In flicker mode the object stays active, so FlickerTest is re-enabled on every frame
            // after lifeTime.
            if (timeSoFar > lifeTime)
            {
                TurnOnFlicker();
            }
        }
    }

    public void TurnOnFlicker()
    {
        GetComponent<FlickerTest>().enabled = true;
    }
}
