/*
 * Drives one entry in a scrolling list of unlockable items, indexed into MenuLogic's arrays. On
 * enable, the entry stays hidden behind question marks until the level's state reaches its
 * requirement; after that it shows as enabled or disabled according to MenuLogic's stored flag. A
 * click toggles that flag, and ScrollClamp keeps the list scrolled near this entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockItemButtonController : MonoBehaviour
{
    [SerializeField]
    private int index;

    [SerializeField]
    private Color disabledColor;

    [SerializeField]
    private Color enabledColor;

    [SerializeField]
    private Image icon;

    [SerializeField]
    private Image description;

    [SerializeField]
    private Text textDescription;

    [SerializeField]
    private Image questionMarks;

    private MenuLogic menu;

    private ScrollRect scrollRect;

    private int numberOfElements = 15;

    private void OnEnable()
    {
        menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();

        // The hidden branch leaves unlockablesEnabled unchanged, while Enable and Disable write
        // their choice back to MenuLogic.
        if (menu.levelStates[index] >= menu.requirementsFor3Gears[index])
        {

            if (menu.unlockablesEnabled[index])
            {
                Enable();
            }
            else
            {
                Disable();
            }

        }
        else
        {
            Hidden();
        }

        scrollRect = GameObject.Find("Scroll View").GetComponent<ScrollRect>();

    }


    public void ScrollClamp()
    {
        // Bounds the scroll position to a band around this entry. With 15 elements and index 10,
        // it clamps to 0.667–0.867; for index 2 the band is 1.2–1.4, which the outer clamp reduces
        // to 1. Relies on scrollRect having been set in OnEnable.
        scrollRect.verticalNormalizedPosition = Mathf.Clamp(Mathf.Clamp(scrollRect.verticalNormalizedPosition, 1 - (((float)1 / numberOfElements) * (index - 5)), 1 - (((float)1 / numberOfElements) * (index - 8))), 0, 1);

    }


    private void Disable()
    {
        icon.enabled = true;
        icon.color = disabledColor;
 
        textDescription.enabled = true;
        textDescription.color = disabledColor;

        menu.unlockablesEnabled[index] = false;

        questionMarks.enabled = false;
    }

    private void Enable()
    {
        icon.enabled = true;
        icon.color = Color.white;

        textDescription.enabled = true;
        textDescription.color = enabledColor;

        menu.unlockablesEnabled[index] = true;

        questionMarks.enabled = false;

    }

    private void Hidden()
    {
        icon.enabled = false;
        description.enabled = false;
        textDescription.enabled = false;

        questionMarks.enabled = true;
    }

    /// <summary>
    /// Entries still hidden ignore clicks, because the toggle only runs once the requirement is
    /// met.
    /// </summary>
    public void UnlockItemButtonHit()
    {
        if (menu.levelStates[index] >= menu.requirementsFor3Gears[index])
        {
            if (menu.unlockablesEnabled[index])
            {
                Disable();
            }
            else
            {
                Enable();
            }

        }
    }



}
