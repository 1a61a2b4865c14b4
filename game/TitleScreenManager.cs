using UnityEngine;

/// <summary>
/// Runs the title screen from the object named "TitleManager". The first menu comes up when the
/// title music's intro ends (PlayOnReady broadcasts Ready) or at once when MenuLogic sends
/// PutUpFirstMenu on the way back to the title. Once it is up, a start that closes every menu
/// panel means the title is switching to another scene, and PlayOnReady fades its music out.
/// </summary>
public class TitleScreenManager : MonoBehaviour
{
	public bool switching = false;

	MenuLogic menu;

	void Ready()
	{
		if (menu == null)
		{
			PutUpFirstMenu();
		}
	}

	public void PutUpFirstMenu()
	{
		switching = false;
		menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
		// StartGame swaps the first logo for the logo and the begin panel, and selects its default.
		menu.SendMessage("StartGame");
	}

	void Update()
	{
		if (menu == null || switching)
		{
			return;
		}

		// Every menu action opens another panel; only the story and endless starts close them all.
		GameObject[] panels = { menu.beginPanel, menu.optionsPanel, menu.controlsPanel, menu.audioPanel, menu.videoPanel,
			menu.languagePanel, menu.unlockedPanel, menu.creditsPanel, menu.endlessPanel, menu.pausePanel, menu.resetDataPanel };
		foreach (GameObject panel in panels)
		{
			if (panel.activeSelf)
			{
				return;
			}
		}
		switching = true;
	}
}
