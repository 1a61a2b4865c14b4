using UnityEngine;
using System.IO;
using MusicTypes;

/// <summary>
/// Plays one layered soundtrack from audioClipList through two AudioSources. A loop repeats until
/// a new event takes over, at once with a cross-fade (Immediate) or near the end of the playing
/// loop (Post, blending over the event's fade); a bridge plays once before its loop, and an outro
/// plays once and ends the music. Volume, pause and stop fade, and musicQueue1 to 3 say what plays
/// next. Clip numbers index audioClipList, loaded by name from Resources/Music.
/// </summary>
public class MusicManager : MonoBehaviour
{
	private const string MUSIC_RESOURCES_FOLDER = "Music/";
	private const string MUSIC_PROJECT_FOLDER = "Assets/Resources/Music";

	public string testRunName = string.Empty;
	public bool showDebug = false;
	public bool saveDebugToLogFile = false;

	/// <summary>
	/// With no names, the clips set in audioClipList are used as they are.
	/// </summary>
	public string[] audioClipFilenameList = new string[] { };
	public AudioClip[] audioClipList = new AudioClip[] { };
	public bool allAudioClipsFound = false;

	public string musicQueue1 = string.Empty;
	public string musicQueue2 = string.Empty;
	public string musicQueue3 = string.Empty;

	public ProcessingState currentState = ProcessingState.NoMusicPlaying;

	PlayState playState = PlayState.Stop;
	MusicType currentMusicType = MusicType.Loop;
	MusicQueue currentMusicQueue = MusicQueue.MusicQueue1;

	MusicEvent previousMusicEvent = new MusicEvent();
	MusicEvent currentMusicEvent = new MusicEvent();
	MusicEvent nextMusicEvent = null;

	MusicQueueManager musicQueueManager = new MusicQueueManager();
	DebugUtilites DisplayDebug = new DebugUtilites();

	AudioSource currentAudioPlayingSource;
	AudioSource previousAudioPlayingSource;

	// The current source fades in while the previous one fades out; the other two scale both.
	Fade currentFade = new Fade(0f);
	Fade previousFade = new Fade(0f);
	Fade volumeFade = new Fade(1f);
	Fade pauseFade = new Fade(1f);

	/// <summary>
	/// A gain that moves in a straight line to a target over a number of seconds.
	/// </summary>
	struct Fade
	{
		public float value;
		float from;
		float to;
		float time;
		float length;
		bool running;

		public Fade(float start)
		{
			value = start;
			from = start;
			to = start;
			time = 0f;
			length = 0f;
			running = false;
		}

		public void Set(float target)
		{
			value = target;
			running = false;
		}

		public void To(float target, float seconds)
		{
			from = value;
			to = target;
			time = 0f;
			length = seconds;
			running = true;
		}

		// True on the step that reaches the target.
		public bool Step(float deltaTime)
		{
			if (!running)
			{
				return false;
			}
			time += deltaTime;
			value = (time >= length) ? to : Mathf.Lerp(from, to, time / length);
			running = time < length;
			return !running;
		}
	}

	void Awake()
	{
		currentAudioPlayingSource = gameObject.AddComponent<AudioSource>();
		previousAudioPlayingSource = gameObject.AddComponent<AudioSource>();

		DisplayDebug.SetShowDebug(showDebug);
		if (saveDebugToLogFile)
		{
			DisplayDebug.SetDebugLogFileName(DisplayDebug.DebugLogFileName + ".txt");
			DisplayDebug.SetSaveDebugToLogFile(true);
		}

		LoadAudioClips();
	}

	public static string GetTestRunName()
	{
		MusicManager musicManager = FindObjectOfType<MusicManager>();
		return (musicManager != null) ? musicManager.testRunName : string.Empty;
	}

	public void LoadAudioClips()
	{
		if (audioClipFilenameList.Length > 0)
		{
			audioClipList = new AudioClip[audioClipFilenameList.Length];
			for (int i = 0; i < audioClipFilenameList.Length; i++)
			{
				audioClipList[i] = Resources.Load<AudioClip>(MUSIC_RESOURCES_FOLDER + audioClipFilenameList[i]);
			}
		}

		allAudioClipsFound = true;
		foreach (AudioClip clip in audioClipList)
		{
			if (clip == null)
			{
				allAudioClipsFound = false;
			}
		}

		// The .wav files themselves can only be checked where the project folder is at hand.
		if (allAudioClipsFound && audioClipFilenameList.Length > 0 && Directory.Exists(MUSIC_PROJECT_FOLDER))
		{
			allAudioClipsFound = musicQueueManager.IsMusicClipListValid(ref audioClipFilenameList, ref DisplayDebug);
		}
	}

