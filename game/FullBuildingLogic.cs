/*
 * Advances a building one floor at a time. NextFloorSetFirst shows the floor cleaners and hides
 * LiberatorGameOffice if it is active; two seconds later NextFloorSetLast either activates the
 * next floorSet entry or, once every floor is used, asks ArmoryInstance to end the level.
 */
using UnityEngine;

public class FullBuildingLogic : MonoBehaviour
{
   public JumpToTop floorJumper;

   public GameObject totalFloorCleaners;
   public GameObject[] floorSet;
   public int currentFloor;
   public Animator bank2anim;
   public Animator bank1anim;
   public Animator bank3anim;

    public void NextFloorSetFirst()
    {
        totalFloorCleaners.SetActive(true);
        if(GameObject.Find("LiberatorGameOffice"))
        {
          GameObject.Find("LiberatorGameOffice").SetActive(false);
        }
        Invoke("NextFloorSetLast", 2);
    }

    void NextFloorSetLast()
    {
        // With three floors, calls one to three activate floors 0 to 2, the third also sets
        // finalRide, and a fourth call ends the level if a Player-tagged object exists.
        if (floorSet.Length == currentFloor)
        {
            if(GameObject.FindGameObjectWithTag("Player"))
            {
                GameObject.Find("ArmoryInstance").SendMessage("publicLevelEnder");
            }

        }
        else
        {
          totalFloorCleaners.SetActive(false);


            floorSet[currentFloor].SetActive(true);
            currentFloor++;
            if (floorSet.Length == currentFloor)
            {
                bank2anim.SetBool("finalRide", true);
                bank1anim.SetBool("finalRide", true);
                bank3anim.SetBool("finalRide", true);
            }

        }
    }

}
