/*
 * Picks which newspaper sprite this object's SpriteRenderer shows. The sprite array is chosen by
 * LanguageEvents.current.languageIndex, and the entry by MenuLogic's current level index or, in
 * endless mode, by a cycle counter stored on MenuLogic. Start subscribes LanguageChange to the
 * language event and sets the first sprite, ShowUp refreshes the sprite when NewspaperMan releases
 * the paper, and OnDestroy removes the subscription. The same language ladder is repeated in
 * LanguageChange, ShowUp and Start, so a new language must be added in every copy. Level index 24
 * skips the language choice and uses the default array's entry 24.
 */
using UnityEngine;

public class NewsPaperController : MonoBehaviour
{
    /// <summary>
    /// Found by scene object name in Start and again in ShowUp; it holds currentLevelIndex and
    /// endlessNewspaperCycle, which this component reads and, in endless mode, also writes.
    /// </summary>
    private MenuLogic menu;
    /// <summary>
    /// Default sprites, used for language index 1 and as the fallback for unknown indices; in level
    /// mode it needs an entry at every level index used, so at least 25 entries to reach index 24.
    /// </summary>
    public Sprite[] newsPapers;
    /// <summary>
    /// Each per-language array is read at the same indices as newsPapers when its language index (2
    /// through 7 in the ladders below) is active, or the lookup throws IndexOutOfRangeException.
    /// </summary>
    public Sprite[] newsPapersFRA;
    public Sprite[] newsPapersGER;
    public Sprite[] newsPapersJPN;
    public Sprite[] newsPapersPRT;
    public Sprite[] newsPapersRUS;
    public Sprite[] newsPapersSPA;

