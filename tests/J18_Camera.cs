using UnityEngine;
using Xunit;

public class J18_Camera : CrowdLevelTest
{
	[Fact]
	public void J18_TheCameraFollowsTheLeaderRumblesOnImpactsAndScrollsTheBackground()
	{
		Load(Level);
		Transform cameraman = GameObject.Find("Cameraman").transform;
		Walk(1f, 1.5f);
		Engine.Run(0.5f);
		Assert.InRange(cameraman.position.x, CrowdManager.currentLeader1.position.x - 0.2f, CrowdManager.currentLeader1.position.x + 0.2f);
		Assert.True(GameObject.Find("Far").transform.position.x < GameObject.Find("Street").transform.position.x - 1f);

		// A heavy prop that lands shakes the camera and rumbles the pads.
		GameObject crate = new GameObject("Crate", typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(rumbleOnCollide));
		crate.transform.position = CrowdManager.currentLeader1.position + new Vector3(2f, 3f, -2f);
		Engine.Run(1f);
		Assert.True(crate.GetComponent<rumbleOnCollide>().hasRumbled);
		Assert.True(Rewired.ReInput.players.GetPlayer(0).GetVibration(0) > 0f);
		Assert.NotEqual(Vector3.zero, GameObject.Find("Main Camera").transform.localPosition);
	}

	[Fact]
	public void J18_TheCameraPlaysElevatorMusicInTheElevatorAndKeepsItsXWhenHeld()
	{
		// The elevator option: x -0.29 to 10.3 is the first elevator, past 11.6 the hallway.
		Load(Level, 1, () => Get<followPlayer>("Cameraman").elevator = true);
		followPlayer follow = Get<followPlayer>("Cameraman");
		MusicBox music = Get<MusicBox>("MusicBox");
		Assert.True(follow.elevatorMusicOn);
		Assert.Equal(0, music.currentTrack);
		Walk(1f, 4f);
		Assert.False(follow.elevatorMusicOn);
		Assert.Equal(1, music.currentTrack);

		follow.holdXStill = true;
		float x = follow.transform.position.x;
		Walk(-1f, 1f);
		Assert.Equal(x, follow.transform.position.x);
	}
}
