/*
 * Runs the end-of-level results screen. BeginVictory counts survivors and corpses, shows one
 * follower icon per counted character, reports the result to MenuLogic and records whether it
 * produced a new unlock. ShowResults first reveals an optional motion comic; a further call plays
 * the tally, which marks the dead, awards one to three gears and then either shows the unlock
 * popup or allows leaving. Update waits for a button press or a countdown before asking
 * CrowdManager to fade out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Rewired;

public class VictoryScreenLogic : MonoBehaviour
{
    public Animator[] uiFollowers;
    public Animator gears;

    int survivers;
    int theDead;

    MenuLogic menu;
    public GameObject newUnlockPopup;

    public GameObject motionComic;

    bool readyForOverworld;

    [SerializeField]
    private bool newUnlock;

    public GameObject fadeOut;

    bool resultsShown;

    public GameObject threeStarArrow;

    bool alreadyLoadingNext;

    float skipCountdown = 14;


    // Start is called before the first frame update
    void Start()
    {
      
    }

    public void BeginVictory()
    {
        menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();

        // Survivors are the objects tagged Player, follower1 or follower2; the dead are those
        // tagged corpse.
        survivers = GameObject.FindGameObjectsWithTag("Player").Length + GameObject.FindGameObjectsWithTag("follower1").Length + GameObject.FindGameObjectsWithTag("follower2").Length;

        theDead = GameObject.FindGameObjectsWithTag("corpse").Length;


        for (int i = 0; i < uiFollowers.Length; i++) //disable unecesary icons because there arent' enough followrs
        {
            if(i < survivers + theDead)
            {
                uiFollowers[i].gameObject.SetActive(true);
            }
            else
            {
                uiFollowers[i].gameObject.SetActive(false);
            }
        }



        //store the new number of survivers if this is the best the player has ever done
        menu.GameOver(true);

        // ShowTally uses this to choose between showing the unlock popup and going straight to the
        // leave prompt.
        newUnlock = menu.ReceiveSurvivors(survivers);

        GameObject.Find("CrowdManager").BroadcastMessage("GoUnbreakableFromCS");
    }

    public void ShowResults()
    {

        // The first call only activates the comic and returns; a later call, once the comic is
        // active or absent, shows the results.
        if(motionComic != null && motionComic.activeSelf == false)
        {
            motionComic.SetActive(true);
            return;
        }

        if (!resultsShown)
        {
            resultsShown = true;
            GetComponent<Animator>().SetTrigger("Liberated");

            BroadcastMessage("Appear"); //play the Game Over
            StartCoroutine(ShowTally());
        }
    }

    IEnumerator ShowTally()
    {

        if(newUnlock || menu.levelStates[menu.currentLevelIndex] < menu.requirementsFor3GearsStored[menu.currentLevelIndex]) //if this is the user's first time on this level that should also shows the three-star arrow while the survivors count to the real value
        {
            threeStarArrow.SetActive(true);
            // Shifts the arrow right by 0.058128 units per required survivor beyond the first, so
            // a requirement of 10 moves it about 0.52 units.
            threeStarArrow.transform.position = new Vector3(threeStarArrow.transform.position.x + (menu.requirementsFor3GearsStored[menu.currentLevelIndex] - 1) * 0.4152f * 0.14f, threeStarArrow.transform.position.y, threeStarArrow.transform.position.z);
        }

  

        // Uses the same tiers as the gear count below. With a requirement of 10, 10 or more
        // survivors is tier 2, 6 to 9 is tier 1 and fewer is tier 0. The Max keeps the middle
        // tier's floor at 2 survivors when requirements are low.
        if(survivers >= menu.requirementsFor3GearsStored[menu.currentLevelIndex])
        {
            gears.gameObject.BroadcastMessage("PlayCheerSFX", 2);
        }
        else if(survivers >= Mathf.Max(menu.requirementsFor3GearsStored[menu.currentLevelIndex] - 4, 2))
        {
            gears.gameObject.BroadcastMessage("PlayCheerSFX", 1);
        }
        else
        {
            gears.gameObject.BroadcastMessage("PlayCheerSFX", 0);
        }


        yield return new WaitForSeconds(0.77f); //wait for the Game Over to show



        //count out the dead
        for (int i = survivers + theDead - 1; i >= survivers; i--)
        {
            // Dead icons sit after the survivors in uiFollowers, so this marks them from the last
            // shown icon backward, 0.2 s apart. uiFollowers needs at least survivors + theDead
            // entries.
            yield return new WaitForSeconds(0.2f);
            uiFollowers[i].SetTrigger("Died");
        }


        yield return new WaitForSeconds(1.5f); //wait for gears to start
       

        if (survivers >= menu.requirementsFor3GearsStored[menu.currentLevelIndex])
        {
            gears.SetInteger("NumOfGears", 3);
        }
        else if(survivers >= Mathf.Max(menu.requirementsFor3GearsStored[menu.currentLevelIndex] - 4,2))
        {
            gears.SetInteger("NumOfGears", 2);
        }
        else
        {
            gears.SetInteger("NumOfGears", 1);
        }

        if (newUnlock)
        {
            threeStarArrow.SetActive(false);
            yield return new WaitForSeconds(1.2f);
            newUnlockPopup.SetActive(true);
        }
        else
        {
            // Without a new unlock, the leave prompt starts now; otherwise Update waits for the
            // popup to be dismissed.
            readyForOverworld = true;
        }

    }

    IEnumerator LoadOverworld()
    {
        yield return SceneManager.LoadSceneAsync(3);
    }

    void Update()
    {
        Player player1 = ReInput.players.GetPlayer(0); //keyboard
        Player player2 = ReInput.players.GetPlayer(1); //primary joystick

        //stop vibration
        player1.SetVibration(0, 0);
        player2.SetVibration(0, 0);

        if (readyForOverworld)
        {
            // Drains at twice the game-time rate, so from a full 14 the screen moves on by itself
            // after about 7 seconds.
            skipCountdown-= Time.deltaTime * 2f;
            if (skipCountdown < 0 || player1.GetButtonDown("Use") || player1.GetButtonDown("Jump") || player2.GetButtonDown("Use") || player2.GetButtonDown("Jump") || player1.GetButtonDown("Liberate") || player2.GetButtonDown("Liberate"))
            {
                readyForOverworld = false;
                
                // Ensures the fade broadcast is sent only once.
                if(!alreadyLoadingNext)
                {
                    alreadyLoadingNext = true;
                    GameObject.Find("CrowdManager").BroadcastMessage("StartFadeOut", 3); //go to the overworld
                }
            }
        }
        else if(newUnlockPopup.activeSelf)
        {
            // The popup phase drains the same countdown. After 4 s with the popup it stands at 10,
            // leaving 5 s before the automatic leave. A press here only sets readyForOverworld;
            // leaving then needs the countdown or a second press, since GetButtonDown is true for
            // a single frame.
            skipCountdown -= Time.deltaTime * 1f;
            if (skipCountdown < 0 || player1.GetButtonDown("Use") || player1.GetButtonDown("Jump") || player2.GetButtonDown("Use") || player2.GetButtonDown("Jump") || player1.GetButtonDown("Liberate") || player2.GetButtonDown("Liberate"))
            {
                readyForOverworld = true;
            }
        }

    }


}
