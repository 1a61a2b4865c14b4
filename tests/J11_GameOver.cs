/*
 * Covers the game-over screen of a one-player level: with its followers killed, the leader's death
 * ends the game and slows time to 0.3. Jump then retries the level with a fresh crowd and normal
 * time, and Punch leaves for the overworld.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class J11_GameOver : CrowdLevelTest
{
	[Fact]
	public void J11_ALeaderDyingAloneEndsTheGameAndARetryReloadsTheLevel()
	{
		BootToLevelOne();
		KillFollowers(1);
		Hit(GameObject.Find("Player 1"), 1000f);
		CrowdManager crowd = CrowdManager.instance();
		Assert.True(crowd.gameOver);
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(Get<MenuLogic>("MenuCanvasAndScript").isOver);
		Engine.Step();
		Assert.True(GameObject.Find("GameOverText").activeSelf);
		Assert.False(crowd.ammoText.gameObject.activeInHierarchy);

		// The screen takes input after a second; Jump asks for the retry.
		float noise = crowd.tvFilter.staticMagnetude;
		// This press comes within the first second, so it must be ignored and start no transition.
		InputDevice.Press("Jump");
		Engine.Step();
		Assert.False(CrowdManager.transitioning);
		Engine.Run(0.4f);
		InputDevice.Press("Jump");
		Engine.Step(10);
		// The retry shows up as the filter's static rising during the transition.
		Assert.True(crowd.tvFilter.staticMagnetude > noise);
		Engine.Run(1f);
		Assert.Equal(Level, SceneManager.GetActiveScene().name);
		Assert.NotSame(crowd, CrowdManager.instance());
		Assert.False(CrowdManager.instance().gameOver);
		Assert.Equal(3, Tagged("follower1").Length);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void J11_PunchOnTheGameOverScreenLeavesForTheOverworld()
	{
		BootToLevelOne();
		KillFollowers(1);
		Hit(GameObject.Find("Player 1"), 1000f);
		Engine.Run(0.4f);
		InputDevice.Press("Punch");
		Engine.Run(1f);
		Assert.Equal("Overworld", SceneManager.GetActiveScene().name);
		Assert.NotNull(Object.FindObjectOfType<OverWorldController>().currentNode);
	}
}
