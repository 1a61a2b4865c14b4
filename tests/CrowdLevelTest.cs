using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Tests that play the host's level and endless scenes, loaded by name from the host's build list
/// (Scenes.Register: 0-3 front end, 4-24 the levels, 25 Endless Mode). Loaded on its own, a level carries the
/// game's stand-alone test menu, which starts the crowd for one player.
/// </summary>
public abstract class CrowdLevelTest : HostTest
{
	protected const string Level = "level 1-1";

	/// <summary>
	/// Loads the scene and runs its first second; players sets the stand-alone menu's test player
	/// count, and before changes the scene before its first frame.
	/// </summary>
	protected static void Load(string scene, int players = 1, System.Action before = null)
	{
		Scenes.Register();
		SceneManager.LoadScene(scene);
		SceneManager.RunPendingLoad();
		GameObject.Find("StandAloneTestingObjects").GetComponent<TestingVariables>().NumberOfPlayers = players;
		if (before != null)
			before();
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

	/// <summary>Deals damage the way a riot cop's baton does.</summary>
	protected static void Hit(GameObject target, float damage)
	{
		target.GetComponent<Damageable>().Damage(damage);
		Engine.Step();
	}

	/// <summary>Kills every follower of that leader.</summary>
	protected static void KillFollowers(int leaderNumber)
	{
		foreach (GameObject follower in Tagged("follower" + leaderNumber))
		{
			Hit(follower, 1000f);
		}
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
