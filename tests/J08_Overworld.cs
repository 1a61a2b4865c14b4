/*
 * Exercises the overworld map. One test starts with level 1-1 won, walks right to the next stop
 * and loads level 1-2 through its newspaper. The other starts fresh and waits out the opening pan
 * before the first newspaper leads into level 1-1.
 */
using UnityEngine;
using Xunit;

public class J08_Overworld : HostTest
{
	[Fact]
	public void J08_WalkToAnOpenStopAndLoadItsLevelAfterTheNewspaper()
	{
		PlayerPrefs.SetInt("LevelState4", 3); // level 1-1 won: the path to 1-2 is open, no first pan
		Boot();
		Click("OnePlayerButton");
		Engine.Step();
		Assert.Equal("Overworld", Scene());
		OverWorldController map = Object.FindObjectOfType<OverWorldController>();
		Assert.Equal(1f, GameObject.Find("DJ").GetComponent<OverWorldMusicPlayer>().factory.volume);

		InputDevice.SetAxis("Horizontal", 1f);
		Engine.Step();
		InputDevice.SetAxis("Horizontal", 0f);
		// One frame of stick input starts the walk; the 110 steps after it let the map reach node
		// 5 and show its name.
		Engine.Step(110);
		Assert.Equal(5, map.currentNodeIndex);
		Assert.Equal("level 1-2", map.levelNameDisplayFactory.text);

		InputDevice.Press("Jump");
		Engine.Step(2);
		Assert.Equal("News5", GameObject.Find("Newspaper").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Shown("PressToContinue"));
		InputDevice.Press("Jump");
		Engine.Step(2);
		Assert.Equal("level 1-2", Scene());
	}

	[Fact]
	public void J08_FirstVisitPansTheMapThenOpensLevelOne()
	{
		Boot();
		Click("OnePlayerButton");
		Engine.Step(9 * 60);
		Assert.False(Shown("PressToContinue"));
		Engine.Step(3);
		Assert.True(Shown("Newspaper"));
		InputDevice.Press("Use");
		Engine.Step(2);
		Assert.Equal("level 1-1", Scene());
	}
}
