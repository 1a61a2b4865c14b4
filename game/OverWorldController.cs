/*
 * Drives the level-select map: a character token walks along a fixed chain of level nodes, and the
 * chosen level is loaded in the background. allNodeInfo holds one Node per level index, and
 * currentNodeIndex moves through it one step at a time. Player input becomes an advance sign, a
 * DOTween path moves the token to the next or previous node, and DoneWalking shows that node's
 * gear stars and localized name. Choosing a level shows a newspaper and starts LaunchLevel, which
 * holds scene activation until Update sees a button press. Progress, unlock state and the starting
 * index come from the shared MenuLogic object.
 */
using DG.Tweening;
using Rewired;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each scene using this component covers the node range firstNodeOnMap..lastNodeOnMap, and
/// scenePointers and beatenFlags are indexed relative to firstNodeOnMap.
/// </summary>
public class OverWorldController : MonoBehaviour
{
    /// <summary>
    /// Holds the scene name for node firstNodeOnMap + k at index k; the entry "shopDialog" opens
    /// the shop panel instead of loading a scene.
    /// </summary>
    public string[] scenePointers = new string[5];
    /// <summary>
    /// Lowest node index this map allows, used as the offset into scenePointers and beatenFlags and
    /// as the limit for walking backwards.
    /// </summary>
    public int firstNodeOnMap;
    public int lastNodeOnMap;
    public GameObject unionShopDialog;
    public Animator cameraAnimator;
    private float loadingStartTime;
    private OverWorldMusicPlayer musicPlayer;

    /// <summary>
    /// beatenFlags[k] is turned on in Start when node firstNodeOnMap + k has a levelStates value
    /// above zero.
    /// </summary>
    public GameObject[] beatenFlags = new GameObject[5];