	public void LoadAudioClipsAll()
	{
		foreach (MusicManager musicManager in FindObjectsOfType<MusicManager>())
		{
			musicManager.LoadAudioClips();
		}
	}

	public void UnloadResources()
	{
		nextMusicEvent = null;
		playState = PlayState.Stop;
		SilenceSources();

		foreach (AudioClip clip in audioClipList)
		{
			if (clip != null)
			{
				Resources.UnloadAsset(clip);
			}
		}

		// Clips loaded by name are gone until LoadAudioClips runs again.
		if (audioClipFilenameList.Length > 0)
		{
			audioClipList = new AudioClip[] { };
			allAudioClipsFound = false;
		}
	}

	public void LoopImmediate(float blendTime, int loopNumber)
	{
		MusicEvent musicEvent = new MusicEvent();
		musicEvent.LoopImmediate(blendTime, loopNumber, ref DisplayDebug);
		Immediate(musicEvent);
	}

	public void LoopPost(float blendTime, int loopNumber)
	{
		MusicEvent musicEvent = new MusicEvent();
		musicEvent.LoopPost(blendTime, loopNumber, ref DisplayDebug);
		Post(musicEvent);
	}

	public void BridgeLoopImmediate(float blendTime, int bridgeNumber, int loopNumber)
	{
		MusicEvent musicEvent = new MusicEvent();
		musicEvent.BridgeLoopImmediate(blendTime, loopNumber, bridgeNumber, ref DisplayDebug);
		Immediate(musicEvent);
	}

	public void BridgeLoopPost(float blendTime, int bridgeNumber, int loopNumber)
	{
		MusicEvent musicEvent = new MusicEvent();
		musicEvent.BridgeLoopPost(blendTime, loopNumber, bridgeNumber, ref DisplayDebug);
		Post(musicEvent);
	}

	public void OutroImmediate(float blendTime, int outroNumber)
	{
		MusicEvent musicEvent = new MusicEvent();
		musicEvent.OutroImmediate(blendTime, outroNumber, ref DisplayDebug);
		Immediate(musicEvent);
	}

	public void OutroPost(float blendTime, int outroNumber)
	{
		MusicEvent musicEvent = new MusicEvent();
		musicEvent.OutroPost(blendTime, outroNumber, ref DisplayDebug);
		Post(musicEvent);
	}

	/// <summary>
	/// Pause, Stop and Unpause fade over their event's fade (0.25 s) before the sources pause or
	/// stop, and after they resume.
	/// </summary>
	public void Pause()
	{
		MusicEvent musicEvent = new MusicEvent();
		musicEvent.Pause(ref DisplayDebug);
		if (IsPlayable(musicEvent) && playState == PlayState.Play && currentState != ProcessingState.NoMusicPlaying)
		{
			playState = PlayState.Pause;
			pauseFade.To(0f, musicEvent.GetFadeLength());
		}
	}

	public void Unpause()
	{
		MusicEvent musicEvent = new MusicEvent();
		musicEvent.Unpause(ref DisplayDebug);
		if (IsPlayable(musicEvent) && playState == PlayState.Pause)
		{
			// Silent means the sources were paused; otherwise the pause fade is only turned back.
			if (pauseFade.value <= 0f)
			{
				currentAudioPlayingSource.UnPause();
			}
			playState = PlayState.Play;
			pauseFade.To(1f, musicEvent.GetFadeLength());
		}
	}

	public void Stop()
	{
		MusicEvent musicEvent = new MusicEvent();
		musicEvent.Stop(ref DisplayDebug);
		if (IsPlayable(musicEvent) && playState != PlayState.Stop)
		{
			nextMusicEvent = null;
			playState = PlayState.Stop;
			pauseFade.To(0f, musicEvent.GetFadeLength());
		}
	}

	public void SetVolume(float fadeTime, float volume)
	{
		volumeFade.To(Mathf.Clamp01(volume), fadeTime);
	}

