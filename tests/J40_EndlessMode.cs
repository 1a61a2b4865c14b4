/*
 * One test loads Endless Mode and checks that waves come on a timer. At the start there are two
 * cops on wave 1. By 9.5 s it is wave 2, with that count saved to PlayerPrefs, the menu and the
 * finish text, and by 12.1 s there are four cops.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J40_EndlessMode : CrowdLevelTest
{
	static int Cops()
	{
		return Engine.AllObjects().Count(o => o.name == "Endless Riot Cop(Clone)");
	}

	[Fact]
	public void J40_WavesComeOnATimerAreCountedAndTheBestWaveIsSaved()
	{
		Load("Endless Mode");
		EndlessModeManager manager = Get<EndlessModeManager>("Endless Mode Manager");
		Assert.Equal(2, Cops());
		Assert.Equal("1", manager.waveText.text);

		Engine.Run(9.5f);
		Assert.Equal("2", manager.waveText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelState0"));
		Assert.Equal(2, Get<MenuLogic>("MenuCanvasAndScript").levelStates[0]);
		Assert.Contains("2 waves", manager.finishText.text);

		Engine.Run(2.6f);
		Assert.Equal(4, Cops());
	}
}
