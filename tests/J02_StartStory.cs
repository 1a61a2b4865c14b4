using UnityEngine;
using Xunit;

public class J02_StartStory : HostTest
{
	[Fact]
	public void J02_TwoPlayersWaitForAGamepadThenTheOverworldLoads()
	{
		MenuLogic menu = Boot();
		Click("TwoPlayerButton");
		Assert.True(menu.secondControllerWarning.activeSelf);
		Engine.Step(30);
		Assert.Equal("TitleScreen", Scene());

		// Plugging in a pad while the warning is up starts the two-player game.
		InputDevice.ConnectPad(true);
		Engine.Step(2);
		Assert.False(menu.secondControllerWarning.activeSelf);
		Assert.Equal("Overworld", Scene());
		Assert.Equal(2, menu.numPlayers);
	}
}
