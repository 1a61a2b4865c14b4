using UnityEngine;

/// <summary>
/// Shows and hides the pause panel for Pause, which sits on the same object.
/// </summary>
public class ShowPanels : MonoBehaviour
{
	public GameObject pausePanel;

	public void ShowPausePanel()
	{
		pausePanel.SetActive(true);
	}

	public void HidePausePanel()
	{
		pausePanel.SetActive(false);
	}
}
