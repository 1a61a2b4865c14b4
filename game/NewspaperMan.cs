/*
 * Hides or resets the newspaper when a scene loads and shows it on request, leaving sprite choice
 * to NewsPaperController.ShowUp.
 */
using UnityEngine;
using DG.Tweening;

public class NewspaperMan : MonoBehaviour
{
    public GameObject newsPaper;
    public FlyInNewsPaper flyIn;
    public GameObject pressToContinue;
    public GameObject loadingText;

    public TextMesh[] texts;

    public GameObject elevatorBackground;
    public NewsPaperController paperController;
    private void OnLevelWasLoaded(int level)
    {
        // Only scene index 3 keeps the paper: there it is recentered, its countdown cleared, its
        // camera and Wanderer references found again by name, and its texts made fully transparent
        // with their RGB kept.
        if(level != 3)
        {
            newsPaper.SetActive(false);
        }
        else
        {
            newsPaper.transform.localPosition = new Vector3(0,0,0);
            flyIn._actualCountDown = 0;
            flyIn.cameraTransform = GameObject.Find("Main Camera").transform;
            flyIn.wandererTransform = GameObject.Find("Wanderer").transform;
            
            foreach(TextMesh text in texts)
            {
                text.color = new Color(text.color.r, text.color.g, text.color.b, 0);
            }

        }
    }
    
    public void NewsRelease(bool number24)
    {
        newsPaper.SetActive(true);
        paperController.ShowUp();
        // The elevator background is shown only for the number-24 release.
        if (number24)
        {
            elevatorBackground.SetActive(true);
        }
        else
        {
            elevatorBackground.SetActive(false);
        }
    }
}