    /// <summary>
    /// When true, Start and LanguageChange pick sprites by the endless cycle counter instead of the
    /// level index; ShowUp ignores this flag and always uses the level index.
    /// </summary>
    public bool endless = false;
    /// <summary>
    /// Handler for newLanguageSelected; the languageCode argument is never read, and the index
    /// comes from LanguageEvents.current instead.
    /// </summary>
    void LanguageChange(int languageCode)
    {
        // In endless mode a language change also steps the shared cycle, so switching language
        // moves on to the next cycle entry as well.
        if (endless)
        {
            // Steps the counter 0→1→2→0: values 0 and 1 are incremented, and 2 or any other value
            // resets to 0. The index therefore stays within 0..2, so endless arrays need at least
            // three entries. Example: a stored 1 becomes 2 and, with language index 1, selects
            // newsPapers[2].
            if(menu.endlessNewspaperCycle == 0 || menu.endlessNewspaperCycle == 1)
            {
                menu.endlessNewspaperCycle ++;
            }
            else
            {
                menu.endlessNewspaperCycle = 0;
            }
            if (LanguageEvents.current.languageIndex == 1)
            {
                
                GetComponent<SpriteRenderer>().sprite = newsPapers[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 2)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersFRA[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 3)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersGER[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 4)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersJPN[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 5)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersPRT[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 6)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersRUS[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 7)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersSPA[menu.endlessNewspaperCycle];
            }
            else
            {
                // Any index outside 1..7, such as 0, is logged and falls back to the default
                // array.
                Debug.Log("Language code of " + LanguageEvents.current.languageIndex + " not found. Defaulting to English.");
                GetComponent<SpriteRenderer>().sprite = newsPapers[menu.endlessNewspaperCycle];
            }
        }
        else
        {
            // Level 24 is tested before language, so it shows newsPapers[24] in every language and
            // sets FlyInNewsPaper.countDown to 0.1; that component must be on the same GameObject,
            // or GetComponent returns null and the assignment throws.
            if (menu.currentLevelIndex == 24)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapers[24];
                GetComponent<FlyInNewsPaper>().countDown = 0.1f;
            }
            else if (LanguageEvents.current.languageIndex == 1)
            {
                
                GetComponent<SpriteRenderer>().sprite = newsPapers[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 2)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersFRA[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 3)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersGER[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 4)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersJPN[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 5)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersPRT[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 6)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersRUS[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 7)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersSPA[menu.currentLevelIndex];
            }
            else
            {
                Debug.Log("Language code of " + LanguageEvents.current.languageIndex + " not found. Defaulting to English.");
                GetComponent<SpriteRenderer>().sprite = newsPapers[menu.currentLevelIndex];
            }
        }
       
    }

    /// <summary>
    /// Called by NewspaperMan.NewsRelease right after the paper is activated; it always takes the
    /// level-index path and neither reads nor advances the endless cycle.
    /// </summary>
    public void ShowUp()
    {
        // Looked up here instead of relying on Start, because Unity runs Start only before the
        // object's first Update, so on a first activation ShowUp runs before Start has set menu.
        menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
        if (menu.currentLevelIndex == 24)
        {
            GetComponent<SpriteRenderer>().sprite = newsPapers[24];
            GetComponent<FlyInNewsPaper>().countDown = 0.1f;
        }
        else if (LanguageEvents.current.languageIndex == 1)
        {
            
            GetComponent<SpriteRenderer>().sprite = newsPapers[menu.currentLevelIndex];
        }
        else if (LanguageEvents.current.languageIndex == 2)
        {
            GetComponent<SpriteRenderer>().sprite = newsPapersFRA[menu.currentLevelIndex];
        }
        else if (LanguageEvents.current.languageIndex == 3)
        {
            GetComponent<SpriteRenderer>().sprite = newsPapersGER[menu.currentLevelIndex];
        }
        else if (LanguageEvents.current.languageIndex == 4)
        {
            GetComponent<SpriteRenderer>().sprite = newsPapersJPN[menu.currentLevelIndex];
        }
        else if (LanguageEvents.current.languageIndex == 5)
        {
            GetComponent<SpriteRenderer>().sprite = newsPapersPRT[menu.currentLevelIndex];
        }
        else if (LanguageEvents.current.languageIndex == 6)
        {
            GetComponent<SpriteRenderer>().sprite = newsPapersRUS[menu.currentLevelIndex];
        }
        else if (LanguageEvents.current.languageIndex == 7)
        {
            GetComponent<SpriteRenderer>().sprite = newsPapersSPA[menu.currentLevelIndex];
        }
        else
        {
            Debug.Log("Language code of " + LanguageEvents.current.languageIndex + " not found. Defaulting to English.");
            GetComponent<SpriteRenderer>().sprite = newsPapers[menu.currentLevelIndex];
        }
    }

    
    // Start is called before the first frame update
    void Start()
    {
        // From here until OnDestroy, every language selection re-runs LanguageChange against the
        // current menu state.
        LanguageEvents.current.newLanguageSelected += LanguageChange;
        // Throws if no active object named MenuCanvasAndScript exists, since GameObject.Find then
        // returns null.
        menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
        // Same as LanguageChange: each Start of an endless component advances the shared counter
        // once, so the next one to start shows the following entry.
        if (endless)
        {
            if(menu.endlessNewspaperCycle == 0 || menu.endlessNewspaperCycle == 1)
            {
                menu.endlessNewspaperCycle ++;
            }
            else
            {
                menu.endlessNewspaperCycle = 0;
            }
            if (LanguageEvents.current.languageIndex == 1)
            {
                
                GetComponent<SpriteRenderer>().sprite = newsPapers[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 2)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersFRA[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 3)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersGER[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 4)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersJPN[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 5)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersPRT[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 6)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersRUS[menu.endlessNewspaperCycle];
            }
            else if (LanguageEvents.current.languageIndex == 7)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersSPA[menu.endlessNewspaperCycle];
            }
            else
            {
                Debug.Log("Language code of " + LanguageEvents.current.languageIndex + " not found. Defaulting to English.");
                GetComponent<SpriteRenderer>().sprite = newsPapers[menu.endlessNewspaperCycle];
            }
        }
        else
        {
            if (menu.currentLevelIndex == 24)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapers[24];
                GetComponent<FlyInNewsPaper>().countDown = 0.1f;
            }
            else if (LanguageEvents.current.languageIndex == 1)
            {
                
                GetComponent<SpriteRenderer>().sprite = newsPapers[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 2)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersFRA[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 3)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersGER[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 4)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersJPN[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 5)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersPRT[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 6)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersRUS[menu.currentLevelIndex];
            }
            else if (LanguageEvents.current.languageIndex == 7)
            {
                GetComponent<SpriteRenderer>().sprite = newsPapersSPA[menu.currentLevelIndex];
            }
            else
            {
                Debug.Log("Language code of " + LanguageEvents.current.languageIndex + " not found. Defaulting to English.");
                GetComponent<SpriteRenderer>().sprite = newsPapers[menu.currentLevelIndex];
            }
        }
    }

    private void OnDestroy()
    {
        // Without this, LanguageEvents.current would keep a delegate to a destroyed component and
        // go on calling LanguageChange on it.
        LanguageEvents.current.newLanguageSelected -= LanguageChange;
    }

}
