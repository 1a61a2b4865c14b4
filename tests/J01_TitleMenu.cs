using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class J01_TitleMenu : HostTest
{
	[Fact]
	public void J01_PanelsOpenFromTheirButtonsAndCloseWithBack()
	{
		PlayerPrefs.SetInt("LevelState24", 1); // the roof is beaten: the endless entry shows
		MenuLogic menu = Boot();
		Assert.True(Shown("EndlessButton"));

		Click("OptionsButton");
		// Moving the selection highlights the new button's label and dims the old one.
		EventSystem.current.SetSelectedGameObject(GameObject.Find("AudioButton"));
		Assert.Equal("AudioButton0", Label("AudioButton"));
		Assert.Equal("ControlsButton7", Label("ControlsButton"));
		foreach (string panel in new[] { "Controls", "Audio", "Video", "Language", "Credits", "ResetData" })
		{
			Click(panel + "Button");
			Assert.True(Shown(panel + "Panel"), panel);
			Assert.False(Shown("OptionsPanel"));
			Assert.Equal(panel == "Controls", Shown("PcMacControls"));
			Click(panel == "ResetData" ? "NoButton" : "BackButton");
			Assert.True(Shown("OptionsPanel"), panel);
		}
		Click("BackButton");
		Assert.True(Shown("BeginPanel"));
		foreach (string panel in new[] { "Unlocked", "Endless" })
		{
			Click(panel + "Button");
			Assert.True(Shown(panel + "Panel"), panel);
			Assert.False(Shown("BeginPanel"));
			Assert.Equal(panel == "Unlocked", Shown("UnlockedHeader"));
			Click("BackButton");
			Assert.True(Shown("BeginPanel"), panel);
		}

		// A selection lost (a mouse click on nothing) comes back to the open panel's default.
		EventSystem.current.SetSelectedGameObject(null);
		Engine.Step();
		Assert.Same(menu.beginPanelDefault, EventSystem.current.currentSelectedGameObject);
	}

	static string Label(string button)
	{
		return GameObject.Find(button).transform.Find("Label").GetComponent<Image>().sprite.name;
	}
}
