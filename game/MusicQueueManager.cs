using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// Holds three text slots describing which clips play next. currentMusicQueue works as a cursor:
/// MusicQueue1 fills slot 1, MusicQueue2 fills slot 2, MusicQueue3 fills slot 3, and then the cursor ends
/// at MusicQueueFull.
/// </summary>
public class MusicQueueManager
{
	public MusicQueueManager ()
	{
	}

	public void SetMusicQueue(ref MusicEvent musicEvent,int audioClipNumber,MusicTypes.MusicType currentMusicType, ref MusicTypes.MusicQueue currentMusicQueue,
		ref string musicQueue1,ref string musicQueue2, ref string musicQueue3, ref AudioClip[] audioClipList, ref DebugUtilites DisplayDebug)
	{
		// Only MusicQueue1, MusicQueue2 and MusicQueue3 write a slot and advance the cursor.
		// MusicQueueFull leaves every slot and the cursor unchanged.
		switch (currentMusicQueue)
		{
		case MusicTypes.MusicQueue.MusicQueue1:
			musicQueue1 = FormatMusicQueueData(musicEvent, audioClipNumber, currentMusicType, ref audioClipList, ref DisplayDebug);
			currentMusicQueue = MusicTypes.MusicQueue.MusicQueue2;
			break;
		case MusicTypes.MusicQueue.MusicQueue2:
			musicQueue2 = FormatMusicQueueData(musicEvent, audioClipNumber, currentMusicType, ref audioClipList, ref DisplayDebug);
			currentMusicQueue = MusicTypes.MusicQueue.MusicQueue3;
			break;
		case MusicTypes.MusicQueue.MusicQueue3:
			musicQueue3 = FormatMusicQueueData(musicEvent, audioClipNumber, currentMusicType, ref audioClipList, ref DisplayDebug);
			currentMusicQueue = MusicTypes.MusicQueue.MusicQueueFull;
			break;
		}
	}

	/// <summary>
	/// Builds text such as "Event-Loop-ClipName-Length-12.5", where the last part is the clip
	/// length in seconds. An index at or past the end of the array returns an empty string. The
	/// index must not be negative.
	/// </summary>
	public string FormatMusicQueueData(MusicEvent musicEvent, int audioClipNumber, MusicTypes.MusicType currentMusicType, ref AudioClip[] audioClipList, ref DebugUtilites DisplayDebug)
	{
		string proccessingString = string.Empty;

		// Any other type leaves the middle part empty, giving "Event--ClipName-Length-...".
		switch (currentMusicType)
		{
		case MusicTypes.MusicType.Bridge:
			proccessingString = "Bridge";
			break;
		case MusicTypes.MusicType.Loop:
			proccessingString = "Loop";
			break;
		case MusicTypes.MusicType.Outro:
			proccessingString = "Outro";
			break;
		}
			
		if (audioClipList.Length > audioClipNumber)
		{
			return musicEvent.GetEventName() + "-" + proccessingString + "-"
				+ audioClipList[audioClipNumber].name + "-Length-"
				+ audioClipList[audioClipNumber].length;
		}
		else
		{
			return string.Empty;
		}
	}