    /// <summary>
    /// Indexed by the same numbers as menu.levelStates: 0-3 are the four single-name entries, 4-8
    /// are levels 1-x, 9-13 are 2-x, 14-18 are 3-x, 19-23 are 4-x, and 24 is "level 4-Roof". Each
    /// pathToNext ends at the next node's location, and each pathToPreviousSeconds matches the
    /// previous node's pathToNextSeconds; for example, 1-1 goes forward in .8s and 1-2 goes back in
    /// .8s.
    /// </summary>
    private Node[] allNodeInfo =
    {
        new Node("TeamLogo"),
        new Node("TitleScreen"),
        new Node("MovieTheater"),
        new Node("PAXOverworld"),
        new Node("level 1-1", 0, 1, 0, 1, new Vector3(-4.213572f, 5.18f, -4), new Vector3[]
        {
            new Vector3(-4.213572f, .07f, -4)
        }, .8f, new Vector3[]
        {
            new Vector3(0,0,0)
        }, 0),
        new Node("level 1-2", -1, 1, -1, 1, new Vector3(-4.213572f, .07f, -4), new Vector3[]
        {
            new Vector3(-4.213572f, -3.746992f, -4)
        }, .55f, new Vector3[]
        {
            new Vector3(-4.213572f, 5.18f, -4)
        }, .8f),
        new Node("level 1-3", -1, 1, -1, 1, new Vector3(-4.213572f, -3.746992f, -4), new Vector3[]
        {
            new Vector3(-4.213572f, -3.746992f, -4),
            new Vector3(-2.340132f, -3.713538f, -4),
            new Vector3(-2.273224f, -2.810273f, -4),
            new Vector3(-0.2659659f, -2.743365f, -4),
            new Vector3(-0.1321487f, -1.672827f, -4),
            new Vector3(1.774745f, -1.672827f, -4)
        }, 1.05f, new Vector3[]
        {
            new Vector3(-4.213572f, .07f, -4)
        }, .55f),
        new Node("level 1-4", -1, 1, 1, -1, new Vector3(1.774745f, -1.672827f, -4), new Vector3[]
        {
            new Vector3(3.815458f, -1.706282f, -4),
            new Vector3(3.848913f, 1.50533f, -4),
            new Vector3(5.822716f, 1.55f, -4),
        }, 1.05f, new Vector3[]
        {
            new Vector3(1.774745f, -1.672827f, -4),
            new Vector3(-0.1321487f, -1.672827f, -4),
            new Vector3(-0.2659659f, -2.743365f, -4),
            new Vector3(-2.273224f, -2.810273f, -4),
            new Vector3(-2.340132f, -3.713538f, -4),
            new Vector3(-4.213572f, -3.746992f, -4)
        }, 1.05f),
        new Node("level 1-Boss", -1, 1, 1, -1, new Vector3(5.822716f, 1.55f, -4), new Vector3[]
        {
            new Vector3(5.822716f, 7.03f, -4),
        }, 1.7f, new Vector3[]
        {
            new Vector3(5.822716f, 1.55f, -4),
            new Vector3(3.848913f, 1.50533f, -4),
            new Vector3(3.815458f, -1.706282f, -4),
            new Vector3(1.774745f, -1.672827f, -4),
        }, 1.05f),
        new Node("level 2-1", -1, 1, 1, -1, new Vector3(5.822716f, 7.03f, -4), new Vector3[]
        {
            new Vector3(5.822716f, 15.33f, -4),
        }, 1.1f, new Vector3[]
        {
            new Vector3(5.822716f, 1.55f, -4),
        }, 1.7f),
        new Node("level 2-2", -1, 1, 1, -1, new Vector3(5.822716f, 15.33f, -4), new Vector3[]
        {
            new Vector3(12.77f, 15.33f, -4),
        }, .9f, new Vector3[]
        {
            new Vector3(5.822716f, 7.03f, -4),
        }, 1.1f),
        new Node("level 2-3", -1, 1, -1, 1, new Vector3(12.77f, 15.33f, -4), new Vector3[]
        {
            new Vector3(12.77f, 11.3f, -4),
        }, .57f, new Vector3[]
        {
            new Vector3(5.822716f, 15.33f, -4),
        }, .9f),
        new Node("level 2-4", -1, 1, -1, 1, new Vector3(12.77f, 11.3f, -4), new Vector3[]
        {
            new Vector3(12.88f, 7.42f, -4),
            new Vector3(14.8f, 7.26f, -4),
        }, .95f, new Vector3[]
        {
            new Vector3(12.77f, 15.33f, -4),
        }, .57f),
        new Node("level 2-Boss", -1, 1, -1, 1, new Vector3(14.8f, 7.26f, -4), new Vector3[]
        {
            new Vector3(14.8f, 2.4f, -4),
        }, 1.3f, new Vector3[]
        {
            new Vector3(12.88f, 7.42f, -4),
            new Vector3(12.77f, 11.3f, -4),
        }, .95f),
        new Node("level 3-1", -1, 1, -1, 1, new Vector3(14.8f, 2.4f, -4), new Vector3[]
        {
            new Vector3(16.84f, 2.3f, -4),
            new Vector3(16.84f, -1.6f, -4),
        }, .85f, new Vector3[]
        {
            new Vector3(14.8f, 7.26f, -4),
        }, 1.3f),
        new Node("level 3-2", -1, 1, -1, 1, new Vector3(16.84f, -1.6f, -4), new Vector3[]
        {
            new Vector3(19.79f, -1.7f, -4),
        }, .57f, new Vector3[]
        {
            new Vector3(16.84f, 2.3f, -4),
            new Vector3(14.8f, 2.4f, -4),
        }, .85f),
        new Node("level 3-3", -1, 1, 1, -1, new Vector3(19.79f, -1.7f, -4), new Vector3[]
        {
            new Vector3(19.79f, -.62f, -4),
            new Vector3(21.71f, -.62f, -4),
            new Vector3(21.83f, -1.7f, -4),
        }, .65f, new Vector3[]
        {
            new Vector3(16.84f, -1.6f, -4),
        }, .57f),
        new Node("level 3-4", -1, 1, -1, 1, new Vector3(21.83f, -1.7f, -4), new Vector3[]
        {
            new Vector3(24.8f, -1.7f, -4),
        }, .57f, new Vector3[]
        {
            new Vector3(21.71f, -.62f, -4),
            new Vector3(19.79f, -.62f, -4),
            new Vector3(19.79f, -1.7f, -4),
        }, .65f),
        new Node("level 3-Boss", -1, 1, 1, -1, new Vector3(24.8f, -1.7f, -4), new Vector3[]
        {
            new Vector3(24.8f, 1.4f, -4),
            new Vector3(26.72f, 1.4f, -4),
            new Vector3(26.8f, 11.1f, -4),
        }, 2.3f, new Vector3[]
        {
            new Vector3(21.83f, -1.7f, -4),
        }, .57f),
        new Node("level 4-1", -1, 1, 1, -1, new Vector3(26.8f, 11.1f, -4), new Vector3[]
        {
            new Vector3(26.8f, 13.3f, -4),
            new Vector3(28.6f, 13.6f, -4),
            new Vector3(28.8f, 15.2f, -4),
        }, .85f, new Vector3[]
        {
            new Vector3(26.72f, 1.4f, -4),
            new Vector3(24.8f, 1.4f, -4),
            new Vector3(24.8f, -1.7f, -4),
        }, 2.3f),
        new Node("level 4-2", 1, 0, 1, -1, new Vector3(28.8f, 15.2f, -4), new Vector3[]
        {
            new Vector3(28.8f, 18.3f, -4),
            new Vector3(26.8f, 18.3f, -4),
        }, .58f, new Vector3[]
        {
            new Vector3(28.6f, 13.6f, -4),
            new Vector3(26.8f, 13.3f, -4),
            new Vector3(26.8f, 11.1f, -4),
        }, .85f),
        new Node("level 4-3", 1, -1, 1, -1, new Vector3(26.8f, 18.3f, -4), new Vector3[]
        {
            new Vector3(22.8f, 18.3f, -4),
        }, .62f, new Vector3[]
        {
            new Vector3(28.8f, 18.3f, -4),
            new Vector3(28.8f, 15.2f, -4),
        }, .58f),
        new Node("level 4-4", 1, -1, 1, -1, new Vector3(22.8f, 18.3f, -4), new Vector3[]
        {
            new Vector3(17.75f, 18.3f, -4),
        }, .59f, new Vector3[]
        {
            new Vector3(26.8f, 18.3f, -4),
        }, .62f),
        new Node("level 4-Boss", 1, -1, 1, -1, new Vector3(17.75f, 18.3f, -4), new Vector3[]
        {
            new Vector3(17.75f, 21f, -4),
        }, 2.7f, new Vector3[]
        {
            new Vector3(22.8f, 18.3f, -4),
        }, .59f),
        new Node("level 4-Roof", 0, -1, 0, -1, new Vector3(17.75f, 21f, -4), new Vector3[]
        {
            new Vector3(0,0,0),
        }, 2.7f, new Vector3[]
        {
            new Vector3(17.75f, 18.3f, -4),
        }, .59f),
    };


