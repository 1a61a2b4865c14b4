using UnityEngine;
using Xunit;

public class J41_LevelMusic : CrowdLevelTest
{
	[Fact]
	public void J41_FightingRaisesTheMusicCalmLowersItTheBossTrackStaysAndGameOverPlaysTheLoseMusic()
	{
		Load(Level);
		MusicBox music = Get<MusicBox>("MusicBox");
		Assert.Equal("Calm", music.sourceA.clip.name);
		Assert.True(music.sourceA.isPlaying);

		// A blow on a riot cop brings in the fighting track, faded in over the calm one.
		Hit(GameObject.Find("Riot Cop"), 1f);
		Engine.Run(2f);
		Assert.Equal(2, music.currentTrack);
		Assert.Equal("Fighting", music.sourceB.clip.name);
		Assert.Equal(1f, music.sourceB.volume);
		Assert.Equal(0f, music.sourceA.volume);

		// Ten quiet seconds let it step down a track.
		Engine.Run(12f);
		Assert.Equal(1, music.currentTrack);

		// The boss track alone plays on, however quiet it gets.
		MusicBox.BossFight();
		Engine.Run(12f);
		Assert.Equal("Boss", music.sourceA.clip.name);
		Assert.Equal(1f, music.sourceA.volume);
		Assert.False(music.sourceB.isPlaying);

		KillFollowers(1);
		Hit(CrowdManager.currentLeader1.gameObject, 1000f);
		Assert.Equal("LoseSting", music.sourceA.clip.name);
		Engine.Run(1f);
		Assert.Equal("Lost", music.sourceA.clip.name);
		Assert.True(music.sourceA.loop && music.sourceA.isPlaying);
	}
}
