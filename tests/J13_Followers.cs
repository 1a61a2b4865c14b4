using UnityEngine;
using Xunit;

public class J13_Followers : CrowdLevelTest
{
	[Fact]
	public void J13_FollowersComeAfterTheLeaderGoToTheReticleAndFightCops()
	{
		Load(Level);
		Transform leader = CrowdManager.currentLeader1;
		Walk(1f, 1.5f);
		Engine.Run(3f);
		foreach (GameObject follower in Tagged("follower1"))
		{
			Assert.InRange(follower.transform.position.x, leader.position.x - 5f, leader.position.x + 1f);
		}

		// The follow trigger with the aiming stick sends them to the reticle, 7 units ahead.
		InputDevice.SetAxis("HorizontalTarget", 1f);
		InputDevice.SetButton("LeftTriggerFollow", true);
		Engine.Run(3f);
		InputDevice.SetButton("LeftTriggerFollow", false);
		InputDevice.SetAxis("HorizontalTarget", 0f);
		foreach (GameObject follower in Tagged("follower1"))
		{
			Assert.True(follower.transform.position.x > leader.position.x + 4f, follower.name + " " + follower.transform.position + " leader " + leader.position);
		}

		// Near the riot cops, the followers pick fights on their own.
		Walk(1f, 3f);
		Engine.Run(8f);
		Assert.Contains(Object.FindObjectsOfType<CopBehavior>(), cop => cop.health < 25f || cop.dead);
	}
}
