using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class J11_GameOver : CrowdLevelTest
{
	[Fact]
	public void J11_ALeaderDyingAloneEndsTheGameAndARetryReloadsTheLevel()
	{
		Load(Level);
		KillFollowers(1);
		Hit(GameObject.Find("Player 1"), 1000f);
		CrowdManager crowd = CrowdManager.instance();
		Assert.True(crowd.gameOver);
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(Get<MenuLogic>("MenuCanvasAndScript").isOver);
		Engine.Step();
		Assert.True(GameObject.Find("GameOverText").activeSelf);
		Assert.False(crowd.ammoText.gameObject.activeInHierarchy);

		// No game file sets the retry; the crowd manager's statics are where it is asked for.
		float noise = crowd.tvFilter.staticMagnetude;
		CrowdManager.transitioningToRetry = true;
		CrowdManager.transitioning = true;
		try
		{
			Engine.Step(10);
			Assert.True(crowd.tvFilter.staticMagnetude > noise);
			Engine.Run(1f);
		}
		finally
		{
			CrowdManager.transitioningToRetry = false;
		}
		Assert.Equal(Level, SceneManager.GetActiveScene().name);
		Assert.NotSame(crowd, CrowdManager.instance());
		Assert.False(CrowdManager.instance().gameOver);
		Assert.Equal(3, Tagged("follower1").Length);
	}
}
