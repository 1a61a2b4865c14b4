/*
 * Runs on enable. It deactivates itself when MenuLogic.activateEgg is set, then activates up to
 * four optional followers. Each follower is tied to a level index whose stored state must meet
 * that level's requirementsFor3Gears entry, with its unlockable enabled.
 */
using UnityEngine;

public class DynamicStartingFollowers : MonoBehaviour
{
    private MenuLogic menu;
    public GameObject[] Optional3Players;

    private void OnEnable()
    {
        menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();

        // Execution continues after SetActive(false), so the follower checks below still run in
        // that case.
        if (menu.activateEgg)
        {
            gameObject.SetActive(false);
        }

        //Turn on Optional Followers
        SetOptionalFollowerActive(8, 0);
        SetOptionalFollowerActive(13, 1);
        SetOptionalFollowerActive(18, 2);
        SetOptionalFollowerActive(23, 3);
    }

    /// <summary>
    /// For example, unlockIndex 8 shows follower 0 only when levelStates[8] &gt;=
    /// requirementsFor3Gears[8] and unlockablesEnabled[8] is true.
    /// </summary>
    private void SetOptionalFollowerActive(int unlockIndex, int followerIndex)
    {
        if (menu.levelStates[unlockIndex] >= menu.requirementsFor3Gears[unlockIndex] && menu.unlockablesEnabled[unlockIndex])
        {
            Optional3Players[followerIndex].SetActive(true);
        }
    }
}
