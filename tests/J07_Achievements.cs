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

	[Fact]
	public void J07_TheLadderAchievementIsSentAfterHalfASecondsStayOnTheLadder()
	{
		Heard menu = null;
		Engine.Build(() =>
		{
			menu = Make("MenuCanvasAndScript", typeof(Heard)).GetComponent<Heard>();
			Trigger("Ladder", Vector3.zero, typeof(LadderTrigger));
			Body("Player", "Player", Vector3.zero);
		});
		Engine.Run(0.45f);
		Assert.Empty(menu.got);
		Engine.Run(0.11f); // counted in OnTriggerStay with the fixed step's Time.deltaTime
		Assert.Equal(new[] { "TWR_Ladder" }, menu.got);
	}
}
