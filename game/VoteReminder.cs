/*
 * On enable, shows a background with a "tomorrow" or "today" notice on two fixed calendar days for
 * two language indices; otherwise it hides all three objects.
 */
using UnityEngine;

public class VoteReminder : MonoBehaviour
{
    public GameObject background;
    public GameObject today;
    public GameObject tomorrow;

    private void OnEnable()
    {
        if(LanguageEvents.current.languageIndex == 1 || LanguageEvents.current.languageIndex == 7) //english or spanish
        {
            if(System.DateTime.Today.Year == 2020 && System.DateTime.Today.Month == 11 && System.DateTime.Today.Day == 2)
            {
                background.SetActive(true);
                tomorrow.SetActive(true);
                return;
            }
            else if (System.DateTime.Today.Year == 2020 && System.DateTime.Today.Month == 11 && System.DateTime.Today.Day == 3)
            {
                background.SetActive(true);
                today.SetActive(true);
                return;
            }
        }

        // Reached for every other day or language, so no notice stays visible from an earlier
        // enable.
        background.SetActive(false);
        tomorrow.SetActive(false);
        today.SetActive(false);
    }
   
}
