/*
 * Keeps a sprite fully transparent for delayBeforeStart seconds, then fades it linearly to opaque
 * white over fadeTime. The timer and colour are reset each time the object is enabled.
 */
using UnityEngine;

public class DelayedFadeIN : MonoBehaviour
{
    private SpriteRenderer sRenderer;
    public float delayBeforeStart;

    public float fadeTime;
    bool done;
    float timeSinceStart;
    // Start is called before the first frame update
    void Start()
    {
        sRenderer = GetComponent<SpriteRenderer>();
        sRenderer.color = Color.clear;
    }

    private void OnEnable()
    {
        timeSinceStart = 0f;
        done = false;

        // On first activation OnEnable can run before Start has fetched the renderer, so it may be
        // null here; Start clears the colour in that case.
        if(sRenderer != null)
        {
            sRenderer.color = Color.clear;
        }
    }

    void Update()
    {

        timeSinceStart += Time.deltaTime;
        
        if (!done)
        {
            if (timeSinceStart > delayBeforeStart + fadeTime)
            {
                done = true;

                sRenderer.color = Color.white;
                return;
            }
            else if (timeSinceStart > delayBeforeStart)
            {
                // Blend fraction is time past the delay over fadeTime. For example, delay 1, fade
                // 2 and 2 seconds elapsed give 0.5.
                sRenderer.color = Color.Lerp(Color.clear, Color.white, (timeSinceStart - delayBeforeStart)/fadeTime);
            }
        }
    }
}
