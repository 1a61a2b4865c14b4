/*
 * Checks liberation: walking up to the building lights the prompt. A Liberate press then raises
 * the crowd from three to eight followers, all led by the current leader, and the count text shows
 * 8.
 */
using UnityEngine;
using Xunit;

public class J16_Liberation : CrowdLevelTest
{
	[Fact]
	public void J16_LiberatingTheBuildingLetsOutNewFollowersForTheLeader()
	{
		Load(Level);
		Walk(1f, 1.6f);
		Assert.True(CrowdManager.followLeader1.LibarateHighlight.activeSelf);
		Assert.Equal(3, Tagged("follower1").Length);

		InputDevice.Press("Liberate");
		Engine.Run(5f);
		Assert.True(Get<LiberateBuilding>("Building").liberated);
		Assert.Equal(8, Tagged("follower1").Length);
		Assert.Equal("8", CrowdManager.instance().player1FollowerCountText.text);
		foreach (GameObject follower in Tagged("follower1"))
		{
			Assert.Same(CrowdManager.currentLeader1, follower.GetComponent<FollowLeader>().player);
		}
	}
}
