using UnityEngine;
using Xunit;

public class J12_LeaderControls : CrowdLevelTest
{
	[Fact]
	public void J12_TheLeaderRunsJumpsAndAimsFromTheStick()
	{
		Load(Level);
		Transform leader = CrowdManager.currentLeader1;
		Walk(1f, 1f);
		Assert.True(leader.position.x > 2f, "runs right: " + leader.position);

		InputDevice.Press("Jump");
		float top = 0f;
		for (int i = 0; i < 60; i++)
		{
			Engine.Step();
			top = Mathf.Max(top, leader.position.y);
		}
		Assert.True(top > 1.5f, "jumps to " + top);
		Assert.True(CrowdManager.followLeader1.grounded);

		// A running jump steers in the air (an impulse on each physics step, after the clamp to the
		// run speed) but does not fly: it keeps near the run speed and lands a few units on.
		AltMovement move = leader.GetComponent<AltMovement>();
		Rigidbody body = leader.GetComponent<Rigidbody>();
		InputDevice.SetAxis("Horizontal", 1f);
		Engine.Run(0.5f);
		float from = leader.position.x, airSpeed = 0f;
		int airFrames = 0;
		InputDevice.Press("Jump");
		for (int i = 0; i < 120 && (airFrames == 0 || !CrowdManager.followLeader1.grounded); i++)
		{
			Engine.Step();
			if (!CrowdManager.followLeader1.grounded)
			{
				airFrames++;
				airSpeed = Mathf.Max(airSpeed, new Vector3(body.velocity.x, 0f, body.velocity.z).magnitude);
			}
		}
		InputDevice.SetAxis("Horizontal", 0f);
		Assert.True(airFrames > 5 && CrowdManager.followLeader1.grounded, "in the air for " + airFrames + " frames, then lands");
		Assert.True(airSpeed <= 2f * move.runSpeed, "air speed " + airSpeed + " against a run speed of " + move.runSpeed);
		Assert.InRange(leader.position.x - from, 1f, 5f);
		Engine.Run(0.5f);

		// The aiming stick puts the target 7 units out on that side, and the reticle follows it.
		InputDevice.SetAxis("HorizontalTarget", -1f);
		Engine.Step(2);
		Transform reticle = CrowdManager.followLeader1.reticule;
		Assert.Equal(leader.position.x - 7f, reticle.position.x, 1);
		Assert.Equal(-1f, leader.localScale.x);
	}

	[Fact]
	public void J12_InATwoPlayerGameTheLeadersMarkersBlinkThenShowWhenHeStandsStill()
	{
		Load(Level, 2);
		Transform leader = CrowdManager.currentLeader1;
		PlayerVisibilityScript markers = null;
		Engine.Build(() =>
		{
			// Two levels below the leader, as the script looks for its player there.
			Transform holder = Put("Marker Holder", leader.position, leader).transform;
			GameObject marker = Put("Markers", leader.position, holder, "Untagged", typeof(Animator), typeof(PlayerVisibilityScript));
			markers = marker.GetComponent<PlayerVisibilityScript>();
			markers.PlayerNumber = 1;
			markers.SecondsTillDissappear = 1f;
			markers.SecondsToAppear = 0.5f;
			markers.Children = new[] { Put("P1", leader.position, marker.transform, "Untagged", typeof(SpriteRenderer)), Put("Arrow", leader.position, marker.transform, "Untagged", typeof(SpriteRenderer)) };
		});
		Engine.Step();
		Assert.True(markers.Children[0].activeSelf);
		Engine.Run(1.2f);
		Assert.False(markers.Children[0].activeSelf);
		Engine.Run(0.5f);
		Assert.True(markers.Children[0].activeSelf);
		Assert.True(markers.Children[1].activeSelf);
	}
}