    public AudioSource pathBlockedSounds;
    public AudioSource footstepSounds;

    private bool walking;

    public tk2dSpriteAnimator walkingAnimation;

    private MenuLogic menu;

    public AudioSource startGameSound;

    private AsyncOperation async;

    private bool launching;

    public GameObject PressToContinueText;
    public GameObject loadingText;

    public GameObject flyingEgg;

    private bool finalLevelHintTriggered;

    public bool panning;
    public bool showNewsPapers;

    public GameObject starWipe;
    public GameObject map;

    public Text levelNameDisplayFactory;
    public Text levelNameDisplayGacy;
    public Text levelNameDisplayDockyards;
    public Text levelNameDisplayBGE;

    public Text worldNameDisplayFactory;
    public Text worldNameDisplayGacy;
    public Text worldNameDisplayDockyards;
    public Text worldNameDisplayBGE;

    public GameObject character;

    public GameObject[] starIcons;
    public GameObject stars;

    /// <summary>
    /// Sum of this frame's direction values from currentNode: positive walks to the next index,
    /// negative to the previous one, and zero does nothing.
    /// </summary>
    private int advance;

    public NewspaperMan newsie;

    /// <summary>
    /// Set from menu.currentLevelIndex in Start and written back to it when a level launches, so
    /// that returning to the map starts at the same node.
    /// </summary>
    public int currentNodeIndex = 0;
    public Node currentNode;
    /// <summary>
    /// Seconds since the map opened; level names and the Jump button stay inactive until it reaches
    /// 1.7.
    /// </summary>
    public float LevelSelectTimer = 0;

