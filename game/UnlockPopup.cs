/*
 * Shows the icon for MenuLogic's current level, so icons needs an entry for every level index.
 */
using UnityEngine;

public class UnlockPopup : MonoBehaviour
{
    public Sprite[] icons;

    private void OnEnable()
    {
        GetComponent<SpriteRenderer>().sprite = icons[GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>().currentLevelIndex];
    }
}
