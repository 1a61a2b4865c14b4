/*
 * Each time this object is enabled, shows the endless-mode menu entry only if
 * MenuLogic.levelStates[24] is non-zero.
 */
using UnityEngine;

public class DisplayEndlessMenu : MonoBehaviour
{
    public GameObject endlessMenuItem;
    private void OnEnable()
    {
        if (GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>().levelStates[24] == 0)
        {
            endlessMenuItem.SetActive(false);
        }
        else
        {
            endlessMenuItem.SetActive(true);
        }
    }
}
