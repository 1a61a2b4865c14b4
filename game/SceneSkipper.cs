using Rewired;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSkipper : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
    public GameObject map;
    public GameObject character;
    public GameObject controlDiagram;
    public bool showControls = false;
	// Update is called once per frame
	public float seconds;
    public string nextScene;
	void Update () {
        seconds -= Time.deltaTime;
        // On the first expiry with showControls set, it shows the control diagram for 4 more
        // seconds. Clearing the flag makes the next expiry load nextScene.
        if (seconds <= 0f)
        {
            GetComponent<tk2dSpriteAnimator>().Play("main_fem_w_idle");
            GetComponent<AudioSource>().mute = true;
            if (showControls)
            {
                map.SetActive(false);
                character.GetComponent<MeshRenderer>().enabled = false;
                controlDiagram.SetActive(true);
                seconds += 4f;
                showControls = false;
            }
            else
            {
                SceneManager.LoadScene(nextScene, LoadSceneMode.Single);
            }
        }
	}
}
