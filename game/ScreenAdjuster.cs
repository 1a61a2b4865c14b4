using UnityEngine;

public class ScreenAdjuster : MonoBehaviour
{

    public GameObject screen;
    public GameObject fogScreen;
    public GameObject smokeScreen;

    public RenderTexture screenText;
    public RenderTexture fogText;
    public RenderTexture smokeText;
    public float ratio;

    // Use this for initialization
    void Start()
    {
        ratio = (float)Screen.width / (float)Screen.height;
        // Wider than 2:1 scales the screen to 2 × ratio, for example 2.33 gives 4.67. Narrower
        // than 1.78 uses 2 × ratio + 0.44, so 4:3 gives about 3.11. Anything in between keeps its
        // scale.
        if (ratio > 2.0f)
        {
            AssignNewScale(new Vector3(ratio * 2.0f, 2.0f, 1.0f));
        }

        if (ratio < 1.78)
        {
            AssignNewScale(new Vector3(ratio * 2.0f + 0.44f, 2.0f, 1.0f));
        }
    }

    void AssignNewScale(Vector3 newScale)
    {
        screen.transform.localScale = newScale;
    }

    private void OnDestroy()
    {
    }
}
