/*
 * Draws an immediate-mode test panel of buttons and sliders that drive the MusicManager on this
 * object's parent. Start looks up that component once. OnGUI redraws every control and, when a
 * button reports a click, calls the matching MusicManager method with a track index and a fade
 * time. Per-object buttons go through loadMusicManager, while the ALL buttons and SET VOL call
 * static MusicManager methods. The sliders write straight back into the private fade and volume
 * fields, so each click uses whatever value its slider holds at that moment.
 */
using UnityEngine;


public class SystemTester : MonoBehaviour 
{
    /// <summary>
    /// Overwritten in Start with the parent object, so any value set in the Inspector is replaced.
    /// </summary>
    public GameObject musicListObject;
    /// <summary>
    /// Assigned in Start. Every per-object button calls through this reference, so OnGUI relies on
    /// Start having run first.
    /// </summary>
    public MusicManager loadMusicManager;

    /// <summary>
    /// Fade time passed to SetVolume by the VOL buttons. The slider in row 6 keeps it between 0.01
    /// and 10 seconds.
    /// </summary>
    private float customLongFadeTimeFloat = 5f;

    /// <summary>
    /// Fade time used by every bridge, loop and outro button. Its slider's lower bound is twice the
    /// fixed timestep plus 0.015, so a 0.02 s timestep gives 0.055 s; the upper bound is 0.5 s.
    /// </summary>
    private float customShortFadeTimeFloat = 0.25f;

    /// <summary>
    /// This field and the next one are read only by SET VOL. Each has its own slider at y 329.
    /// </summary>
    private float customVolumeFadeTimeFloat = 5f;
    private float customVolumeFloat = 1f;

    public string testRunName = "Run1";
    public Rect windowRect = new Rect (20f, 20f, 120f, 50f);
    public Rect modalWindowRect = new Rect (80f, 80f, 120f, 50f);
    public bool doWindow0 = true;
    public bool doModalWindow1 = true;
    public string currentTestRunName = string.Empty;
   
    /// <summary>
    /// Small buttons are 50 wide on a 60-pixel column pitch, and all buttons are 30 high on a
    /// 40-pixel row pitch, which leaves a 10-pixel gap both ways.
    /// </summary>
    private const float SMALL_BUTTON_WIDTH = 50f;
    private const float LARGE_BUTTON_WIDTH = 80f;
    private const float BUTTON_HEIGHT = 30f;
    /// <summary>
    /// The left edge of small column n is 10 + 60 × (n − 1), so column 8 starts at 430.
    /// </summary>
    private const float SMALL_BUTTON_COLUMUN_1 = 10f;
    private const float SMALL_BUTTON_COLUMUN_2 = 70f;
    private const float SMALL_BUTTON_COLUMUN_3 = 130f;
    private const float SMALL_BUTTON_COLUMUN_4 = 190f;
    private const float SMALL_BUTTON_COLUMUN_5 = 250f;
    private const float SMALL_BUTTON_COLUMUN_6 = 310f;
    private const float SMALL_BUTTON_COLUMUN_7 = 370f;
    private const float SMALL_BUTTON_COLUMUN_8 = 430f;
    /// <summary>
    /// Rows 1 to 9 step by 40 from 10; rows 10 and 11 step by 60 instead.
    /// </summary>
    private const float BUTTON_ROW_1 = 10f;
    private const float BUTTON_ROW_2 = 50f;
    private const float BUTTON_ROW_3 = 90f;
    private const float BUTTON_ROW_4 = 130f;
    private const float BUTTON_ROW_5 = 170f;
    private const float BUTTON_ROW_6 = 210f;
    private const float BUTTON_ROW_7 = 250f;
    private const float BUTTON_ROW_8 = 290f;
    private const float BUTTON_ROW_9 = 330f;
    private const float BUTTON_ROW_10 = 390f;
    private const float BUTTON_ROW_11 = 450f;

    /// <summary>
    /// Large columns step by 90 from 10, which fits an 80-wide button plus a 10-pixel gap. Column 1
    /// lines up with small column 1.
    /// </summary>
    private const float LARGE_BUTTON_COLUMUN_1 = 10f;
    private const float LARGE_BUTTON_COLUMUN_2 = 100f;
    private const float LARGE_BUTTON_COLUMUN_3 = 190f;
    private const float LARGE_BUTTON_COLUMUN_4 = 280f;
    private const float LARGE_BUTTON_COLUMUN_5 = 370f;
    private const float LARGE_BUTTON_COLUMUN_6 = 460f;