    /// <summary>
    /// Sets up the starting node, camera and flags, then may hand control straight to the
    /// initial-pan newspaper or to the egg launch instead of free selection.
    /// </summary>
    private void Start()
    {
        // Resets time scale to 1 in case the previous scene left it paused or slowed, so DOTween,
        // Invoke and the camera animator run at normal speed.
        Time.timeScale = 1;

        LevelSelectTimer = 0;

        menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
        musicPlayer = GameObject.Find("DJ").GetComponent<OverWorldMusicPlayer>();
        newsie = GameObject.Find("Newsie").GetComponent<NewspaperMan>();
        loadingText = newsie.loadingText;
        PressToContinueText = newsie.pressToContinue;

        // menu.currentLevelIndex must be a valid allNodeInfo index (0-24) or the next line throws.
        currentNodeIndex = menu.currentLevelIndex;

        currentNode = allNodeInfo[currentNodeIndex];
        
        transform.position = currentNode.location;

        // Returning from a level skips the zoom-in and plays the star wipe instead.
        if (menu.backedIntoOverworld)
        {
            cameraAnimator.SetBool("Zoom", false);
            starWipe.SetActive(true);
        }
        else
        {
            cameraAnimator.SetBool("Zoom", true);
            starWipe.SetActive(false);
        }

        // This runs before menu.initialPan is cleared below, so during an initial pan the camera's
        // World parameter is 4.
        setCameraAnimationWorld(currentNodeIndex);

        //Check for flags to turn on
        int i = firstNodeOnMap;
        // Walks the flags in step with node indices from firstNodeOnMap; menu.levelStates must
        // have at least firstNodeOnMap + beatenFlags.Length entries.
        foreach(GameObject flag in beatenFlags)
        {
            if (menu.levelStates[i] > 0)
            {
                flag.SetActive(true);
            }

            i++;
        }
        
        // Called once here, without any walk, so the star icons and level name for the starting
        // node are shown right away.
        DoneWalking();

        // The first pan is a one-shot: it clears initialPan and sets initialPanAlreadyDone. It
        // hides every name label, and after 9 seconds PullUpInitialNewspaper launches the current
        // node.
        if (menu.initialPan)
        {
            menu.initialPan = false;
            menu.initialPanAlreadyDone = true;

            panning = true;
            levelNameDisplayFactory.gameObject.SetActive(false);
            levelNameDisplayGacy.gameObject.SetActive(false);
            levelNameDisplayDockyards.gameObject.SetActive(false);
            levelNameDisplayBGE.gameObject.SetActive(false);
            worldNameDisplayFactory.gameObject.SetActive(false);
            worldNameDisplayGacy.gameObject.SetActive(false);
            worldNameDisplayDockyards.gameObject.SetActive(false);
            worldNameDisplayBGE.gameObject.SetActive(false);

            cameraAnimator.SetTrigger("Initial");
            // The 9-second delay lets the "Initial" camera animation play before the newspaper and
            // loading take over the screen.
            Invoke("PullUpInitialNewspaper", 9);
        }

        // Egg launch: jumps directly to node 24 and loads it with no selection. Update later
        // activates that scene by itself, once 17 seconds have passed since this scene loaded.
        if (menu.activateEgg)
        {
            launching = true;
            loadingStartTime = Time.time;
            // 24 is the "level 4-Roof" entry of allNodeInfo.
            currentNodeIndex = 24;

            cameraAnimator.SetTrigger("Egg");
            GetComponent<MeshRenderer>().enabled = false;
            flyingEgg.SetActive(true);
            starIcons[0].SetActive(false);
            starIcons[1].SetActive(false);
            starIcons[2].SetActive(false);

            levelNameDisplayFactory.gameObject.SetActive(false);
            levelNameDisplayGacy.gameObject.SetActive(false);
            levelNameDisplayDockyards.gameObject.SetActive(false);
            levelNameDisplayBGE.gameObject.SetActive(false);
            worldNameDisplayFactory.gameObject.SetActive(false);
            worldNameDisplayGacy.gameObject.SetActive(false);
            worldNameDisplayDockyards.gameObject.SetActive(false);
            worldNameDisplayBGE.gameObject.SetActive(false);

            menu.currentLevelIndex = currentNodeIndex;

            // StartCoroutine runs LaunchLevel up to its first yield right away, so async is set
            // before the next Update reads it under launching.
            StartCoroutine(LaunchLevel());
            
        }

    }

    /// <summary>
    /// Starts loading the current node's scene with the same coroutine as a normal launch; it is
    /// not called anywhere in this class.
    /// </summary>
    private void InitialPanLevelStart()
    {
        StartCoroutine(LaunchLevel());
    }

