using UnityEngine;

public class Pause : MonoBehaviour
{

    ShowPanels showPanels;
    public bool isPaused = false;

    private StartOptions startScript;

    // Start is called before the first frame update
    void Awake()
    {
        showPanels = GetComponent<ShowPanels>();
        startScript = GetComponent<StartOptions>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Works as a toggle: calling it while paused unpauses instead.
    /// </summary>
    public void DoPause()
    {
        if(isPaused)
        {
            UnPause();
            return;
        }

        isPaused = true;
        // A time scale of 0 stops deltaTime-driven motion and WaitForSeconds until UnPause sets it
        // back to 1.
        Time.timeScale = 0;
        showPanels.ShowPausePanel();
    }

    public void UnPause()
    {
        isPaused = false;
        Time.timeScale = 1;
        showPanels.HidePausePanel();
    }
}
