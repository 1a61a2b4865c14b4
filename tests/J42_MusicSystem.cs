/*
 * Three tests drive MusicManager through SongSeedUniversalTrigger seeds and a test panel, and
 * judge what is heard by the loudest AudioSource that is playing. The first clicks a panel button
 * to start a loop. The second starts one loop, queues a bridge and a second loop from a
 * Player-tagged trigger zone, then stops on the S key with a fade. The third runs in a temporary
 * directory so it can read the run log the manager writes.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class J42_MusicSystem : TestBase
{
	/// <summary>
	/// Every seed gets a blend time of 0.25 s, and the caller sets whatever number fields it needs
	/// on the seed returned.
	/// </summary>
	static SongSeedUniversalTrigger Seed(GameObject on, MusicManager music, TriggerVia via, MusicFunction function)
	{
		SongSeedUniversalTrigger seed = on.AddComponent<SongSeedUniversalTrigger>();
		seed.musicManager = music;
		seed.trigger = via;
		seed.function = function;
		seed.blendTime = 0.25f;
		return seed;
	}

	/// <summary>
	/// Among the playing sources, the higher volume wins and a tie keeps the first one found; if
	/// none is playing, the result is "silence".
	/// </summary>
	static string Loudest(MusicManager music)
	{
		AudioSource best = null;
		foreach (AudioSource s in music.GetComponents<AudioSource>())
			if (s.isPlaying && (best == null || s.volume > best.volume))
				best = s;
		return best == null ? "silence" : best.clip.name;
	}

	[Fact]
	public void J42_AClickOnTheTestPanelsLoopButtonStartsThatLoop()
	{
		MusicManager music = null;
		Engine.Build(() =>
		{
			music = Make("Music", typeof(MusicManager)).GetComponent<MusicManager>();
			music.audioClipList = new[] { new AudioClip("Intro", 2), new AudioClip("Bridge", 1), new AudioClip("Outro", 1), new AudioClip("Loop01", 2) };
			Put("Panel", Vector3.zero, music.transform, "Untagged", typeof(SystemTester));
		});
		Engine.Run(0.5f);
		Assert.Equal("silence", Loudest(music));
		InputDevice.Click("LP01"); // LoopPost of track 3
		Engine.Run(0.5f);
		Assert.Equal("Loop01", Loudest(music));
	}

	[Fact]
	public void J42_ALoopGoesThroughABridgeToAnotherLoopAfterItEndsThenFadesToAStop()
	{
		MusicManager music = null;
		GameObject zone = null;
		Engine.Build(() =>
		{
			music = Make("Music", typeof(MusicManager)).GetComponent<MusicManager>();
			music.audioClipList = new[] { new AudioClip("LoopA", 2), new AudioClip("Bridge", 1), new AudioClip("LoopB", 2) };
			Seed(music.gameObject, music, TriggerVia.Start, MusicFunction.LoopImmediate).loopNumber = 0;
			zone = Trigger("Zone", Vector3.zero);
			SongSeedUniversalTrigger enter = Seed(zone, music, TriggerVia.OnTriggerEnter, MusicFunction.BridgeLoopPost);
			enter.colliderMatches = ColliderMatching.ByColliderTag;
			enter.tagName = "Player";
			// Loop 0, bridge 1 and loop 2 are positions in audioClipList, which is why the queue
			// names LoopA, Bridge and LoopB.
			enter.bridgeNumber = 1;
			enter.loopNumber = 2;
			Seed(music.gameObject, music, TriggerVia.InputGetKeyDown, MusicFunction.Stop).keyCode = KeyCode.S;
		});
		// The player starts at z=9, outside the zone's unit box at the origin, so nothing fires
		// until the player is moved in.
		Heard player = Body("Player", "Player", new Vector3(0, 0, 9), typeof(Heard)).GetComponent<Heard>();

		Engine.Run(0.5f);
		Assert.Equal("LoopA", Loudest(music));
		Assert.Equal("", music.musicQueue1);
		player.transform.position = zone.transform.position;
		Engine.Run(0.5f);
		// Entering the zone queues the bridge and the next loop but leaves LoopA playing.
		Assert.Equal("LoopA", Loudest(music));
		Assert.Equal("BridgeLoopPost-Bridge-Bridge-Length-1", music.musicQueue1);
		Assert.Equal("BridgeLoopPost-Loop-LoopB-Length-2", music.musicQueue2);
		// The bridge is loudest by 1.5 s, LoopB by 2.5 s, and LoopB is still loudest at 5 s.
		Engine.Run(1f);
		Assert.Equal("Bridge", Loudest(music));
		Engine.Run(1f);
		Assert.Equal("LoopB", Loudest(music));
		Engine.Run(2.5f);
		Assert.Equal("LoopB", Loudest(music));

		InputDevice.PressKey(KeyCode.S);
		Engine.Run(0.1f);
		// A tenth of a second into the stop, the two sources' volumes together fall between fully
		// on and fully off; by 0.4 s nothing plays and the state is NoMusicPlaying.
		Assert.InRange(music.GetComponents<AudioSource>()[0].volume + music.GetComponents<AudioSource>()[1].volume, 0.1f, 0.9f);
		Engine.Run(0.3f);
		Assert.Equal("silence", Loudest(music));
		Assert.Equal(MusicTypes.ProcessingState.NoMusicPlaying, music.currentState);
	}

	[Fact]
	public void J42_AnEventForAMissingClipIsRefusedAndTheRunLogSaysSo()
	{
		// The log is read by a relative name, so the working directory moves to a new temporary
		// folder; the finally block restores it and deletes the folder even when an assertion
		// fails.
		string dir = Directory.CreateTempSubdirectory("j42").FullName, was = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(dir);
		try
		{
			MusicManager music = null;
			Engine.Build(() =>
			{
				music = Make("Music", typeof(MusicManager)).GetComponent<MusicManager>();
				music.audioClipList = new[] { new AudioClip("LoopA", 2) };
				music.testRunName = "Run7";
				music.showDebug = music.saveDebugToLogFile = true;
				Seed(music.gameObject, music, TriggerVia.InputGetMouseButtonDown, MusicFunction.LoopImmediate).mouseButton = MouseButton.LeftClick;
			});
			// Calling LoopImmediate directly on the one-clip list must leave silence.
			music.LoopImmediate(0.25f, 3);
			Engine.Step();
			Assert.Equal("silence", Loudest(music));
			// A left-click seed does not answer the right button, and starts loop 0 on the left one.
			InputDevice.Press("Mouse1");
			Engine.Step();
			Assert.Equal("silence", Loudest(music));
			InputDevice.Press("Mouse0");
			Engine.Step();
			Assert.Equal("LoopA", Loudest(music));
			string log = File.ReadAllText("Test_Results.txt");
			// Both expected log lines carry the run name Run7.
			Assert.Contains(" Run7: Music event not valid: LoopImmediate", log);
			Assert.Contains(" Run7: LoopImmediate loop 0 ", log);
		}
		finally
		{
			Directory.SetCurrentDirectory(was);
			Directory.Delete(dir, true);
		}
	}
}
