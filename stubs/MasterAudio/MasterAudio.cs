// Stand-in for Dark Tonic's Master Audio: written from the game's calls; not Dark Tonic's code.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	/// The sound manager's scene component. There are no sound groups here: a play call records
	/// the sound group's name in Played (in call order), logs "MasterAudio: play <name>" and
	/// reports that it played.
	public class MasterAudio : MonoBehaviour
	{
		public static readonly List<string> Played = new List<string>();

		static MasterAudio()
		{
			Engine.Resetting += () => Played.Clear();
		}

		static bool Play(string sType)
		{
			Played.Add(sType);
			Debug.Log("MasterAudio: play " + sType);
			return true;
		}

		public static bool PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, double? timeToSchedulePlay = null)
		{
			return Play(sType);
		}

		public static bool PlaySound3DAtVector3AndForget(string sType, Vector3 sourcePosition, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, double? timeToSchedulePlay = null)
		{
			return Play(sType);
		}
	}
}
