using UnityEngine;

public class CompletionSwitcher : MonoBehaviour
{
    public GameObject normalUlockText;
    public GameObject fancyUlockText;
    private MenuLogic menu;
    public bool doNotChangeheader;
    private void OnEnable()
    {
        menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();

        // doNotChangeheader forces the normal header only when languageIndex is not 1.
        if(doNotChangeheader && LanguageEvents.current.languageIndex != 1)
        {
            normalUlockText.SetActive(true);
            fancyUlockText.SetActive(false);
            return;
        }

        // Testing if the checked levels meet their 3 gear requirement, if they do, activate fancy, otherwise, use normal
        for(int i = 4; i < menu.levelStates.Length - 1; ++i)
        {
            if (menu.levelStates[i] < menu.requirementsFor3GearsStored[i])
            {
                normalUlockText.SetActive(true);
                fancyUlockText.SetActive(false);
                return;
            }
        }

        // If we haven't returend yet, every checked level met its requirement, use fancy line
        normalUlockText.SetActive(false);
        fancyUlockText.SetActive(true);
    }
}