    /// <summary>
    /// Expects this object to have a parent that carries a MusicManager.
    /// </summary>
    void Start () // Use this for initialization
    {
        musicListObject = transform.parent.gameObject; // Get the containing GameObject to the SystemTester
        loadMusicManager = musicListObject.GetComponent<MusicManager> (); // Access the MusicManager Component for this GameObject

        // Same value as the field initializer, so the long-fade slider starts at 5 seconds each
        // time play begins.
        customLongFadeTimeFloat = 5f; // Set the default custom long fade time

    } // End Start


    /// <summary>
    /// Each GUI.Button both draws its button and returns true only for the event in which it is
    /// clicked. An action therefore fires once per click, even though OnGUI runs several times per
    /// frame.
    /// </summary>
    void OnGUI() 
    {
        // SMALL BUTTONS ROW 1: B>L01 to B>L08 -- BridgeLoopPost() -- correspond with musicTracks set up in MusicManager
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_1, BUTTON_ROW_1, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>L01"))
        {
            // BridgeLoopPost receives the short fade time, a fixed 0, and a track index. Buttons
            // B>L01 to B>L08 pass indices 3 to 10, so button n uses index n + 2.
            loadMusicManager.BridgeLoopPost (customShortFadeTimeFloat, 0, 3);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_2, BUTTON_ROW_1, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>L02"))
        {
            loadMusicManager.BridgeLoopPost (customShortFadeTimeFloat, 0, 4);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_3, BUTTON_ROW_1, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>L03"))
        {
            loadMusicManager.BridgeLoopPost (customShortFadeTimeFloat, 0, 5);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_4, BUTTON_ROW_1, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>L04"))
        {
            // Logs the current short fade time to the console before the call, which lets the
            // slider value be checked against the transition.
            Debug.Log (customShortFadeTimeFloat);
            loadMusicManager.BridgeLoopPost (customShortFadeTimeFloat, 0, 6);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_5, BUTTON_ROW_1, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>L05"))
        {
            loadMusicManager.BridgeLoopPost (customShortFadeTimeFloat, 0, 7);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_6, BUTTON_ROW_1, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>L06"))
        {
            loadMusicManager.BridgeLoopPost (customShortFadeTimeFloat, 0, 8);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_7, BUTTON_ROW_1, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>L07"))
        {
            loadMusicManager.BridgeLoopPost (customShortFadeTimeFloat, 0, 9);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_8, BUTTON_ROW_1, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>L08"))
        {
            loadMusicManager.BridgeLoopPost (customShortFadeTimeFloat, 0, 10);
        }

        // SMALL BUTTONS ROW 2: B>LI01 to B>LI08 -- BridgeLoopImmediate() -- correspond with musicTracks set up in MusicManager
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_1, BUTTON_ROW_2, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>LI01"))
        {
            // Uses the same mapping as row 1 (button n to index n + 2) and the same fixed 0 second
            // argument.
            loadMusicManager.BridgeLoopImmediate (customShortFadeTimeFloat, 0, 3);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_2, BUTTON_ROW_2, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>LI02"))
        {
            loadMusicManager.BridgeLoopImmediate (customShortFadeTimeFloat, 0, 4);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_3, BUTTON_ROW_2, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>LI03"))
        {
            loadMusicManager.BridgeLoopImmediate (customShortFadeTimeFloat, 0, 5);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_4, BUTTON_ROW_2, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>LI04"))
        {
            Debug.Log (customShortFadeTimeFloat);
            loadMusicManager.BridgeLoopImmediate (customShortFadeTimeFloat, 0, 6);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_5, BUTTON_ROW_2, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>LI05"))
        {
            loadMusicManager.BridgeLoopImmediate (customShortFadeTimeFloat, 0, 7);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_6, BUTTON_ROW_2, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>LI06"))
        {
            loadMusicManager.BridgeLoopImmediate (customShortFadeTimeFloat, 0, 8);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_7, BUTTON_ROW_2, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>LI07"))
        {
            loadMusicManager.BridgeLoopImmediate(customShortFadeTimeFloat, 0, 9);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_8, BUTTON_ROW_2, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "B>LI08"))
        {
            loadMusicManager.BridgeLoopImmediate(customShortFadeTimeFloat, 0, 10);
        }
        // SMALL BUTTONS ROW 3: LP01 to LP08 -- LoopPost() -- correspond with musicTracks set up in MusicManager
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_1, BUTTON_ROW_3, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LP01"))
        {
            // LoopPost takes only the fade time and the index; the indices again run from 3 to 10.
            loadMusicManager.LoopPost (customShortFadeTimeFloat, 3);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_2, BUTTON_ROW_3, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LP02"))
        {
            loadMusicManager.LoopPost (customShortFadeTimeFloat, 4);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_3, BUTTON_ROW_3, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LP03"))
        {
            loadMusicManager.LoopPost(customShortFadeTimeFloat, 5);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_4, BUTTON_ROW_3, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LP04"))
        {
            loadMusicManager.LoopPost(customShortFadeTimeFloat, 6);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_5, BUTTON_ROW_3, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LP05"))
        {
            loadMusicManager.LoopPost(customShortFadeTimeFloat, 7);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_6, BUTTON_ROW_3, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LP06"))
        {
            loadMusicManager.LoopPost(customShortFadeTimeFloat, 8);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_7, BUTTON_ROW_3, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LP07"))
        {
            loadMusicManager.LoopPost(customShortFadeTimeFloat, 9);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_8, BUTTON_ROW_3, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LP08"))
        {
            loadMusicManager.LoopPost (customShortFadeTimeFloat, 10);
        }

        // SMALL BUTTONS ROW 4: LI01 to LI08 -- LoopImmediate() -- correspond with musicTracks set up in MusicManager
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_1, BUTTON_ROW_4, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LI01"))
        {
            // LoopImmediate uses the same fade time and the same 3 to 10 index mapping as the
            // LoopPost row above.
            loadMusicManager.LoopImmediate (customShortFadeTimeFloat, 3);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_2, BUTTON_ROW_4, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LI02"))
        {
            loadMusicManager.LoopImmediate (customShortFadeTimeFloat, 4);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_3, BUTTON_ROW_4, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LI03"))
        {
            loadMusicManager.LoopImmediate(customShortFadeTimeFloat, 5);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_4, BUTTON_ROW_4, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LI04"))
        {
            loadMusicManager.LoopImmediate (customShortFadeTimeFloat, 6);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_5, BUTTON_ROW_4, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LI05"))
        {
            loadMusicManager.LoopImmediate (customShortFadeTimeFloat, 7);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_6, BUTTON_ROW_4, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LI06"))
        {
            loadMusicManager.LoopImmediate (customShortFadeTimeFloat, 8);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_7, BUTTON_ROW_4, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LI07"))
        {
            loadMusicManager.LoopImmediate (customShortFadeTimeFloat, 9);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_8, BUTTON_ROW_4, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "LI08"))
        {
            loadMusicManager.LoopImmediate (customShortFadeTimeFloat, 10);
        }
        // SMALL BUTTONS ROW 5: OutroPost, OutroImmediate  -- correspond with musicTracks set up in MusicManager
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_1, BUTTON_ROW_5, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "O01"))
        {
            // Call Transition To Track from Current Track to Next Track
            loadMusicManager.OutroPost(customShortFadeTimeFloat, 1);
        }
        // The outro buttons pass indices 1 and 2, which are below the 3 to 10 range the loop
        // buttons use.
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_2, BUTTON_ROW_5, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "O02"))
        {
            // Call Transition To Track from Current Track to Next Track
            loadMusicManager.OutroPost(customShortFadeTimeFloat, 2);
        }
        // The immediate outro buttons sit in columns 4 and 5, leaving column 3 empty after O02.
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_4, BUTTON_ROW_5, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "OI01"))
        {
            // Call Transition To Track from Current Track to Next Track
            loadMusicManager.OutroImmediate(customShortFadeTimeFloat, 1);
        }
        if (GUI.Button (new Rect (SMALL_BUTTON_COLUMUN_5, BUTTON_ROW_5, SMALL_BUTTON_WIDTH, BUTTON_HEIGHT), "OI02"))
        {
            // Call Transition To Track from Current Track to Next Track
            loadMusicManager.OutroImmediate(customShortFadeTimeFloat, 2);
        }
                      

        // LARGE BUTTONS ROW 6: VOL 1 to VOL 5 -- SetVolume()
        customLongFadeTimeFloat = GUI.HorizontalSlider (new Rect(SMALL_BUTTON_COLUMUN_1, 209, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), customLongFadeTimeFloat, 0.01f, 10.0f); // X, Y, W, H : Slider Minimum:Maximum
        // The VOL buttons start at large column 2 because the long-fade slider drawn just before
        // fills column 1 at y 209. Each button passes that slider's current value as the fade
        // time.
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_2, BUTTON_ROW_6, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "VOL 0%"))
        {
            loadMusicManager.SetVolume(customLongFadeTimeFloat, 0f);
        }
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_3, BUTTON_ROW_6, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "VOL 25%"))
        {
            loadMusicManager.SetVolume(customLongFadeTimeFloat, 0.25f);
        }
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_4, BUTTON_ROW_6, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "VOL 50%"))
        {
            loadMusicManager.SetVolume(customLongFadeTimeFloat, 0.50f);
        }
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_5, BUTTON_ROW_6, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "VOL 75%"))
        {
            loadMusicManager.SetVolume(customLongFadeTimeFloat, 0.75f);
        }
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_6, BUTTON_ROW_6, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "VOL 100%"))
        {
            // Volumes are fractions from 0 to 1, so the 25% button passes 0.25 and this one passes
            // 1.
            loadMusicManager.SetVolume(customLongFadeTimeFloat, 1f);
        }

        // LARGE BUTTONS ROW 7: PAUSE, UNPAUSE, STOP
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_1, BUTTON_ROW_7, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "PAUSE"))
        {
            // Pause, Unpause and Stop act only on the MusicManager found in Start.
            loadMusicManager.Pause();
        }
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_2, BUTTON_ROW_7, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "UNPAUSE"))
        {
            loadMusicManager.Unpause();
        }
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_3, BUTTON_ROW_7, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "STOP"))
        {
            loadMusicManager.Stop();
        }     
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_4, BUTTON_ROW_7, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "PAUSE ALL"))
        {
            // Called on the MusicManager class rather than through loadMusicManager.
            MusicManager.PauseAll();
        }
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_5, BUTTON_ROW_7, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "UNPSE ALL"))
        {
            MusicManager.UnpauseAll();
        }
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_6, BUTTON_ROW_7, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "STOP ALL"))
        {
            // The short-fade slider drawn after this button sits at y 289, in the row-8 slot below
            // these buttons.
            MusicManager.StopAll();
        }

        // Set ShortFadeTime
        customShortFadeTimeFloat = GUI.HorizontalSlider (new Rect(SMALL_BUTTON_COLUMUN_1, 289, 80, BUTTON_HEIGHT), customShortFadeTimeFloat, Time.fixedDeltaTime*2f+0.015f, 0.5f); // X, Y, W, H : Slider Minimum:Maximum

        // Set VolumeFadeTime
        customVolumeFadeTimeFloat = GUI.HorizontalSlider (new Rect(SMALL_BUTTON_COLUMUN_1, 329, 80, BUTTON_HEIGHT), customVolumeFadeTimeFloat, 0.01f, 10.0f); // X, Y, W, H : Slider Minimum:Maximum

        // Set VolumeFadeTime + Volume
        customVolumeFloat = GUI.HorizontalSlider (new Rect(LARGE_BUTTON_COLUMUN_2, 329, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), customVolumeFloat, 0f, 1.0f); // X, Y, W, H : Slider Minimum:Maximum
        // SET VOL reads the two sliders drawn just before it, both at y 329: fade time in small
        // column 1 and volume in large column 2.
        if (GUI.Button (new Rect (LARGE_BUTTON_COLUMUN_3, BUTTON_ROW_9, LARGE_BUTTON_WIDTH, BUTTON_HEIGHT), "SET VOL"))
        {
            // A static call, so it goes through the MusicManager class rather than
            // loadMusicManager and uses the two volume-fade fields.
            MusicManager.SetVolumeAll(customVolumeFadeTimeFloat, customVolumeFloat);         
        }


    } // End OnGUI

} // End SystemTester
