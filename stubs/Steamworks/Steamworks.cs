// Stand-in for Steamworks.NET and its SteamManager helper: written from the game's calls; not Valve's or Riley Labrecque's code.
using UnityEngine;

namespace Steamworks
{
	/// Steam is not running here: there is no game language to read.
	public static class SteamApps
	{
		public static string GetCurrentGameLanguage()
		{
			return "";
		}
	}

	/// Steam is not running here: nothing is stored and every call reports failure.
	public static class SteamUserStats
	{
		public static bool SetAchievement(string pchName)
		{
			return false;
		}

		public static bool ClearAchievement(string pchName)
		{
			return false;
		}

		public static bool StoreStats()
		{
			return false;
		}
	}
}

/// The scene helper that starts Steam; Steam is never initialised here.
public class SteamManager : MonoBehaviour
{
	public static bool Initialized
	{
		get { return false; }
	}
}
