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

		// The aiming stick puts the target 7 units out on that side, and the reticle follows it.
		InputDevice.SetAxis("HorizontalTarget", -1f);
		Engine.Step(2);
		Transform reticle = CrowdManager.followLeader1.reticule;
		Assert.Equal(leader.position.x - 7f, reticle.position.x, 1);
		Assert.Equal(-1f, leader.localScale.x);
	}
}
