using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J06_SavedProgress : HostTest
{
	[Fact]
	public void J06_SurvivorsAreKeptUnlockablesToggleAndReachTheCrowd_ResetClearsThem()
	{
		PlayerPrefs.SetInt("LevelState6", 12); // level index 6 won with three gears: gas masks
		MenuLogic menu = Boot();
		Assert.True(menu.unlockablesEnabled[6]);

		// The results screen of level index 8 hands over 11 survivors: a new best with three gears.
		menu.currentLevelIndex = 8;
		Assert.True(menu.ReceiveSurvivors(11));
		Assert.Equal(11, PlayerPrefs.GetInt("LevelState8"));
		Assert.False(menu.ReceiveSurvivors(9));
		Assert.Equal(11, PlayerPrefs.GetInt("LevelState8"));

		// A level's crowd asks for the unlockables when it loads; a toggle in the menu is heeded.
		CrowdManager crowd = new GameObject("CrowdManager", typeof(CrowdManager)).GetComponent<CrowdManager>();
		crowd.startingPlayer1 = crowd.startingPlayer2 = crowd.flag2 = crowd.player1BG = crowd.player2BG_AndChildren = new GameObject("Part");
		crowd.indicator2 = new GameObject("Indicator2", typeof(tk2dSprite)).GetComponent<tk2dSprite>();
		crowd.ammoText2 = new GameObject("Ammo2", typeof(Text)).GetComponent<Text>();
		CrowdManager.haveGasMasks = false;
		GameObject.Find("MenuCanvasAndScript").SendMessage("SendInitializationData");
		Assert.True(CrowdManager.haveGasMasks);
		Click("UnlockedButton");
		Click("Unlock6");
		Assert.False(menu.unlockablesEnabled[6]);
		GameObject.Find("MenuCanvasAndScript").SendMessage("SendInitializationData");
		Assert.False(CrowdManager.haveGasMasks);

		Click("BackButton");
		Click("OptionsButton");
		Click("ResetDataButton");
		Click("YesButton");
		Assert.Equal(0, menu.levelStates[8]);
		Assert.False(PlayerPrefs.HasKey("LevelState8"));
		Assert.True(Shown("OptionsPanel"));
	}
}