    /// <summary>
    /// Each frame either handles the loading-screen gate (while launching) or reads movement and
    /// Jump input on the map; the two never run in the same frame.
    /// </summary>
    private void Update()
    {
        // Unity stalls async.progress at 0.9 while allowSceneActivation is false, so only the
        // .7-.9 band below acts; the lower bands are empty.
        if (launching)
        {
            if (async.progress == 0)
            {
            }
            else if (async.progress >= .2f && async.progress < .45f)
            {
            }
            else if (async.progress >= .45f && async.progress < .7f)
            {
            }
            else if (async.progress >= .7f && async.progress <= .9f)
            {
                //Extra delay if we launched the level early
                if (menu.activateEgg && Time.timeSinceLevelLoad < 17)
                {
                    // For an egg launch the scene stays inactive until 17 seconds after this scene
                    // loaded, even if loading is already done.
                    return;
                }

                //Check for Player Key Press
                if (!PressToContinueText.activeSelf)
                {
                    // An egg launch activates the scene without asking; a normal launch swaps the
                    // loading text for the press-to-continue prompt and waits.
                    if (menu.activateEgg )
                    {
                        async.allowSceneActivation = true;
                        return;
                    }
                    else
                    {
                        loadingText.SetActive(false);
                        PressToContinueText.SetActive(true);
                    }
                    
                }

                // Use, Jump or Liberate from either Rewired player 0 or 1 confirms and lets the
                // loaded scene activate.
                if (ReInput.players.GetPlayer(0).GetButtonDown("Use") || ReInput.players.GetPlayer(0).GetButtonDown("Jump") ||
                    ReInput.players.GetPlayer(1).GetButtonDown("Use") || ReInput.players.GetPlayer(1).GetButtonDown("Jump") ||
                    ReInput.players.GetPlayer(0).GetButtonDown("Liberate") || ReInput.players.GetPlayer(1).GetButtonDown("Liberate"))
                {
                    PressToContinueText.SetActive(false);
                    async.allowSceneActivation = true;
                    
                }
                
            }
        }
        else
        {

            // advance is rebuilt from zero each frame, so held directions add up only within one
            // frame: at level 1-2, right (+1) and up (-1) together give 0 and no move.
            advance = 0;
            LevelSelectTimer += 1 * Time.deltaTime;

            // One-time nudge: back on the map at node 23 with 23 beaten and 24 not, it adds node
            // 23's up value (1), so the token walks forward to the roof by itself.
            if (currentNodeIndex == 23 && menu.levelStates[23] > 0 && menu.levelStates[24] == 0 && menu.backedIntoOverworld && !finalLevelHintTriggered)
            {
                finalLevelHintTriggered = true;
                advance += currentNode.up;
            }

            // A stick deflection past 0.2 on either player counts; each direction adds the current
            // node's value for that direction, which can be +1, -1 or 0.
            if ((ReInput.players.GetPlayer(1).GetAxis("Horizontal") < -.2f) ||
                ReInput.players.GetPlayer(0).GetAxis("Horizontal") < -.2f)
            {
                advance += currentNode.left;
            }
            if ((ReInput.players.GetPlayer(1).GetAxis("Horizontal") > .2f) ||
                ReInput.players.GetPlayer(0).GetAxis("Horizontal") > .2f)
            {
                advance += currentNode.right;
            }
            if ((ReInput.players.GetPlayer(1).GetAxis("Vertical") > .2f) ||
                ReInput.players.GetPlayer(0).GetAxis("Vertical") > .2f)
            {
                advance += currentNode.up;
            }
            if ((ReInput.players.GetPlayer(1).GetAxis("Vertical") < -.2f) ||
                ReInput.players.GetPlayer(0).GetAxis("Vertical") < -.2f)
            {
                advance += currentNode.down;
            }
            // Keeps re-enabling all four level-name labels every frame after 1.7s, unless a camera
            // pan is running.
            if (LevelSelectTimer >= 1.7f && !panning)
            {
                levelNameDisplayFactory.gameObject.SetActive(true);
                levelNameDisplayGacy.gameObject.SetActive(true);
                levelNameDisplayDockyards.gameObject.SetActive(true);
                levelNameDisplayBGE.gameObject.SetActive(true);
            }

            // Moving is ignored while a walk tween is still running; walking is cleared only in
            // DoneWalking.
            if (advance > 0 && !walking)
            {
                starIcons[0].SetActive(false);
                starIcons[1].SetActive(false);
                starIcons[2].SetActive(false);

                if (currentNodeIndex < lastNodeOnMap)
                {
                    // Forward moves need the current node to be beaten (levelStates above 0), the
                    // unlockLevels flag, or node 24 beaten; otherwise the blocked sound plays,
                    // without restarting if it is already playing.
                    if (menu.levelStates[currentNodeIndex] > 0 || menu.unlockLevels || menu.levelStates[24] > 0)
                    {
                        // Linear path through the node's waypoints over pathToNextSeconds;
                        // OnComplete calls DoneWalking, which clears walking and refreshes stars
                        // and names for the new node.
                        transform.DOPath(currentNode.pathToNext, currentNode.pathToNextSeconds, PathType.Linear, PathMode.Full3D, 10, null).OnComplete(DoneWalking);
                        walkingAnimation.Play();
                        footstepSounds.Play();

                        // The check uses the index before it is incremented: moves from nodes
                        // below 20 face normal scale, and later ones are mirrored on X.
                        if (currentNodeIndex < 20)
                        {
                            transform.localScale = new Vector3(1, 1, 1);
                        }
                        else
                        {
                            transform.localScale = new Vector3(-1, 1, 1);
                        }


                        walking = true;
                        // The index and currentNode change as the tween starts, so a launch or the
                        // direction lookup during the walk already uses the destination node.
                        currentNodeIndex++;
                        setCameraAnimationWorld(currentNodeIndex);

                        currentNode = allNodeInfo[currentNodeIndex];

                        unionShopDialog.SetActive(false);
                    }
                    else
                    {
                        if (!pathBlockedSounds.isPlaying)
                        {
                            pathBlockedSounds.Play();
                        }
                        
                    }
                }
 
            }//End advance nodes up or right

            else if (advance < 0 && !walking)
            {
                starIcons[0].SetActive(false);
                starIcons[1].SetActive(false);
                starIcons[2].SetActive(false);

                // Backward moves have no unlock check, only the lower limit firstNodeOnMap.
                if (currentNodeIndex > firstNodeOnMap)
                {
                    transform.DOPath(currentNode.pathToPrevious, currentNode.pathToPreviousSeconds, PathType.Linear, PathMode.Full3D, 10, null).OnComplete(DoneWalking);
                    walkingAnimation.Play();
                    footstepSounds.Play();

                    // Mirror of the forward facing rule on the index before decrementing: below 21
                    // the token is flipped, otherwise normal scale.
                    if (currentNodeIndex < 21)
                    {
                        transform.localScale = new Vector3(-1, 1, 1);
                    }
                    else
                    {
                        transform.localScale = new Vector3(1, 1, 1);
                    }


                    walking = true;
                    currentNodeIndex--;
                    setCameraAnimationWorld(currentNodeIndex);

                    currentNode = allNodeInfo[currentNodeIndex];

                    unionShopDialog.SetActive(false);
                }

            }//End advance nodes down or left

            else if (ReInput.players.GetPlayer(0).GetButtonDown("Jump") || ReInput.players.GetPlayer(1).GetButtonDown("Jump"))
            {
                // Jump works only when standing still, after the 1.7s delay and outside a pan; it
                // also forces the level names visible.
                if (!walking && LevelSelectTimer >= 1.7f && !panning)
                {
                    levelNameDisplayFactory.gameObject.SetActive(true);
                    levelNameDisplayGacy.gameObject.SetActive(true);
                    levelNameDisplayDockyards.gameObject.SetActive(true);
                    levelNameDisplayBGE.gameObject.SetActive(true);

                    // The first Jump at a shop node only opens the shop panel, and nothing loads.
                    if (scenePointers[currentNodeIndex - firstNodeOnMap] == "shopDialog" && !unionShopDialog.activeSelf)
                    {
                        unionShopDialog.SetActive(true);
                        Debug.Log(scenePointers[currentNodeIndex - firstNodeOnMap]);
                    }
                    else
                    {
                        // With the panel already open, the branch below leaves it open at a shop
                        // node; at any other node it starts the launch, if one is not already
                        // running.
                        if (!launching && !panning)
                        {
                            if (scenePointers[currentNodeIndex - firstNodeOnMap] == "shopDialog")
                            {
                                unionShopDialog.SetActive(true);
                            }
                            else
                            {
                                launching = true;
                                menu.currentLevelIndex = currentNodeIndex;
                                loadingStartTime = Time.time;
                                startGameSound.Play();

                                if (showNewsPapers)
                                {
                                    map.SetActive(false);
                                    character.GetComponent<MeshRenderer>().enabled = false;

                                    // Node 24 gets NewsRelease(true); every other launched node
                                    // gets NewsRelease(false).
                                    if (currentNodeIndex == 24)
                                    {
                                        newsie.NewsRelease(true);
                                    }
                                    else
                                    {
                                        newsie.NewsRelease(false);
                                    }
                                }

                                starIcons[0].SetActive(false);
                                starIcons[1].SetActive(false);
                                starIcons[2].SetActive(false);

                                levelNameDisplayFactory.gameObject.SetActive(false);
                                levelNameDisplayGacy.gameObject.SetActive(false);
                                levelNameDisplayDockyards.gameObject.SetActive(false);
                                levelNameDisplayBGE.gameObject.SetActive(false);

                                worldNameDisplayFactory.gameObject.SetActive(false);
                                worldNameDisplayGacy.gameObject.SetActive(false);
                                worldNameDisplayDockyards.gameObject.SetActive(false);
                                worldNameDisplayBGE.gameObject.SetActive(false);

                                menu.currentLevelIndex = currentNodeIndex;
                                StartCoroutine(LaunchLevel());
                            }
                        }
                    }                    
                }
                
            }//End advance level start

        }//End Not Launching Level

    }//End update

