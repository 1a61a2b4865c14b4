/*
 * At scene start, activates every object in Tutorials when IsTutorialLevel is set and deactivates
 * them all otherwise, so one inspector flag controls every tutorial object.
 */
using UnityEngine;

public class CheckIfTutorial : MonoBehaviour
{
    public bool IsTutorialLevel;
    public GameObject[] Tutorials;

    void Start()
    {
        if(IsTutorialLevel)
        {
            TurnOnTutoirals();
        }
        else
        {
            TurnOffTutorials();
        }
    }
    void TurnOnTutoirals()
    {
        for(int i = 0; i < Tutorials.Length; i++)
        {
            Tutorials[i].SetActive(true);
        }
    }
    void TurnOffTutorials()
    {
        for (int i = 0; i < Tutorials.Length; i++)
        {
            Tutorials[i].SetActive(false);
        }
    }
}
