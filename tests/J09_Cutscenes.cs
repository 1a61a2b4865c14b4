/*
 * Checks a timed cutscene: a scene builder places a SceneSkipper with half a second on its clock
 * in Intro only. The active scene must then become Manifesto, with the skipper gone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class J09_Cutscenes : TestBase
{
	[Fact]
	public void J09_SceneSkipperLoadsTheNextSceneWhenItsTimeRunsOut()
	{
		SceneManager.buildList.AddRange(new[] { "Intro", "Manifesto" });
		SceneManager.builder = name =>
		{
			if (name != "Intro")
				return;
			GameObject skipper = Make("Skipper", typeof(tk2dSpriteAnimator), typeof(AudioSource), typeof(SceneSkipper));
			skipper.GetComponent<SceneSkipper>().seconds = 0.5f;
			skipper.GetComponent<SceneSkipper>().nextScene = "Manifesto";
		};
		SceneManager.LoadScene("Intro");
		SceneManager.RunPendingLoad();

		// Twenty steps must not reach the half second, and forty must pass it.
		Engine.Step(20);
		Assert.Equal("Intro", SceneManager.GetActiveScene().name);
		Engine.Step(20);
		Assert.Equal("Manifesto", SceneManager.GetActiveScene().name);
		Assert.Null(GameObject.Find("Skipper"));
	}
}