	public static void PauseAll()
	{
		foreach (MusicManager musicManager in FindObjectsOfType<MusicManager>())
		{
			musicManager.Pause();
		}
	}

	public static void UnpauseAll()
	{
		foreach (MusicManager musicManager in FindObjectsOfType<MusicManager>())
		{
			musicManager.Unpause();
		}
	}

	public static void StopAll()
	{
		foreach (MusicManager musicManager in FindObjectsOfType<MusicManager>())
		{
			musicManager.Stop();
		}
	}

	public static void SetVolumeAll(float fadeTime, float volume)
	{
		foreach (MusicManager musicManager in FindObjectsOfType<MusicManager>())
		{
			musicManager.SetVolume(fadeTime, volume);
		}
	}

	bool IsPlayable(MusicEvent musicEvent)
	{
		bool isPlayable = musicEvent.IsValidNextEvent(musicEvent.GetUseBridge(), musicEvent.GetBridgeNumber(), musicEvent.GetLoopNumber(),
			musicEvent.GetEventType(), musicEvent.GetEventName(), musicEvent.GetUseOutro(), musicEvent.GetOutroNumber(), allAudioClipsFound, DisplayDebug)
			&& IsClipNumber(musicEvent.GetBridgeNumber()) && IsClipNumber(musicEvent.GetLoopNumber()) && IsClipNumber(musicEvent.GetOutroNumber());

		if (isPlayable)
		{
			DisplayDebug.DebugMessage(musicEvent.GetEventName() + " loop " + musicEvent.GetLoopNumber() + " bridge " + musicEvent.GetBridgeNumber()
				+ " outro " + musicEvent.GetOutroNumber() + " fade " + musicEvent.GetFadeLength(), DebugType.DebugNormalOnly);
		}
		else
		{
			DisplayDebug.DebugMessage("Music event not valid: " + musicEvent.GetEventName(), "warning", DebugType.DebugAll);
		}
		return isPlayable;
	}

	// -1 means the slot is unused.
	bool IsClipNumber(int clipNumber)
	{
		return clipNumber == -1 || (clipNumber >= 0 && clipNumber < audioClipList.Length);
	}

	void Immediate(MusicEvent musicEvent)
	{
		if (IsPlayable(musicEvent))
		{
			StartEvent(musicEvent);
		}
	}

	void Post(MusicEvent musicEvent)
	{
		if (!IsPlayable(musicEvent))
		{
			return;
		}

		// With nothing sounding there is no clip to wait for. A later Post replaces a waiting one.
		if (playState == PlayState.Pause || (playState == PlayState.Play && (currentAudioPlayingSource.isPlaying || previousAudioPlayingSource.isPlaying)))
		{
			nextMusicEvent = musicEvent;
			currentMusicEvent.SetPlayingLastLoop(true);
			if (currentMusicType == MusicType.Loop)
			{
				currentState = ProcessingState.PlayLastLoop;
			}
		}
		else
		{
			StartEvent(musicEvent);
		}
	}

	void StartEvent(MusicEvent musicEvent)
	{
		if (playState != PlayState.Play)
		{
			// After a pause or a stop the new music starts alone.
			previousAudioPlayingSource.Stop();
			currentAudioPlayingSource.Stop();
			playState = PlayState.Play;
			pauseFade.Set(1f);
		}

		currentMusicEvent.SetAudioPlayComplete(true);
		previousMusicEvent = currentMusicEvent;
		currentMusicEvent = musicEvent;
		nextMusicEvent = null;
		musicEvent.SetNextTriggerEventProcessed(true);

		bool immediate = musicEvent.GetEventMethodType() == EventMethodType.LoopImmediate
			|| musicEvent.GetEventMethodType() == EventMethodType.BridgeLoopImmediate || musicEvent.GetEventMethodType() == EventMethodType.OutroImmediate;

		if (musicEvent.GetUseBridge())
		{
			PlayClip(musicEvent.GetBridgeNumber(), MusicType.Bridge, musicEvent.GetFadeLength());
			currentState = immediate ? ProcessingState.PlayFadeBridgeLoopImmediately : ProcessingState.PlayBridge;
		}
		else if (musicEvent.GetUseOutro())
		{
			PlayClip(musicEvent.GetOutroNumber(), MusicType.Outro, musicEvent.GetFadeLength());
			currentState = immediate ? ProcessingState.PlayFadeOutroImmediately : ProcessingState.PlayOutro;
		}
		else
		{
			PlayClip(musicEvent.GetLoopNumber(), MusicType.Loop, musicEvent.GetFadeLength());
			currentState = immediate ? ProcessingState.PlayFadeLoopImmediately : ProcessingState.PlayFirstLoop;
		}
	}

