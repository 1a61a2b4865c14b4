using System;
using System.IO;
using UnityEngine;
using Xunit;

public class J07_Achievements : HostTest
{
	[Fact]
	public void J07_AchievementsReachMenuLogicAndStoresThatAreNotSignedIn()
	{
		MenuLogic menu = Boot();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			GameObject.Find("MenuCanvasAndScript").SendMessage("HandleAchievement", "TWR_Yeet"); // as AvoidPlayer sends it
			menu.currentLevelIndex = 6;
			menu.ReceiveSurvivors(12); // three gears on level index 6: TWR_GasMasks
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Equal("", log.ToString()); // received, and no store call failed
		Assert.False(menu.steam);
		Assert.False(menu.gog);
	}
}