    /// <summary>
    /// Loads the current node's scene in the background with activation held back. Update shows the
    /// prompt and releases it on input or after the egg delay, so this loop only waits for the load
    /// to finish.
    /// </summary>
    private IEnumerator LaunchLevel()
    {
        menu.disableBackButtons = true;

        // currentNodeIndex - firstNodeOnMap must fall inside scenePointers; for example, with
        // firstNodeOnMap 4, node 6 reads scenePointers[2].
        async = SceneManager.LoadSceneAsync(scenePointers[currentNodeIndex - firstNodeOnMap]);
        async.allowSceneActivation = false;

        // While activation is held back, progress stays at 0.9, which still passes the <= .9 test,
        // so the loop keeps yielding until Update allows activation and isDone becomes true.
        while (!async.isDone && async.progress <= .9f)
        {
            yield return null;
        }
        // Leaves activation allowed after the load finishes; by then Update has already set it.
        async.allowSceneActivation = true;
    }

    /// <summary>
    /// Undoes the disableBackButtons set in LaunchLevel, so the next scene's menu back buttons work
    /// again.
    /// </summary>
    private void OnDestroy()
    {
        
        menu.disableBackButtons = false;
    }

    /// <summary>
    /// Runs after the 9-second initial pan: ends the pan, launches the current node and replaces
    /// the map with the newspaper.
    /// </summary>
    private void PullUpInitialNewspaper()
    {
        launching = true;
        panning = false;

        loadingStartTime = Time.time;
        StartCoroutine(LaunchLevel());

        map.SetActive(false);
        character.GetComponent<MeshRenderer>().enabled = false;
        newsie.NewsRelease(false);
    }