	/// <summary>
	/// Starts the clip on the idle source and cross-fades to it; the source it replaces fades out
	/// from where it was, and a source still fading from before is cut.
	/// </summary>
	void PlayClip(int clipNumber, MusicType musicType, float fadeLength)
	{
		AudioSource fadingSource = currentAudioPlayingSource;
		previousAudioPlayingSource.Stop();
		currentAudioPlayingSource = previousAudioPlayingSource;
		previousAudioPlayingSource = fadingSource;

		previousFade.Set(fadingSource.isPlaying ? currentFade.value : 0f);
		previousFade.To(0f, fadeLength);
		currentFade.Set(0f);
		currentFade.To(1f, fadeLength);

		currentMusicType = musicType;
		currentAudioPlayingSource.clip = audioClipList[clipNumber];
		currentAudioPlayingSource.loop = false;
		ApplyVolumes();
		currentAudioPlayingSource.Play();
	}

	void SilenceSources()
	{
		previousAudioPlayingSource.Stop();
		if (playState == PlayState.Pause)
		{
			currentAudioPlayingSource.Pause();
		}
		else
		{
			currentAudioPlayingSource.Stop();
			currentMusicEvent.SetAudioPlayComplete(true);
			currentState = ProcessingState.NoMusicPlaying;
		}
	}

	void ApplyVolumes()
	{
		float gain = volumeFade.value * pauseFade.value;
		currentAudioPlayingSource.volume = gain * currentFade.value;
		previousAudioPlayingSource.volume = gain * previousFade.value;
	}

	// Runs on unscaled time, so the music goes on while the game is paused.
	void Update()
	{
		float deltaTime = Time.unscaledDeltaTime;

		volumeFade.Step(deltaTime);
		currentFade.Step(deltaTime);
		if (previousFade.Step(deltaTime))
		{
			previousAudioPlayingSource.Stop();
		}
		if (pauseFade.Step(deltaTime) && playState != PlayState.Play)
		{
			SilenceSources();
		}

		if (playState == PlayState.Play)
		{
			FollowClip();
		}
		ApplyVolumes();

		musicQueueManager.UpdatePlayingQueue(currentState, ref currentMusicQueue, ref previousMusicEvent, ref currentMusicEvent, ref nextMusicEvent,
			ref currentAudioPlayingSource, ref previousAudioPlayingSource, ref musicQueue1, ref musicQueue2, ref musicQueue3, ref audioClipList, ref DisplayDebug);
	}

	/// <summary>
	/// Near the end of the playing clip: a bridge blends into its loop, a waiting Post event blends
	/// in, and otherwise a loop that ended starts again and an outro that ended ends the music.
	/// </summary>
	void FollowClip()
	{
		AudioSource source = currentAudioPlayingSource;
		if (source.clip == null || currentState == ProcessingState.NoMusicPlaying)
		{
			return;
		}
		float timeLeft = source.isPlaying ? source.clip.length - source.time : 0f;

		if (currentMusicType == MusicType.Bridge)
		{
			if (timeLeft <= currentMusicEvent.GetFadeLength())
			{
				PlayClip(currentMusicEvent.GetLoopNumber(), MusicType.Loop, currentMusicEvent.GetFadeLength());
				currentState = (nextMusicEvent != null) ? ProcessingState.PlayLastLoop : ProcessingState.PlayLoop;
			}
		}
		else if (nextMusicEvent != null)
		{
			if (timeLeft <= nextMusicEvent.GetFadeLength())
			{
				StartEvent(nextMusicEvent);
			}
		}
		else if (!source.isPlaying)
		{
			if (currentMusicType == MusicType.Loop)
			{
				source.Play();
				currentState = ProcessingState.PlayLoop;
			}
			else
			{
				currentMusicEvent.SetAudioPlayComplete(true);
				currentState = ProcessingState.NoMusicPlaying;
			}
		}
	}
}
