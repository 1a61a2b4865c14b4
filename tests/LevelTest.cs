using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Tests that play the host's level and endless scenes, loaded by name from the host's build list
/// (0-3 front end, 4-24 the levels, 25 Endless Mode). Loaded on its own, a level carries the
/// game's stand-alone test menu, which starts the crowd for one player.
/// </summary>
public abstract class LevelTest : TestBase
{
	protected const string Level = "level 1-1";

	protected static void Load(string scene)
	{
		SceneManager.buildList.AddRange(new[] { "TeamLogo", "TitleScreen", "Manifesto", "Overworld" });
		foreach (string world in new[] { "1", "2", "3", "4" })
		{
			foreach (string stop in new[] { "1", "2", "3", "4", "Boss" })
			{
				SceneManager.buildList.Add("level " + world + "-" + stop);
			}
		}
		SceneManager.buildList.AddRange(new[] { "level 4-Roof", "Endless Mode" });
		SceneManager.builder = name =>
		{
			if (name == "Endless Mode")
				EndlessScene.Build();
			else if (name.StartsWith("level"))
				LevelScene.Build(name);
		};
		SceneManager.LoadScene(scene);
		SceneManager.RunPendingLoad();
		// The leader claims the flag on the first physics step and signals for a second.
		Engine.Run(1.1f);
	}

	/// <summary>Holds the move stick of player 1 for the given seconds, then lets go.</summary>
	protected static void Walk(float horizontal, float seconds)
	{
		InputDevice.SetAxis("Horizontal", horizontal);
		Engine.Run(seconds);
		InputDevice.SetAxis("Horizontal", 0f);
	}

	protected static GameObject[] Tagged(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
