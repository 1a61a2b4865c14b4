/*
 * Runs the persistent controller for menus, pausing, saved progress, audio and achievements, and
 * it survives every scene load. Start reads each level's best survivor count from PlayerPrefs and
 * works out which unlockables are enabled. OnLevelWasLoaded then resets UI, audio and flags based
 * on the build index of each new scene. Button callbacks switch the active panel and move UI focus
 * to that panel's default object, while Update restores focus when it is lost and turns pause and
 * punch input into pause and back actions. ReceiveSurvivors and ReceiveWave save new bests and
 * award achievements through HandleAchievement, and oldSFXSetting carries the volume to restore
 * across pause, fade and unpause.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Audio;
using System;

//Rewired
using Rewired;

//Steam
using Steamworks;

public class MenuLogic : MonoBehaviour
{

    //Misc debug
    public bool debugCodeActive = false; // Dev toggle for clearing all achievments
    /// <summary>
    /// Copied from SteamManager.Initialized in Start; when true, HandleAchievement sets and stores
    /// each achievement through SteamUserStats.
    /// </summary>
    public bool steam = false;
    /// <summary>
    /// True when a GalaxyManager object existed and reported full initialization at Start. Sign-in
    /// is checked later, the first time an achievement is awarded.
    /// </summary>
    bool preGOG = false;
    /// <summary>
    /// Becomes true once Galaxy is both initialized and signed in. After that, HandleAchievement
    /// sends achievements straight through without checking again.
    /// </summary>
    public bool gog = false;
    /// <summary>
    /// OnLevelWasLoaded resets this to false on eligible levels, and FailPacifist sets it.
    /// ReceiveSurvivors awards TWR_Pacifist only while it is still false.
    /// </summary>
    bool pacifistLost = false;
    /// <summary>
    /// Counted across the whole session and never reset here. The eighth call to FellOffDock and
    /// every later call try to award TWR_Bad.
    /// </summary>
    int dockFallCount = 0;

    /// <summary>
    /// Holds the mixer volume in dB to restore later. DoPause, QuitButtonClicked and GameOver
    /// overwrite it, SetSfxLevel keeps it in step with the slider, the fade coroutines start from
    /// it, and UnPause writes it back to sfxVol.
    /// </summary>
    [SerializeField] private float oldSFXSetting;

    public bool includedKeyboardShortcuts = false;

    public bool unlockAll = false;
    public bool unlockLevels = false;

    private Mesh tempMesh;

    public int numPlayers;

    public GameObject logoFirst;
    public GameObject logo;
    public GameObject controlsDiagram;
    public GameObject secondControllerWarning;
    public GameObject twoPlayerButton;
    public GameObject twoPlayerButtonEndless;

    public GameObject beginPanel;
    public GameObject optionsPanel;
    public GameObject controlsPanel;
    public GameObject audioPanel;
    public GameObject videoPanel;
    public GameObject languagePanel;
    public GameObject unlockedPanel;
    public GameObject creditsPanel;
    public GameObject endlessPanel;
    public GameObject pausePanel;
    public GameObject resetDataPanel;

    public GameObject beginPanelDefault;
    public GameObject optionsPanelDefault;
    public GameObject controlsPanelDefault;
    public GameObject audioPanelDefault;
    public GameObject videoPanelDefault;
    public GameObject languagePanelDefault;
    public GameObject unlockedPanelDefault;
    public GameObject creditsPanelDefault;
    public GameObject endlessPanelDefault;
    public GameObject pausePanelDefault;
    public GameObject resetPanelDefault;

    GameObject leftBubble;
    GameObject rightBubble;

    public bool alreadyTalkedToMutant = false;
    public bool alreadyTalkedToDog = false;
    public int timesTalkedToChet = 0;

    public bool alreadyGaveControlsHint = false;

    public int numberOfWoodChipperAttempts = 0;

    public bool alreadySawKrakenLevel = false;

    public int numberOfLimoAttempts = 0;

    public int numberOfELevatorAttempts = 0;

    bool sceneSwitch = false;

    public bool fadeAllow = false;

    public bool isOver = false;
    public bool isOverworld = false;
    public bool backedIntoOverworld = false;
    public bool backedIntoEndless = false;

    public GameObject PressToContinueText;
    public GameObject loadingText;

    public int endlessNewspaperCycle = 0;
    public bool activateEgg = false;

    public bool initialPan = false;

    public bool initialPanAlreadyDone = false;

    public bool disableBackButtons = false;

    /// <summary>
    /// One flag per level index, true when the saved best meets that level's requirement.
    /// SendInitializationData reuses slot 0 to carry whether two players are active, and the whole
    /// array is broadcast to CrowdManager.
    /// </summary>
    public bool[] unlockablesEnabled = new bool[25];

    public bool isPaused = false;

    GameObject menuCamera;
    GameObject actionCamera;

    bool mostRecentNativeResult = false;

    public AudioMixer mixer;
    public AudioSource soundSwitch;
    public AudioSource soundClick;
    public AudioSource soundStart;

    public Slider MusicSlider;
    public Slider SFXSlider;

    public bool alreadySetMixer = false;

	// The following is a list of how many people you need to save in each level to 
	// Get the second and third gear as a reward for your troubles
	//  0-based indices though, keep that in mind.
	public int[] requirementsFor3Gears;

	/// <summary>
	/// The level index that ReceiveSurvivors reads and writes. It is set to 4 in Start and
	/// DataReset, and OnLevelWasLoaded can move it back to 5 in the overworld.
	/// </summary>
	public int currentLevelIndex;

	private static bool initialized = false;

    // Miscilanious stuff relating to save location
    private const string mountName = "TonightWeRiot";
    /// <summary>
    /// Prefix for the PlayerPrefs keys. Appending the index gives keys such as LevelState0 through
    /// LevelState24, and ReceiveWave and the language code write those keys directly by their full
    /// names.
    /// </summary>
    private const string fileName = "LevelState";
    private string filePath;

    public bool standaloneTest = true;
    /// <summary>
    /// Best result per index. Index 0 is the endless-mode best wave, index 1 is the chosen language
    /// code, and indices from 4 up are the survivor counts for story levels.
    /// </summary>
    public int[] levelStates = new int[25];

    /// <summary>
    /// A copy of the requirements taken in Start before unlockAll can zero them, so the original
    /// thresholds stay available.
    /// </summary>
    public int[] requirementsFor3GearsStored = new int[25];

    /// <summary>
    /// Used only by the debug clearing in ControlsButtonPressed. HandleAchievement takes its IDs as
    /// literal strings at each call site.
    /// </summary>
    private string[] allAchievments = new string[] { "TWR_Pacifist", "TWR_PipeWrench", "TWR_Skip", "TWR_MonkeyWrench", "TWR_GasMasks", "TWR_Haymarket",
       "TWR_Historical", "TWR_Chainsaw", "TWR_WoodAxe", "TWR_Vest", "TWR_Healthcare", "TWR_NotNow",
       "TWR_Ladder", "TWR_Boots", "TWR_Snowballs", "TWR_Bad", "TWR_Nets", "TWR_Parachute", "TWR_Gains",
       "TWR_Solidarity", "TWR_Liberation", "TWR_Sunglasses", "TWR_Segway", "TWR_Popsi", "TWR_Joined",
       "TWR_Shield", "TWR_Tracksuit", "TWR_Dog", "TWR_Takeover", "TWR_Yeet", "TWR_Good"};

    /// <summary>
    /// Passed to LanguageEvents.SetInitialLanguage in Start. Nothing in this class changes it from
    /// its initial value.
    /// </summary>
    string switchDesiredLanguage = "None";

    public List<GameObject> Mutants = new List<GameObject>();

    /// <summary>
    /// Awake subscribes to the Rewired static controller events so that controller changes reach
    /// CrowdManager. OnDestroy removes the same three handlers, so the static events don't keep
    /// calling a destroyed object.
    /// </summary>
    private void Awake()
    {
        ReInput.ControllerConnectedEvent += OnControllerConnected;
        ReInput.ControllerDisconnectedEvent += OnControllerDisconnected;
        ReInput.ControllerPreDisconnectEvent += OnControllerPreDisconnect;
    }

    /// <summary>
    /// On any connect, tells CrowdManager to refresh its controller list. If the
    /// missing-second-controller warning is showing and a gamepad now exists, the code retries the
    /// two-player start from whichever panel (story or endless) is open.
    /// </summary>
    private void OnControllerConnected(ControllerStatusChangedEventArgs args)
    {
        if (GameObject.Find("CrowdManager") != null)
        {
            GameObject.Find("CrowdManager").BroadcastMessage("UpdateControllers");
        }

        // The warning is only shown after a two-player click found no gamepad, so a connect while
        // it is visible means the player is probably waiting to try again.
        if (secondControllerWarning.activeSelf && ReInput.controllers.GetControllerTemplates<IGamepadTemplate>().Count > 0)
        {
            if (beginPanel.activeSelf)
            {
                secondControllerWarning.SetActive(false);
                TwoPlayButtonClicked();
            }
            else if (endlessPanel.activeSelf)
            {
                secondControllerWarning.SetActive(false);
                TwoPlayEndlessButtonClicked();
            }
        }
    }
    /// <summary>
    /// Disconnects and pre-disconnects only refresh CrowdManager. Neither one cancels a launch or
    /// brings the warning back.
    /// </summary>
    private void OnControllerDisconnected(ControllerStatusChangedEventArgs args)
    {
        if (GameObject.Find("CrowdManager") != null)
        {
            GameObject.Find("CrowdManager").BroadcastMessage("UpdateControllers");
        }
    }
    private void OnControllerPreDisconnect(ControllerStatusChangedEventArgs args)
    {
        if (GameObject.Find("CrowdManager") != null)
        {
            GameObject.Find("CrowdManager").BroadcastMessage("UpdateControllers");
        }
    }

    /// <summary>
    /// Runs once, because DontDestroyOnLoad keeps this object alive across scenes. Later scene
    /// changes are handled in OnLevelWasLoaded instead.
    /// </summary>
    void Start()
    {

        DontDestroyOnLoad(this.gameObject);

        steam = SteamManager.Initialized;

        // A missing GalaxyManager.Instance or any error during the check leaves preGOG false
        // instead of aborting Start.
        try
        {
            preGOG = GameObject.Find("GalaxyManager") && GalaxyManager.Instance.GalaxyFullyInitialized;
        }
        catch
        {
            preGOG = false;
        }

        // Screens wider than 16:9 and wider than 1920 pixels are set to 1080 lines high at the
        // native aspect. For example, 3440x1440 (aspect about 2.389) becomes 2580x1080.
        if ((float)Screen.currentResolution.width / (float)Screen.currentResolution.height > 1.7777777778f)
        {
            if (Screen.currentResolution.width > 1920)
            {
                Screen.SetResolution((int)((float)1080 * ((float)Screen.currentResolution.width / (float)Screen.currentResolution.height)), 1080, true);
            }
        }
        else
        {
            // Screens at 16:9 or narrower with more than 1080 lines are set to 1920 pixels wide at
            // the native aspect. For example, 2560x1600 (aspect 1.6) becomes 1920x1200. Smaller
            // screens keep their resolution.
            if (Screen.currentResolution.height > 1080)
            {
                Screen.SetResolution(1920, (int)(1920f / ((float)Screen.currentResolution.width / (float)Screen.currentResolution.height)), true);
            }
        }

        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts every level at
        // 0. requirementsFor3Gears must have at least 25 entries, or indexing it here throws.
        for (int i = 0; i < levelStates.Length; i++)
        {
            levelStates[i] = PlayerPrefs.GetInt(fileName + i.ToString());
            if (levelStates[i] >= requirementsFor3Gears[i])
            {
                unlockablesEnabled[i] = true;
            }
            else
            {
                unlockablesEnabled[i] = false;
            }
        }

        //Level states index: 0 = overworld, 1 = language, 2 = manifesto, 3 = bumper car, 4+ = in the order they are in the build
        currentLevelIndex = 4;

        // The opening camera pan is requested only when the first story level has no saved result
        // yet and the pan hasn't already run.
        if (!initialPanAlreadyDone && levelStates[4] == 0)
        {
            initialPan = true;
        }

        // The copy is taken before the unlockAll loop changes requirementsFor3Gears, so the stored
        // copy keeps the real thresholds.
        Array.Copy(requirementsFor3Gears, requirementsFor3GearsStored, 25);

        // With unlockAll, every requirement drops to 0, so any result counts as meeting it. The
        // flags are still cleared here, and ReceiveSurvivors sets them again as levels are played.
        if (unlockAll)
        {
            for (int i = 0; i < levelStates.Length; i++)
            {
                requirementsFor3Gears[i] = 0;
                unlockablesEnabled[i] = false;
            }
        }

        //Intialize overworlds
        logo.SetActive(true);

        //initialize language
        LanguageEvents.current.SetInitialLanguage(switchDesiredLanguage);

        // Seeds oldSFXSetting with the current mixer value so that an early unpause or fade has a
        // real value to restore.
        mixer.GetFloat("sfxVol", out oldSFXSetting);

        // Standalone path: a level scene is being played directly without the title flow. The code
        // requires that only one MenuLogic exists and that this one has a parent. It sets up the
        // level cameras and speech bubbles itself and then initializes the crowd.
        if (standaloneTest && FindObjectsOfType(this.GetType()).Length < 2 && transform.parent != null)
        {
            numPlayers = 1;
            leftBubble = GameObject.Find("LeftBubble");
            rightBubble = GameObject.Find("RightBubble");

            isOver = false;

            controlsDiagram.SetActive(false);

            menuCamera = GameObject.Find("MenuCamera");
            actionCamera = GameObject.Find("Action Camera");

            menuCamera.SetActive(false);
            actionCamera.SetActive(true);

            logo.SetActive(false);

            // TestingVariables is optional. If StandAloneTestingObjects is missing, the exception
            // is swallowed and the defaults set above remain.
            try
            {
                TestingVariables testingVars = GameObject.Find("StandAloneTestingObjects").GetComponent<TestingVariables>();

                numPlayers = testingVars.NumberOfPlayers;

                if (!testingVars.PlayMusic)
                {
                   // -80 put through the volume curve stays -80 ((-80/-80)² × -80), which is the
                   // slider's minimum.
                   SetMusicLevel(-80f);
                    Debug.Log("Turning off music");
                }
                if (!testingVars.PlaySFX)
                {
                    SetSfxLevel(-80f);
                    Debug.Log("Turning off sfx");
                }
            }
            catch { }

            SendInitializationData();
        }
        else
        {

            // On the normal path, the standalone testing helpers are turned off if they exist. A
            // missing object only throws, and the throw is ignored.
            try
            {
                GameObject.Find("StandAloneTestingObjects").SetActive(false);
            }
            catch { }

        }

    }
    /// <summary>
    /// Forces a full garbage collection synchronously, which can stall the frame it runs on.
    /// </summary>
    void CleanUpTime()
    {
        System.GC.Collect();
    }

    void OnDestroy()
    {
        ReInput.ControllerConnectedEvent -= OnControllerConnected;
        ReInput.ControllerDisconnectedEvent -= OnControllerDisconnected;
        ReInput.ControllerPreDisconnectEvent -= OnControllerPreDisconnect;
    }

    void SaveToSwitch()
    {
    }

    /// <summary>
    /// Runs by Invoke shortly after build index 24 loads with the egg flag set. It clears the flag,
    /// so it happens once per activation, and lifts every Player-tagged object 12 units.
    /// </summary>
    private void DelayedEgg()
    {
        activateEgg = false;
        GameObject[] thePlayer = GameObject.FindGameObjectsWithTag("Player");
        foreach(GameObject player in thePlayer)
        {
            player.transform.position += Vector3.up * 12;
        }
    }
    //Get the loaded level index here
    void OnLevelWasLoaded(int level)
    {

        ReInput.players.GetPlayer(0).SetVibration(0, 0);
        ReInput.players.GetPlayer(1).SetVibration(0, 0);
        //Do SFX
        if (level > 2)
        {
            fadeAllow = false;
            Invoke(nameof(UnFuckTheSound), 0.1f);
        }

        //Do Logic


        logoFirst.SetActive(false);
        beginPanel.SetActive(false);

        logo.SetActive(false);
        Cursor.visible = false;

        if(level == 24 && activateEgg)
        {
            Invoke(nameof(DelayedEgg), 0.001f);
        }

        // Pacifist tracking restarts only on story indices 4 to 23, excluding 8, 13, 18 and 22.
        // Loading any other index marks it lost, so those scenes can't award it.
        if (level >= 4 && level <= 23 && level != 8 && level != 13 && level != 18 && level != 22)
        {
            pacifistLost = false;
        }
        else
        {
            pacifistLost = true;
        }

        if (level == 25 && loadingText != null)
        {
            loadingText.SetActive(false);
        }

        if (level == 0) //Title - needs to do nothing
        {
            return;
        }
        if (level == 1) //CoverLevel - only focecs the sounds to be normal levels
        {
            LevelStartSoundLeveling();
        }
        // The manifesto scene gets a fixed music level of -20 dB and skips everything below,
        // including subtitle sync shutdown and state flags.
        if(level == 2)
        {
            mixer.SetFloat("musicVol", -20f);
            return;
        }
        else
        {
            SubTSwitcher.current.EndSubSync();
            // Outside standalone tests, the mixer is reapplied from the sliders. Index 1 is
            // skipped here because LevelStartSoundLeveling has already handled it above.
            if (!standaloneTest && level != 1)
                {
                    // https://forum.unity.com/threads/changing-audio-mixer-group-volume-with-a-slider-ui-element.335226/#post-5012647

                    mixer.SetFloat("sfxVol", ((SFXSlider.value / -80f) * (SFXSlider.value / -80f) * SFXSlider.value) + 8f);
                    mixer.SetFloat("shotsVol", ((SFXSlider.value / -80f) * (SFXSlider.value / -80f) * SFXSlider.value) + 8f);
                    mixer.SetFloat("musicVol", (MusicSlider.value / -80f) * (MusicSlider.value / -80f) * MusicSlider.value);
                }
        }

        if (level == 3) //Overworld
        {
            isOverworld = true;
            Cursor.visible = false;
            EventSystem.current.SetSelectedGameObject(null);

            // If the saved index points at 24 while neither 23 nor 24 has any result, the current
            // index is reset to 5.
            if (currentLevelIndex == 24 && levelStates[24] == 0 && levelStates[23] == 0)
            {
                currentLevelIndex = 5;
            }

        }
        else if (level == 1 && isOverworld) //CoverLevel coming from the Overworld - do backwards logic
        {
            isOverworld = false;
            backedIntoOverworld = false;

            GameObject.Find("TitleManager").SendMessage("PutUpFirstMenu");

            standaloneTest = false;
            Cursor.visible = true;
            logoFirst.SetActive(false);
            logo.SetActive(true);
            beginPanel.SetActive(true);

            EventSystem.current.SetSelectedGameObject(beginPanelDefault);
            return;
        }
        else if (level == 1 && backedIntoEndless) //CoverLevel with a back into endless
        {
            isOverworld = false;
            GameObject.Find("TitleManager").SendMessage("PutUpFirstMenu");
            standaloneTest = false;
            logoFirst.SetActive(false);
            logo.SetActive(false);
            pausePanel.SetActive(false);
            beginPanel.SetActive(false);
            endlessPanel.SetActive(true);

            EventSystem.current.SetSelectedGameObject(endlessPanelDefault);
        }
        else
        {
            isOverworld = false;
        }

        if (level == 0 || level == 2 || level == 3) //Title, Manifesto, or Overworld
        {
            standaloneTest = false;
            controlsDiagram.SetActive(false);
            isOver = true;
        }
        else if (level == 1) //Coverlevel
        {
            isOver = true;
            backedIntoOverworld = false;
            standaloneTest = false;
            Cursor.visible = true;
            if (!backedIntoEndless)
            {
                logoFirst.SetActive(true);
            }
            else
            {
                backedIntoEndless = false;
            }
        }
        else if (transform.parent == null)
        {
            isOver = false;
            backedIntoOverworld = true;
            controlsDiagram.SetActive(false);

            menuCamera = GameObject.Find("MenuCamera");
            actionCamera = GameObject.Find("Action Camera");

            menuCamera.SetActive(false);
            actionCamera.SetActive(true);

            leftBubble = GameObject.Find("LeftBubble");
            rightBubble = GameObject.Find("RightBubble");
        }
    }

    /// <summary>
    /// Moves from the first logo screen to the main menu and focuses its default button.
    /// </summary>
    void StartGame()
    {
        logoFirst.SetActive(false);
        logo.SetActive(true);
        beginPanel.SetActive(true);
        EventSystem.current.SetSelectedGameObject(beginPanelDefault);
    }

    //Monitor for input in Update
    void Update()
    {
        // When controller navigation loses focus (for example after a mouse click on empty space),
        // the first active panel in this priority order gets its default button back. Pause comes
        // first, then options, unlocked, controls, audio, video, language, credits, endless, reset
        // and begin.
        if(EventSystem.current.currentSelectedGameObject == null)
        {
            if (pausePanel.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(pausePanelDefault);
            }
            else if (optionsPanel.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(optionsPanelDefault);
            }
            else if (unlockedPanel.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(unlockedPanelDefault);
            }
            else if (controlsPanel.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(controlsPanelDefault);
            }
            else if (audioPanel.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(audioPanelDefault);
            }
            else if (videoPanel.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(videoPanelDefault);
            }
            else if (languagePanel.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(languagePanelDefault);
            }
            else if (creditsPanel.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(creditsPanelDefault);
            }
            else if (endlessPanel.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(endlessPanelDefault);
            }
            else if (resetDataPanel.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(resetPanelDefault);
            }
            else if (beginPanel.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(beginPanelDefault);
            }
        }

        // The missing-controller warning is hidden as soon as focus leaves both two-player
        // buttons.
        if(secondControllerWarning.activeSelf && EventSystem.current.currentSelectedGameObject != twoPlayerButton && EventSystem.current.currentSelectedGameObject != twoPlayerButtonEndless)
        {
            secondControllerWarning.SetActive(false);
        }

        // Developer shortcuts that load test scenes or launch directly. The o key saves 20 for
        // every index, enables all unlockables, and starts the game.
        if (includedKeyboardShortcuts)
        {
            if (Input.GetKeyDown("u"))
            {
                GameObject.Find("CrowdManager").BroadcastMessage("ToggleUnbreakableFromCS");
            }

            if (Input.GetKeyDown("c"))
            {
                SceneManager.LoadScene("JustBasicCamera");
            }
            if (Input.GetKeyDown("t"))
            {
                SceneManager.LoadScene("TwoMastersIn");
            }
            if (Input.GetKeyDown("e"))
            {
                SceneManager.LoadScene("TwoMastersInMetalBarricaids");
            }
            if (Input.GetKeyDown("m"))
            {
                SceneManager.LoadScene("TwoMastersplusmusic");
            }
            if (Input.GetKeyDown("m"))
            {
                SceneManager.LoadScene("TwoMastersplusmusic");
            }
            if (Input.GetKeyDown("d"))
            {
                SceneManager.LoadScene("TK2DHeavy");
            }
            if (Input.GetKeyDown("o"))
            {
                levelStates = new int[25];
                for(int i = 0; i < levelStates.Length; i++)
                {
                    PlayerPrefs.SetInt(fileName + i.ToString(), 20);
                    levelStates[i] = 20;
                    unlockablesEnabled[i] = true;

                }
                StartCoroutine(LaunchGame(numPlayers));
            }
            if (Input.GetKeyDown("1")) { StartCoroutine(LaunchGame(1)); }
            if (Input.GetKeyDown("2")) { StartCoroutine(LaunchGame(2)); }

            if (Input.GetKeyDown("b"))
            {
                SceneManager.LoadScene("BGE_4-1_WIP01");
            }
        }

        // Pause input from either player unpauses if paused, leaves to the title from the
        // overworld unless back buttons are disabled, and otherwise pauses. Pausing requires
        // menuCamera, which is only found when a level was set up in Start or OnLevelWasLoaded.
        if (ReInput.players.GetPlayer(0).GetButtonDown("pause") || ReInput.players.GetPlayer(1).GetButtonDown("pause"))
        {
            if (isPaused)
            {
                UnPause();
            }
            else if (isOverworld && !disableBackButtons)
            {
                SceneManager.LoadScene("TitleScreen");
            }
            else if (menuCamera) //Make sure that we are in the overworld.
            {
                DoPause();
            }
              
        }

        // Punch works as back, but only on menus or end screens (isOver) or while paused, so it
        // doesn't interrupt gameplay.
        if (ReInput.players.GetPlayer(0).GetButtonDown("Punch") || ReInput.players.GetPlayer(1).GetButtonDown("Punch"))
        {
            if (isOver || isPaused)
            {
                BackButtonClicked();
            }
        }
    }

    public void FailPacifist()
    {
        pacifistLost = true;
    }

    /// <summary>
    /// The counter is never reset, so every fall past the seventh calls HandleAchievement again.
    /// </summary>
    public void FellOffDock()
    {
        dockFallCount++;
        if (dockFallCount > 7)
        {
            HandleAchievement("TWR_Bad");
        }
    }

    //Makes sure steam can receive and steam achievements
    public void HandleAchievement(string ID)
    {
        //Generalized functiong to handle achievements
        if (steam)
        {
            SteamUserStats.SetAchievement(ID);
            SteamUserStats.StoreStats();
        }
        if (gog)
        {
            GalaxyManager.Instance.StatsAndAchievements.SetAchievement(ID);
        }
        else if(preGOG)
        {
            gog = GameObject.Find("GalaxyManager") && GalaxyManager.Instance.GalaxyFullyInitialized && GalaxyManager.Instance.IsSignedIn(false);
            
            if (gog)
            {
                GalaxyManager.Instance.StatsAndAchievements.SetAchievement(ID);
            }
        }
    }

    //Handles achievements for each level
    public void HandleUnlockAchievements(int cLIndex)
    {
        if (cLIndex == 4)
        {
            HandleAchievement("TWR_PipeWrench");
        }
        else if (cLIndex == 5)
        {
            HandleAchievement("TWR_MonkeyWrench");
        }
        else if(cLIndex == 6)
        {
            HandleAchievement("TWR_GasMasks");
        }
        else if(cLIndex == 7)
        {
            HandleAchievement("TWR_Haymarket");
        }
        else if(cLIndex == 9)
        {
            HandleAchievement("TWR_Chainsaw");
        }
        else if(cLIndex == 10)
        {
            HandleAchievement("TWR_WoodAxe");
        }
        else if(cLIndex == 11)
        {
            HandleAchievement("TWR_Vest");
        }
        else if(cLIndex == 12)
        {
            HandleAchievement("TWR_Healthcare");
        }
        else if(cLIndex == 14)
        {
            HandleAchievement("TWR_Boots");
        }
        else if(cLIndex == 15)
        {
            HandleAchievement("TWR_Snowballs");
        }
        else if(cLIndex == 16)
        {
            HandleAchievement("TWR_Nets");
        }
        else if(cLIndex == 17)
        {
            HandleAchievement("TWR_Solidarity");
        }
        else if(cLIndex == 19)
        {
            HandleAchievement("TWR_Sunglasses");
        }
        else if(cLIndex == 20)
        {
            HandleAchievement("TWR_Popsi");
        }
        else if(cLIndex == 21)
        {
            HandleAchievement("TWR_Shield");
        }
        else if(cLIndex == 22)
        {
            HandleAchievement("TWR_Tracksuit");
        }
        else if(cLIndex == 23)
        {
            HandleAchievement("TWR_Dog");
        }
        else if(cLIndex == 24)
        {
            //Constant reward
        }
        else
        {
            Debug.Log("Tried to call an unlock achievement with invalid index: " + cLIndex);
        }
    }

    //What MenuLogic gets when a level ends with the number of survivors
    public bool ReceiveSurvivors(int survivers)
    {
        //Pacifist
        if(!pacifistLost)
        {
            HandleAchievement("TWR_Pacifist");
        }

        //Segway
        if (currentLevelIndex == 19 || currentLevelIndex == 20 || currentLevelIndex == 21 || currentLevelIndex == 23)
        {
            //Find Segway
            if (GameObject.Find("Segway Wheel(Clone)") == null)
            {
                HandleAchievement("TWR_Segway");
            }
        }

        //Unlock Segment
        if (survivers >= requirementsFor3Gears[currentLevelIndex])
        {
            if (currentLevelIndex == 8)
            {
                if (levelStates[13] >= requirementsFor3Gears[13] && levelStates[18] >= requirementsFor3Gears[18])
                {
                    HandleAchievement("TWR_Liberation");
                }
            }
            else if (currentLevelIndex == 13)
            {
                if (levelStates[8] >= requirementsFor3Gears[8] && levelStates[18] >= requirementsFor3Gears[18])
                {
                    HandleAchievement("TWR_Liberation");
                }
            }
            else if (currentLevelIndex == 18)
            {
                if (levelStates[8] >= requirementsFor3Gears[8] && levelStates[13] >= requirementsFor3Gears[13])
                {
                    HandleAchievement("TWR_Liberation");
                }
            }
            else
            {
                HandleUnlockAchievements(currentLevelIndex);
            }
        }

        // Equal or lower results change nothing and return false, so a saved best never decreases.
        if (levelStates[currentLevelIndex] < survivers)
        {
            if (levelStates[currentLevelIndex] < requirementsFor3Gears[currentLevelIndex] && survivers >= requirementsFor3Gears[currentLevelIndex])
            {
                unlockablesEnabled[currentLevelIndex] = true;

                levelStates[currentLevelIndex] = survivers;
                
                PlayerPrefs.SetInt(fileName + currentLevelIndex.ToString(), survivers);
                return true;
            }

            levelStates[currentLevelIndex] = survivers;
            
            PlayerPrefs.SetInt(fileName + currentLevelIndex.ToString(), survivers);
            return false;
        }
        return false;
    }

    /// <summary>
    /// Records an endless-mode result. A wave of exactly 52 awards TWR_Good. The finish text is
    /// asked to update before the record changes. The method returns true and saves only when the
    /// wave beats the stored best in index 0.
    /// </summary>
    public bool ReceiveWave(int wave)
    {
        if(wave == 52)
        {
            HandleAchievement("TWR_Good");
        }

        GameObject.Find("Endless Mode Manager").SendMessage("UpdateFinishText");
        if (levelStates[0] < wave)
        {
            levelStates[0] = wave;
            PlayerPrefs.SetInt("LevelState0", wave);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Starts the end-of-level audio fade. The current sfxVol is captured as the starting level,
    /// the speech bubbles are collapsed to zero width, and fadeAllow is set so that the coroutine
    /// runs until the next scene load clears it.
    /// </summary>
    public void GameOver(bool victoryScreen)
    {
        mixer.GetFloat("sfxVol", out oldSFXSetting);
        isOver = true;

        if (leftBubble != null)
        {
            leftBubble.GetComponent<RectTransform>().localScale = new Vector3(0, 1, 1);
            rightBubble.GetComponent<RectTransform>().localScale = new Vector3(0, 1, 1);
        }
        fadeAllow = true;

        if (victoryScreen)
        {
            StartCoroutine(FadeOutSFX());
        }
        else
        {
            StartCoroutine(SlowFadeOutSFX());
        }

    }

    /// <summary>
    /// Lowers sfxVol (kept 8 dB above) and exploVol by 0.1 dB each physics step. It stops at -88
    /// dB, after a total drop of 50 dB (500 steps), or when fadeAllow is cleared. For example,
    /// starting at -10 it stops near -60.
    /// </summary>
    IEnumerator SlowFadeOutSFX()
    {
        float level = oldSFXSetting;
        while (level > -88 && level > oldSFXSetting - 50 && fadeAllow)
        {
            mixer.SetFloat("sfxVol", level + 8);
            mixer.SetFloat("exploVol", level);

            level = level - 0.1f;

            yield return new WaitForFixedUpdate();
        }

    }

    /// <summary>
    /// Invoked by name from OnLevelWasLoaded; it reapplies all mixer groups from the current
    /// sliders.
    /// </summary>
    public void UnFuckTheSound()
    {
        LevelStartSoundLeveling();
    }
    /// <summary>
    /// A faster fade used for victory screens: 0.3 dB per physics step down to -88 dB with no 50 dB
    /// limit. Starting from -10 dB it takes about 260 steps, unless fadeAllow is cleared first.
    /// </summary>
    IEnumerator FadeOutSFX()
    {
        float level = oldSFXSetting;
        while (level > -88 && fadeAllow)
        {
            mixer.SetFloat("sfxVol", level + 8);
            mixer.SetFloat("exploVol", level);

            level = level - 0.3f;

            yield return new WaitForFixedUpdate();
        }

    }
    public void SwitchingScene()
    {
        sceneSwitch = true;
    }


    /// <summary>
    /// Wipes progress. Zeros are written for every level key, and then PlayerPrefs.DeleteAll
    /// removes every stored key, including the saved slider values under SetMusic and SetSFX. Only
    /// the in-memory level data is rebuilt here.
    /// </summary>
    void DataReset()
    {
        print("Reset Called");
        levelStates = new int[25];

        for (int i = 0; i < levelStates.Length; i++)
        {
            PlayerPrefs.SetInt(fileName + i.ToString(), 0);
            unlockablesEnabled[i] = false;
        }

        PlayerPrefs.DeleteAll();

        currentLevelIndex = 4;
    }

    /// <summary>
    /// Stops vibration on both players. During play it saves shotsVol for UnPause, mutes sfx,
    /// freezes time with timeScale 0, shows the pause panel and switches to the menu camera. If the
    /// level is already over and this is the overworld, it returns to the title instead.
    /// </summary>
    public void DoPause()
    {
        ReInput.players.GetPlayer(0).StopVibration();
        ReInput.players.GetPlayer(1).StopVibration();

        if (!isOver)
        {
            EventSystem.current.SetSelectedGameObject(null);
            isPaused = true;
            mixer.GetFloat("shotsVol", out oldSFXSetting);
            mixer.SetFloat("sfxVol", -80f);
            Time.timeScale = 0f;
            pausePanel.SetActive(true);
            if (leftBubble != null)
            {
                leftBubble.GetComponent<RectTransform>().localScale = new Vector3(0, 1, 1);
                rightBubble.GetComponent<RectTransform>().localScale = new Vector3(0, 1, 1);
            }
            Cursor.visible = true;
            EventSystem.current.SetSelectedGameObject(pausePanelDefault);

            menuCamera.SetActive(true);
            actionCamera.SetActive(false);
        }
        else if (isOverworld)
        {
            SceneManager.LoadScene("TitleScreen");
        }

    }

    /// <summary>
    /// Reverses DoPause: sfxVol goes back to oldSFXSetting, time runs again, and every sub-panel is
    /// hidden. A language choice made from the pause menu is saved under LevelState1 at this point.
    /// </summary>
    public void UnPause()
    {
        isPaused = false;
        mixer.SetFloat("sfxVol", oldSFXSetting);
        Time.timeScale = 1f;
        Cursor.visible = false;
        controlsPanel.SetActive(false);
        controlsDiagram.SetActive(false);
        audioPanel.SetActive(false);
        videoPanel.SetActive(false);
        if (languagePanel.activeSelf)
        {
            languagePanel.SetActive(false);
            PlayerPrefs.SetInt("LevelState1", levelStates[1]);
            print("Saved Language info");
        }
        creditsPanel.SetActive(false);
        endlessPanel.SetActive(false);
        pausePanel.SetActive(false);
        if (leftBubble != null)
        {
            leftBubble.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            rightBubble.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }

        // menuCamera is only found in level scenes, so these calls can throw elsewhere (for
        // example when the quit button calls UnPause from the main menu), and the exception is
        // ignored.
        try
        {
            menuCamera.SetActive(false);
            actionCamera.SetActive(true);
        }
        catch { }
    }

    /// <summary>
    /// Before the level data is broadcast to CrowdManager, slot 0 of the unlockable flags is
    /// overwritten to say whether two players are playing.
    /// </summary>
    void SendInitializationData()    {
        if (numPlayers == 2)
        {
            unlockablesEnabled[0] = true;
        }
        else
        {
            unlockablesEnabled[0] = false;
        }

        GameObject.Find("CrowdManager").BroadcastMessage("Initialize", unlockablesEnabled);
    }

    /// <summary>
    /// Hides the main menu, records the player count, and waits until the Overworld scene has
    /// finished loading. The rest of the setup happens in OnLevelWasLoaded.
    /// </summary>
    IEnumerator LaunchGame(int num)
    {
        beginPanel.SetActive(false);
        logo.SetActive(false);

        soundStart.Play();

        numPlayers = num;

        yield return SceneManager.LoadSceneAsync("Overworld");
    }

    public void ButtonSelected()
    {
        soundSwitch.Play();
    }

    public void OnePlayButtonClicked()
    {
        numPlayers = 1;
        StartCoroutine(LaunchGame(1));
    }
    /// <summary>
    /// numPlayers is set to 2 even when no gamepad is found. A gamepad connected while the warning
    /// shows retries this method through OnControllerConnected. Clicking again while the warning is
    /// visible only replays its sound.
    /// </summary>
    public void TwoPlayButtonClicked()
    {
        numPlayers = 2;

        if (ReInput.controllers.GetControllerTemplates<IGamepadTemplate>().Count > 0)
        {
            StartCoroutine(LaunchGame(2));
        }
        else
        {
            if (secondControllerWarning.activeSelf)
            {
                secondControllerWarning.GetComponent<AudioSource>().Play();
            }
            else
            {
                secondControllerWarning.SetActive(true);
            }
        }
    }
    public void UnlockedButtonPressed()
    {
        soundClick.Play();
        optionsPanel.SetActive(false);
        pausePanel.SetActive(false);
        unlockedPanel.SetActive(true);
        beginPanel.SetActive(false);
        logo.SetActive(false);

        EventSystem.current.SetSelectedGameObject(unlockedPanelDefault);
    }
    public void OptionsButtonClicked()
    {
        soundClick.Play();
        optionsPanel.SetActive(true);
        EventSystem.current.SetSelectedGameObject(optionsPanelDefault);
        beginPanel.SetActive(false);
        logo.SetActive(false);
    }
    /// <summary>
    /// UnPause runs first so that time is running and the pause panel is hidden. On the main menu
    /// the application quits. During play the level is marked over and CrowdManager is told to fade
    /// out, with 1 for endless and 3 for story. Once the level is over, it loads TeamLogo.
    /// </summary>
    public void QuitButtonClicked()
    {
        soundClick.Play();

        UnPause();

        if (beginPanel.activeSelf)
        {

            Application.Quit();
        }
        else if (!isOver)
        {
            isOver = true;
            mixer.GetFloat("shotsVol", out oldSFXSetting);

            if (backedIntoEndless)
            {
                GameObject.Find("CrowdManager").BroadcastMessage("StartFadeOut", 1);
            }
            else
            {
                GameObject.Find("CrowdManager").BroadcastMessage("StartFadeOut", 3);
            }
        }
        else
        {
            SceneManager.LoadScene("TeamLogo");
        }
    }
    /// <summary>
    /// When debugCodeActive is set, each listed achievement is cleared on Steam and Galaxy (the
    /// Galaxy check uses preGOG, not sign-in) before the controls panel opens.
    /// </summary>
    public void ControlsButtonPressed()
    {
        if (debugCodeActive)
        {
            foreach (string achname in allAchievments)
            {
                if (steam)
                {
                    SteamUserStats.ClearAchievement(achname);
                }
                if (preGOG)
                {
                    GalaxyManager.Instance.StatsAndAchievements.ClearAchievement(achname);
                }
            }
            if(gog)
            {
                print(GalaxyManager.Instance.GetCurrentGameLanguage());
            }
        }


        soundClick.Play();
        optionsPanel.SetActive(false);
        pausePanel.SetActive(false);
        controlsPanel.SetActive(true);
        controlsDiagram.SetActive(true);
        EventSystem.current.SetSelectedGameObject(controlsPanelDefault);
    }
    public void AudioButtonPressed()
    {
        soundClick.Play();
        optionsPanel.SetActive(false);
        pausePanel.SetActive(false);
        audioPanel.SetActive(true);
        EventSystem.current.SetSelectedGameObject(audioPanelDefault);
    }
    public void VideoButtonPressed()
    {
        soundClick.Play();
        optionsPanel.SetActive(false);
        pausePanel.SetActive(false);
        videoPanel.SetActive(true);
        EventSystem.current.SetSelectedGameObject(videoPanelDefault);
    }
    public void LanguageButtonPressed()
    {
        soundClick.Play();
        optionsPanel.SetActive(false);
        pausePanel.SetActive(false);
        languagePanel.SetActive(true);
        EventSystem.current.SetSelectedGameObject(languagePanelDefault);
    }
    public void CreditsButtonPressed()
    {
        soundClick.Play();
        optionsPanel.SetActive(false);
        pausePanel.SetActive(false);
        creditsPanel.SetActive(true);
        EventSystem.current.SetSelectedGameObject(creditsPanelDefault);
    }
    public void EndlessButtonPressed()
    {
        soundClick.Play();
        pausePanel.SetActive(false);
        beginPanel.SetActive(false);
        endlessPanel.SetActive(true);
        EventSystem.current.SetSelectedGameObject(endlessPanelDefault);
    }

    /// <summary>
    /// Stores the language code in index 1 of the level states. It is written to PlayerPrefs only
    /// when the language panel is closed through back or unpause.
    /// </summary>
    public void SpecificLanguageClicked(int languageCode)
    {
        soundClick.Play();
        levelStates[1] = languageCode;
        LanguageEvents.current.LanguageSelected(languageCode);
    }

    public void OnePlayEndlessButtonClicked()
    {
        numPlayers = 1;
        StartCoroutine(LaunchEndless());
    }
    public void TwoPlayEndlessButtonClicked()
    {
        if (ReInput.controllers.GetControllerTemplates<IGamepadTemplate>().Count > 0)
        {
            numPlayers = 2;
            StartCoroutine(LaunchEndless());
        }
        else
        {
            if (secondControllerWarning.activeSelf)
            {
                secondControllerWarning.GetComponent<AudioSource>().Play();
            }
            else
            {
                secondControllerWarning.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Starts loading Endless Mode in the background with activation held back, and shows the
    /// newspaper. The loop swaps the loading text for a press-to-continue prompt on its first frame
    /// and then waits for Use, Jump or Liberate from either player. Setting allowSceneActivation
    /// both lets the scene switch and ends the loop.
    /// </summary>
    IEnumerator LaunchEndless()
    {
        soundStart.Play();

        GameObject newspaper = GameObject.Find("NewsPaper");
        newspaper.GetComponent<FlyInNewsPaper>().enabled = true;

        endlessPanel.SetActive(false);

        // This flag makes OnLevelWasLoaded reopen the endless panel when the cover scene loads
        // again, and it makes QuitButtonClicked pass 1 to StartFadeOut.
        backedIntoEndless = true;

        AsyncOperation async = SceneManager.LoadSceneAsync("Endless Mode");

        async.allowSceneActivation = false;

        loadingText.SetActive(true);

        loadingText.transform.position = newspaper.transform.position + (Vector3.up * 20.5f);

        while (!async.allowSceneActivation)
        {
            if (!PressToContinueText.activeSelf)
            {
                loadingText.SetActive(false);
                PressToContinueText.SetActive(true);

                PressToContinueText.transform.position = newspaper.transform.position + (Vector3.up * 20.5f);
            }
            else
            {
                if (ReInput.players.GetPlayer(0).GetButtonDown("Use") || ReInput.players.GetPlayer(0).GetButtonDown("Jump") || 
                    ReInput.players.GetPlayer(1).GetButtonDown("Use") || ReInput.players.GetPlayer(1).GetButtonDown("Jump") || 
                    ReInput.players.GetPlayer(0).GetButtonDown("Liberate") || ReInput.players.GetPlayer(1).GetButtonDown("Liberate"))
                {
                    PressToContinueText.SetActive(false);
                    async.allowSceneActivation = true;
                }

            }
            
            yield return null;
        }

    }

    public void ResetDataButtonPressed()
    {
        soundClick.Play();

        optionsPanel.SetActive(false);
        pausePanel.SetActive(false);
        resetDataPanel.SetActive(true);
        EventSystem.current.SetSelectedGameObject(resetPanelDefault);
    }

    /// <summary>
    /// Back steps up one menu level. From the overworld it returns to the title unless disabled.
    /// While paused it closes sub-panels to the pause panel, or unpauses from the pause panel
    /// itself. On the title screen, options, unlocked and endless return to the main menu, and the
    /// other sub-panels return to options.
    /// </summary>
    public void BackButtonClicked()
    {
        soundClick.Play();

        if (isOverworld)
        {
            if(!disableBackButtons) SceneManager.LoadScene("TitleScreen");
        }
        else
        {
            if (languagePanel.activeSelf)
            {
                PlayerPrefs.SetInt("LevelState1", levelStates[1]);
            }

            if (isPaused)
            {
                if (pausePanel.activeSelf)
                {
                    pausePanel.SetActive(false);
                    UnPause();
                }
                else
                {
                    controlsPanel.SetActive(false);
                    controlsDiagram.SetActive(false);
                    audioPanel.SetActive(false);
                    videoPanel.SetActive(false);
                    languagePanel.SetActive(false);
                    unlockedPanel.SetActive(false);
                    creditsPanel.SetActive(false);
                    endlessPanel.SetActive(false);
                    pausePanel.SetActive(true);
                    EventSystem.current.SetSelectedGameObject(pausePanelDefault);
                }
            }
            else if (optionsPanel.activeSelf || unlockedPanel.activeSelf || endlessPanel.activeSelf)
            {
                optionsPanel.SetActive(false);
                unlockedPanel.SetActive(false);
                endlessPanel.SetActive(false);
                logo.SetActive(true);
                beginPanel.SetActive(true);

                EventSystem.current.SetSelectedGameObject(beginPanelDefault);
            }
            else if (controlsPanel.activeSelf || controlsDiagram.activeSelf || audioPanel.activeSelf || videoPanel.activeSelf || languagePanel.activeSelf || unlockedPanel.activeSelf ||
            creditsPanel.activeSelf || resetDataPanel.activeSelf)
            {
                controlsPanel.SetActive(false);
                controlsDiagram.SetActive(false);
                audioPanel.SetActive(false);
                videoPanel.SetActive(false);
                languagePanel.SetActive(false);
                unlockedPanel.SetActive(false);
                creditsPanel.SetActive(false);
                resetDataPanel.SetActive(false);

                optionsPanel.SetActive(true);

                EventSystem.current.SetSelectedGameObject(optionsPanelDefault);
            }
        }
    }

    /// <summary>
    /// Maps the slider (0 to -80 dB) through the curve v × (v/-80)². That keeps the top of the
    /// slider fine-grained and drops quickly near the bottom. For example, -40 gives -40 × 0.25 =
    /// -10 dB.
    /// </summary>
    public void SetMusicLevel(float musicLvl)
    {
        // https://forum.unity.com/threads/changing-audio-mixer-group-volume-with-a-slider-ui-element.335226/#post-5012647

        musicLvl = ((musicLvl / -80) * (musicLvl / -80) * musicLvl);

        mixer.SetFloat("musicVol", musicLvl);
    }

    /// <summary>
    /// Same curve as music, plus 8 dB on shotsVol. For example, -40 becomes -10, so shotsVol is -2.
    /// The result is also saved as oldSFXSetting so unpausing restores the new level, and the click
    /// plays as feedback only while the audio panel is open.
    /// </summary>
    public void SetSfxLevel(float sfxLevel)      
    {
        // https://forum.unity.com/threads/changing-audio-mixer-group-volume-with-a-slider-ui-element.335226/#post-5012647

        sfxLevel = ((sfxLevel / -80) * (sfxLevel / -80) * sfxLevel);
        oldSFXSetting=sfxLevel + 8;

        mixer.SetFloat("shotsVol", sfxLevel + 8);

        try
        {
            if (audioPanel.activeSelf)
            {
                soundClick.Play();
            }
        }
        catch { }
    }

    public void BuySoundtrackButtonPressed()
    {
        soundClick.Play();

        // Opens the soundtrack's store page in the system browser.
        Application.OpenURL("http://store.steampowered.com/app/290690/Tonight_We_Riot/");
    }


    public void FullScreenButtonPressed()
    {
        soundClick.Play();

        Screen.fullScreen = true;
    }
    public void WindowedButtonPressed()
    {
        soundClick.Play();

        Screen.fullScreen = false;
    }

    public void YesButtonPressed()
    {
        soundStart.Play();

        DataReset();

        resetDataPanel.SetActive(false);
        optionsPanel.SetActive(true);
        EventSystem.current.SetSelectedGameObject(optionsPanelDefault);
    }

    /// <summary>
    /// Saves both slider positions under SetMusic and SetSFX. These keys are lost on DataReset
    /// because of PlayerPrefs.DeleteAll.
    /// </summary>
    public void MusicValueCheck()
    {
        PlayerPrefs.SetFloat("SetMusic", MusicSlider.value);
        PlayerPrefs.SetFloat("SetSFX", SFXSlider.value);
    }

    /// <summary>
    /// Applies all four mixer groups from the sliders with the shared curve. sfxVol and shotsVol
    /// get the +8 dB offset, and exploVol does not. For example, an sfx slider at -40 sets sfx and
    /// shots to -2 and explosions to -10.
    /// </summary>
    public void LevelStartSoundLeveling()
    {
        // https://forum.unity.com/threads/changing-audio-mixer-group-volume-with-a-slider-ui-element.335226/#post-5012647

        mixer.SetFloat("sfxVol", ((SFXSlider.value / -80f) * (SFXSlider.value / -80f) * SFXSlider.value) + 8f);
        mixer.SetFloat("exploVol", ((SFXSlider.value / -80f) * (SFXSlider.value / -80f) * SFXSlider.value));
        mixer.SetFloat("shotsVol", ((SFXSlider.value / -80f) * (SFXSlider.value / -80f) * SFXSlider.value) + 8f);
        mixer.SetFloat("musicVol", (MusicSlider.value / -80f) * (MusicSlider.value / -80f) * MusicSlider.value);
    }

    /// <summary>
    /// Awards TWR_Skip and loads build index 3. The flag stays set until build index 24 loads,
    /// where OnLevelWasLoaded runs DelayedEgg.
    /// </summary>
    public void ActivateEgg()
    {
        activateEgg = true;
        HandleAchievement("TWR_Skip");
        StartCoroutine(LoadOverworld());
    }

    IEnumerator LoadOverworld()
    {
        yield return SceneManager.LoadSceneAsync(3);
    }

    #region NativeController Controlling - swtich
    private bool CallSwitchNativeControllerApp()
    {
        bool callApp = false;

        return callApp;
    }

#endregion

}
