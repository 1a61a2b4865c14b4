/*
 * Plays a video with synced subtitles while game time is paused. The video ends at movieLength, on
 * any controller button or on a touch. A boss-victory video then shows the results in the current
 * scene; any other video loads nextScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Rewired;

public class PressPlay : MonoBehaviour {
    public bool bossFightVictory;
    public SwitchRenderTexturePlayback switchPlayer;
    public string nextScene;
    public float movieLength;
    private float movieCounter;
    public int movieIndex;
    public bool actuallyStarted = false;

    private GameObject nonSwitchVideoStorage;
    public GameObject nonSwitchVideo;
    public GameObject linuxVideo;
    public bool linux;
    // Use this for initialization
    void Start () {
	    // A victory video starts at once; other videos start 1.1 seconds later.
	    if (bossFightVictory)
        {
            DelayedStart();
        }
        else
        {
            Invoke("DelayedStart", 1.1f);
        }
        Cursor.visible = false;
	}

    private void DelayedStart()
    {
        actuallyStarted = true;
        if (linux)
        {
            nonSwitchVideoStorage = (GameObject)Instantiate(linuxVideo);
        } else
        {
            nonSwitchVideoStorage = (GameObject)Instantiate(nonSwitchVideo);
        }

        // Because timeScale is now 0, Update counts time with unscaledDeltaTime.
        Time.timeScale = 0;
        SubTSwitcher.current.StartSubSync(movieIndex);
    }

	// Update is called once per frame
	void Update () 
    {
        if (!actuallyStarted)
        {
            return;
        }
        movieCounter += Time.unscaledDeltaTime;
        // Input is ignored for the first 3.8 seconds of a victory video and the first 0.3 seconds
        // of any other, so an early press cannot skip it.
        if (movieCounter < 3.8f && bossFightVictory)
        {
            return;
        }
        else if (movieCounter < 0.3f && !bossFightVictory)
        {
            return;
        }

        if (movieCounter >= movieLength || ReInput.controllers.GetAnyButtonDown() || Input.touchCount > 0)
        {
            if (bossFightVictory) //if the video is actually to congratulate the player of finish the boss fight
            {
                actuallyStarted = false;
                SubTSwitcher.current.EndSubSync();
                nonSwitchVideoStorage.SetActive(false);
                // This ends the pause set in DelayedStart. The other branch restores it too,
                // because timeScale carries over into the loaded scene.
                Time.timeScale = 1;
                GameObject.Find("AreaLiberated").SendMessage("ShowResults"); //show the results to the boss fight winner
            }
            else
            {
                Time.timeScale = 1;
                SceneManager.LoadScene(nextScene); //go to the boss battle scene
            }
        }
	}
}
