// Stand-in for the GOG Galaxy helper (GalaxyManager and its StatsAndAchievements): written from the game's calls; not GOG's code.
using UnityEngine;

/// The GOG Galaxy scene helper. Galaxy is not running here: it never finishes initialising, no
/// user is signed in, and achievements are never stored. Instance is the GalaxyManager that last
/// woke in the scene, or null when there is none.
public class GalaxyManager : MonoBehaviour
{
	public static GalaxyManager Instance { get; private set; }

	public StatsAndAchievements StatsAndAchievements = new StatsAndAchievements();

	static GalaxyManager()
	{
		Engine.Resetting += () => Instance = null;
	}

	public bool GalaxyFullyInitialized
	{
		get { return false; }
	}

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (ReferenceEquals(Instance, this))
		{
			Instance = null;
		}
	}

	public bool IsSignedIn(bool silent = false)
	{
		return false;
	}

	public string GetCurrentGameLanguage()
	{
		return "";
	}
}

/// Galaxy's achievement calls with no signed-in user: each one is refused with a log line.
[System.Serializable]
public class StatsAndAchievements
{
	public void SetAchievement(string apiKey)
	{
		Debug.Log("GalaxyManager: not signed in; achievement " + apiKey + " not set");
	}

	public void ClearAchievement(string apiKey)
	{
		Debug.Log("GalaxyManager: not signed in; achievement " + apiKey + " not cleared");
	}
}
