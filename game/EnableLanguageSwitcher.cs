/*
 * Activates the one object for the current language; languageIndex counts from 1, so index 1
 * selects objects[0].
 */
using UnityEngine;

public class EnableLanguageSwitcher : MonoBehaviour
{
    public GameObject[] objects;
    private void OnEnable()
    {
        objects[LanguageEvents.current.languageIndex-1].SetActive(true) ;
    }
}
