/*
 * Runs one of three elevator banks: once the player and all followers stand near it, GoUp closes
 * the doors, starts the ride animations and sound, and schedules timed callbacks with Invoke.
 * Floor 3 of FullBuildingLogic gets longer timings and the mech instead of the threat. OpenDoors
 * then opens this bank's doors and sends Reset to the other two banks, setting their readyToGo;
 * this bank's flag stays false until another bank's ride resets it.
 */
using UnityEngine;

public class BankController : MonoBehaviour
{
    public Animator surroundingShaft;
    public GameObject parallax;
    public Animator elevatorGear;
    public Animator leftDoor;
    public Animator rightDoor;
    public bool readyToGo;
    public bool holdOffThreat;
    public int bankNumber;
    public GameObject threat;
    public GameObject mech;
    public GameObject cleaners;
    public AudioSource backgroundAS;
    public AudioSource otherAS; //For dings and such
    public AudioClip[] clips;
    public bool triggerConversation;

    void Start()
    {
        leftDoor.SetBool("Open", true);
    }

    void Reset()
    {
        surroundingShaft.SetTrigger("reset");
        readyToGo = true;
    }

    void PlayLastDing()
    {
        otherAS.PlayOneShot(clips[3]);
    }

    void PlayShortFloorDing()
    {
        otherAS.PlayOneShot(clips[2]);
    }

    void GoUp()
    {
        readyToGo = false;
        // The flag is cleared before the dialog runs, so the conversation plays on one ride only.
        if(triggerConversation)
        {
            triggerConversation = false;
            GameObject.Find("TalkingHeadCanvasHolder").GetComponent<TalkingHeadSystemLogic>().RunDialogEvent("dieHard");
        }
        elevatorGear.SetTrigger("goUp");
        surroundingShaft.SetTrigger("goUp");
        parallax.SendMessage("GoUp");
        rightDoor.SetBool("Open", false);
        leftDoor.SetBool("Open", false);
        otherAS.PlayOneShot(clips[1]); //This is the little ding right at the start
        backgroundAS.Play();
        Invoke("PlayLastDing", 32.5f);

        if (GameObject.Find("FullBuildingController").GetComponent<FullBuildingLogic>().currentFloor == 3)
        {
            Invoke("OpenDoors", 35f);
        }
        else
        {
            Invoke("OpenDoors", 34f);
        }

        cleaners.SetActive(true); //Darn cleaners
        if (GameObject.Find("FullBuildingController").GetComponent<FullBuildingLogic>().currentFloor == 3)
        {
            mech.SetActive(true);
            Invoke("ResetFloor", 31f);
        }
        else
        {
            Invoke("ResetFloor", 6f);
            // holdOffThreat skips the threat for a single ride and is then cleared.
            if (!holdOffThreat)
            {
                threat.SetActive(true);
            }
            else
            {
                holdOffThreat = false;
            }
        }
    }

    void ResetFloor()
    {
        GameObject.Find("FullBuildingController").SendMessage("NextFloorSetFirst");
        otherAS.panStereo = 0; //Return the other AS to the middle 
    }

    void OpenDoors()
    {
        cleaners.SetActive(false);
        // Bank 1 opens only its right door, bank 3 only its left, and bank 2 both; the ding is
        // panned fully right for bank 1 and fully left for bank 3, while bank 2 keeps its current
        // pan.
        if (bankNumber == 1 || bankNumber == 2)
        {
            rightDoor.SetBool("Open", true);
        }
        if (bankNumber == 2 || bankNumber == 3)
        {
            leftDoor.SetBool("Open", true);
        }
        backgroundAS.Stop();
        if (bankNumber == 3)
        {
            otherAS.panStereo = -1f;
        }
        else if (bankNumber == 1)
        {
            otherAS.panStereo = 1f;
        }

        otherAS.PlayOneShot(clips[0]);

        // Reset is sent by name to the objects named Bank1 to Bank3, skipping this bank.
        for (int i = 1; i < 4; i++)
        {
            if (i != bankNumber)
            {
                GameObject.Find("Bank" + i).SendMessage("Reset");
            }
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if(!readyToGo)
        {
            return;
        }
    string[] tags = new string[] {"follower", "follower1", "follower2", "Player"};
        foreach (string tag in tags)
        {
            GameObject[] FoundRelatives = GameObject.FindGameObjectsWithTag(tag);
            foreach(GameObject relative in FoundRelatives)
            {
                // Every object with one of these tags must lie between 7.2 units left and 2 units
                // right of the bank; with the bank at x = 10, anything outside 2.8 to 12 cancels
                // the ride.
                if(relative.transform.position.x < transform.position.x - 7.2 || relative.transform.position.x > transform.position.x + 2f)
                {
                    return;
                }
            }
        }
        GoUp();
        return;
    }
}
