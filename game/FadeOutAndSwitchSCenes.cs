/*
 * Once StartFadeOut runs, it hides cutTheCrap and fades an Image and a SpriteRenderer from
 * transparent to opaque white over fadeLength seconds. It then loads the scene at build index
 * sceneDestination once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FadeOutAndSwitchSCenes : MonoBehaviour
{
    public float fadeLength;
    public GameObject cutTheCrap;
    public SpriteRenderer spriteRend;
    private float _fadeLength;
    private Image image;
    private bool ready;
    private bool done;

    public int sceneDestination;

    /// <summary>
    /// Both the Image lookup and the elapsed-time reset happen here, so LateUpdate does nothing
    /// until this has run and set ready.
    /// </summary>
    private void StartFadeOut(int destination)
    {
        sceneDestination = destination;

        cutTheCrap.SetActive(false);
        ready = true;
        image = GetComponent<Image>();
        _fadeLength = 0;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (ready)
        {
            if (_fadeLength < fadeLength)
            {
                // Alpha is elapsed time over fadeLength. For example, fadeLength 2 at 0.5 seconds
                // gives 0.25, and the last drawn frame may be just short of 1.
                image.color = new Color(1f, 1f, 1f, _fadeLength / fadeLength);
                spriteRend.color = new Color(1f, 1f, 1f, _fadeLength / fadeLength);
                _fadeLength += Time.deltaTime;
            }
            else if(!done)
            {
                // LateUpdate keeps running until the new scene replaces this one, so this flag
                // limits LoadScene to a single call.
                done = true;
                SceneManager.LoadScene(sceneDestination);
            }
        }
    }

    
}
