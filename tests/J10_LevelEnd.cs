/*
 * Follows a level's end: the crowd is moved next to the armory, which must finish the level and
 * save four survivors. The results screen then plays, and a Jump press returns to the overworld.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class J10_LevelEnd : CrowdLevelTest
{
	[Fact]
	public void J10_TheArmoryEndsTheLevelCountsAndSavesSurvivorsAndReturnsToTheOverworld()
	{
		Load(Level);
		// The crowd has made its way to the armory.
		foreach (GameObject member in Tagged("follower1"))
		{
			member.transform.position += new Vector3(44f, 0f, 0f);
		}
		CrowdManager.currentLeader1.position = new Vector3(46f, 0.5f, -5f);
		Walk(1f, 1f);
		// Survivors: the leader and three followers, saved as the level's best.
		Assert.True(Get<ArmoryAnimationControlScript>("ArmoryInstance").IsLevelDone);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelState4"));
		Assert.Null(GameObject.Find("MusicBox"));

		// The results appear only after a delay, so three seconds pass before the screen is looked
		// up.
		Engine.Run(3f);
		VictoryScreenLogic results = Get<VictoryScreenLogic>("AreaLiberated");
		Assert.Contains("Liberated", results.GetComponent<Animator>().triggers);
		Assert.Null(GameObject.Find("UI_TopBar"));
		Engine.Run(2.5f);
		Assert.Equal(1, results.gears.GetInteger("NumOfGears"));

		InputDevice.Press("Jump");
		Engine.Run(1.2f);
		Assert.Equal("Overworld", SceneManager.GetActiveScene().name);
	}
}