	public void UpdatePlayingQueue(MusicTypes.ProcessingState currentState, 
		ref MusicTypes.MusicQueue currentMusicQueue, ref MusicEvent previousMusicEvent,ref MusicEvent currentMusicEvent,
		ref MusicEvent nextMusicEvent, ref AudioSource currentAudioPlayingSource, ref AudioSource previousAudioPlayingSource,
		ref string musicQueue1,ref string musicQueue2, ref string musicQueue3, ref AudioClip[] audioClipList, ref DebugUtilites DisplayDebug)
	{


		//AUDIO IS PLAYING
		if (IsMusicPlaying(ref currentAudioPlayingSource,ref previousAudioPlayingSource))
		{
			currentMusicQueue = MusicTypes.MusicQueue.MusicQueue1;

			// The current event's loop is queued only when that event uses a bridge.
			if (currentMusicEvent.GetUseBridge())
			{
				//SOURCE 2: Queue the current playing music to Loop.
				SetMusicQueue(ref currentMusicEvent, currentMusicEvent.GetLoopNumber(), MusicTypes.MusicType.Loop, ref currentMusicQueue,
					ref musicQueue1, ref musicQueue2, ref musicQueue3, ref audioClipList, ref DisplayDebug);
			}


			// An event that has finished playing is not queued. Branch order sets priority: bridge
			// (two entries, bridge then loop) over outro, and outro over loop alone. For loop
			// alone, -1 means the event has no loop.
			if (nextMusicEvent != null && nextMusicEvent.GetAudioPlayComplete() == false)
			{
				//Seed with Bridge exist
				if (nextMusicEvent.GetUseBridge ()) {
					//SOURCE 3: Queue the next music event beginning bridge
				SetMusicQueue (ref nextMusicEvent, nextMusicEvent.GetBridgeNumber (), MusicTypes.MusicType.Bridge, ref currentMusicQueue,
						ref musicQueue1, ref musicQueue2, ref musicQueue3, ref audioClipList, ref DisplayDebug);

					//SOURCE 4: Queue the next music event to Loop.
					SetMusicQueue (ref nextMusicEvent, nextMusicEvent.GetLoopNumber (), MusicTypes.MusicType.Loop, ref currentMusicQueue,
						ref musicQueue1, ref musicQueue2, ref musicQueue3, ref audioClipList, ref DisplayDebug);
			
				} 
				//Seed with Outro
				else if (nextMusicEvent.GetUseOutro ()) {
					
					SetMusicQueue (ref nextMusicEvent, nextMusicEvent.GetOutroNumber (), MusicTypes.MusicType.Outro, ref currentMusicQueue,
						ref musicQueue1, ref musicQueue2, ref musicQueue3, ref audioClipList, ref DisplayDebug);
		
				}

				//Seed with only Loop
				else if (nextMusicEvent.GetLoopNumber () != -1 && nextMusicEvent.GetUseBridge () == false) {
		
					//SOURCE 3: Queue the next music event to Loop.
					SetMusicQueue (ref nextMusicEvent, nextMusicEvent.GetLoopNumber (), MusicTypes.MusicType.Loop, ref currentMusicQueue,
						ref musicQueue1, ref musicQueue2, ref musicQueue3, ref audioClipList, ref DisplayDebug);
				}

			}
				

		//TEST FOR QUEUE OVERFLOW
			
			if (currentMusicQueue == MusicTypes.MusicQueue.MusicQueue1)
			{
				// The cursor is still at MusicQueue1, so nothing was written this pass and all slots are
				// cleared.
				ResetMusicQueueList(ref musicQueue1,ref musicQueue2, ref musicQueue3);
			}
			else if (currentMusicQueue == MusicTypes.MusicQueue.MusicQueue2)
			{
				// Only slot 1 was written this pass, so old text in slots 2 and 3 is dropped.
				musicQueue2 = string.Empty;
				musicQueue3 = string.Empty;
			}
			
			else if (currentMusicQueue == MusicTypes.MusicQueue.MusicQueue3)
			{
				// Slots 1 and 2 were written, so old text in slot 3 is dropped.
				musicQueue3 = string.Empty;
			}
			
		}

		//NO AUDIO IS PLAYING
		else
		{
			// When neither source is playing there is nothing to queue.
			ResetMusicQueueList(ref musicQueue1,ref musicQueue2, ref musicQueue3);
		}


	}


	private void ResetMusicQueueList(ref string musicQueue1,ref string musicQueue2, ref string musicQueue3)
	{
		musicQueue1 = string.Empty;
		musicQueue2 = string.Empty;
		musicQueue3 = string.Empty;
	}



	public bool IsMusicClipListValid(ref string[] audioClipFilenameList, ref DebugUtilites DisplayDebug)
	{
		bool isMusicClipValid = true;
		string filename = string.Empty;
		bool isFound = false;

		// The path is resolved against the process working directory. In the editor this is the
		// project folder.
		DirectoryInfo dir = new DirectoryInfo("Assets/Resources/Music");


		// Only the top level of the folder is searched. Subfolders are not.
		FileInfo[] files = dir.GetFiles("*.wav");



		// Names must match exactly, including case, once ".wav" is added. Every name is checked so
		// that each miss is logged. An empty list returns true.
		foreach (string fileSearch in audioClipFilenameList)
		{
			isFound = false;

			//Now Search
			foreach (FileInfo file in files)
			{
				filename = fileSearch + ".wav";
				

				if (file.Name == filename) {
					isFound = true;
				}
			}

			if (isFound == false)
			{
				isMusicClipValid = false;
				DisplayDebug.DebugMessage("File Info Not Found:" + filename, "warning", MusicTypes.DebugType.DebugAll);
			}

		}

		return isMusicClipValid;
	}


	/// <summary>
	/// The music counts as playing if either source plays. The previous source still sounding is
	/// enough to keep the queue filled.
	/// </summary>
	bool IsMusicPlaying(ref AudioSource currentAudioPlayingSource, ref AudioSource previousAudioPlayingSource)
	{
		if (currentAudioPlayingSource.isPlaying || previousAudioPlayingSource.isPlaying)
		{
			return true;
		}

		return false;

	}
}