    /// <summary>
    /// Maps a node index to the camera's World parameter and shows only that world's level-name
    /// label: nodes below 9 give 1, 9-13 give 2, 14-18 give 3, and 19 and up give 4.
    /// </summary>
    private void setCameraAnimationWorld(int node)
    {
        // During the initial pan the camera is held on world 4 and the labels are left as they
        // are.
        if(menu.initialPan)
        {
            cameraAnimator.SetInteger("World", 4);
            return;
        }

        if (node < 9)
        {
            cameraAnimator.SetInteger("World", 1);
            levelNameDisplayFactory.gameObject.SetActive(true);
            levelNameDisplayGacy.gameObject.SetActive(false);
            levelNameDisplayDockyards.gameObject.SetActive(false);
            levelNameDisplayBGE.gameObject.SetActive(false);
        }
        else if (node < 14)
        {
            cameraAnimator.SetInteger("World", 2);
            levelNameDisplayFactory.gameObject.SetActive(false);
            levelNameDisplayGacy.gameObject.SetActive(true);
            levelNameDisplayDockyards.gameObject.SetActive(false);
            levelNameDisplayBGE.gameObject.SetActive(false);
        }
        else if (node < 19)
        {
            cameraAnimator.SetInteger("World", 3);
            levelNameDisplayFactory.gameObject.SetActive(false);
            levelNameDisplayGacy.gameObject.SetActive(false);
            levelNameDisplayDockyards.gameObject.SetActive(true);
            levelNameDisplayBGE.gameObject.SetActive(false);
        }
        else
        {
            cameraAnimator.SetInteger("World", 4);
            levelNameDisplayFactory.gameObject.SetActive(false);
            levelNameDisplayGacy.gameObject.SetActive(false);
            levelNameDisplayDockyards.gameObject.SetActive(false);
            levelNameDisplayBGE.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Tween completion handler, also called from Start. It ends the walk state and shows at most
    /// one of the three star icons for currentNodeIndex, then writes the node's localized name to
    /// all four labels.
    /// </summary>
    private void DoneWalking()
    {
        starIcons[0].SetActive(false);
        starIcons[1].SetActive(false);
        starIcons[2].SetActive(false);


        walking = false;
        footstepSounds.Stop();
        walkingAnimation.Stop();
        // Copies the token's mirrored X scale to the star group so it flips with the character's
        // facing.
        stars.transform.localScale = transform.localScale;

        // Tiers by gear count against the stored 3-gear requirement R: at least R shows icon 2, at
        // least max(R-4, 2) shows icon 1, and above 0 shows icon 0. For R = 10, 10+ shows icon 2,
        // 6-9 icon 1, and 1-5 icon 0; for R = 5, 2-4 shows icon 1.
        if (menu.levelStates[currentNodeIndex] >= menu.requirementsFor3GearsStored[currentNodeIndex])
        {
            starIcons[2].SetActive(true);
        }
        else if (menu.levelStates[currentNodeIndex] >= Mathf.Max(menu.requirementsFor3GearsStored[currentNodeIndex] - 4, 2))
        {
            starIcons[1].SetActive(true);
        }
        else if (menu.levelStates[currentNodeIndex] > 0)
        {
            starIcons[0].SetActive(true);
        }

        // Index 1 and any unlisted index keep the English name; the others replace words inside
        // the name, so "level 4-Roof" becomes "Niveau 4-Toit" for index 2. Index 2 leaves "Boss"
        // as it is, and index 3 replaces only "Roof".
        switch (LanguageEvents.current.languageIndex)
        {
            case 1:
                UpdateLevelNames(currentNode.levelName);   
                break;
            case 2:
                UpdateLevelNames(currentNode.levelName.Replace("Roof", "Toit").Replace("level", "Niveau"));  
                break;
            case 3:
                UpdateLevelNames(currentNode.levelName.Replace("Roof", "Dach"));  
                break;
            case 4:
                UpdateLevelNames(currentNode.levelName.Replace("Boss", "ボス").Replace("Roof", "屋上").Replace("level", "レベル"));  
                break;
            case 5:
                UpdateLevelNames(currentNode.levelName.Replace("Boss", "Chefe").Replace("Roof", "Telhado").Replace("level", "Nivel"));  
                break;
            case 6:
                UpdateLevelNames(currentNode.levelName.Replace("Boss", "Босс").Replace("Roof", "крыша").Replace("level", "Уровень"));  
                break;
            case 7:
                UpdateLevelNames(currentNode.levelName.Replace("Boss", "Jefe").Replace("Roof", "Techo").Replace("level", "Nivel"));  
                break;
            default:
                Debug.Log("Had to use English Default on language switch statement");
                UpdateLevelNames(currentNode.levelName);  
                break;
        }


    }//End Done Walking

    /// <summary>
    /// All four world labels get the same text; setCameraAnimationWorld decides which of them is
    /// visible.
    /// </summary>
    private void UpdateLevelNames(string displayName)
    {
        levelNameDisplayFactory.text = displayName;
        levelNameDisplayGacy.text = displayName;
        levelNameDisplayDockyards.text = displayName;
        levelNameDisplayBGE.text = displayName;
    }
}//End Class

/// <summary>
/// One map stop: its name, how each stick direction moves along the chain, its position, and the
/// waypoint paths and durations to the next and previous stops.
/// </summary>
public class Node
{
    public string levelName;
    /// <summary>
    /// Each direction value is +1 (forward), -1 (backward) or 0 (no effect); Update adds them into
    /// advance.
    /// </summary>
    public int left;
    public int right;
    public int up;
    public int down;

    /// <summary>
    /// Read only in Start to place the token on the starting node; during walks the last waypoint
    /// of the path sets the position.
    /// </summary>
    public Vector3 location;
    /// <summary>
    /// Waypoints traced by DOPath when leaving this node forward, and the last one is the next
    /// node's location; pathToPrevious works the same way in reverse.
    /// </summary>
    public Vector3[] pathToNext;
    public float pathToNextSeconds;
    public Vector3[] pathToPrevious;
    public float pathToPreviousSeconds;

    /// <summary>
    /// Name-only entries keep all direction values at 0 and both paths null, so input at such a
    /// node produces no advance.
    /// </summary>
    public Node(string levelName)
    {
        this.levelName = levelName;
    }

    public Node(string levelName, int left, int right, int up, int down, Vector3 location, Vector3[] pathToNext, float pathToNextSeconds, Vector3[] pathToPrevious, float pathToPreviousSeconds)
    {
        this.levelName = levelName;
        this.left = left;
        this.right = right;
        this.up = up;
        this.down = down;
        this.location = location;
        this.pathToNext = pathToNext;
        this.pathToNextSeconds = pathToNextSeconds;
        this.pathToPrevious = pathToPrevious;
        this.pathToPreviousSeconds = pathToPreviousSeconds;
    }
}
