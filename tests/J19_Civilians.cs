/*
 * Checks civilians: with the flag moved three units ahead, a civilian must chat while the flag is
 * down. Once the leader walks to the flag and raises it, the civilian must turn scared and move
 * more than two units right.
 */
using UnityEngine;
using Xunit;

public class J19_Civilians : CrowdLevelTest
{
	[Fact]
	public void J19_CiviliansChatUntilTheCrowdRaisesItsFlagThenFlee()
	{
		// The flag waits a few steps ahead of the leader.
		Load(Level, 1, () => GameObject.Find("Flag").transform.position += new Vector3(3f, 0f, 0f));
		AvoidPlayer civilian = Get<AvoidPlayer>("Civilian");
		bool chatted = false;
		for (int i = 0; i < 200 && !chatted; i++)
		{
			Engine.Step();
			chatted = civilian.chatty && civilian.anim.IsPlaying("civ_fem_chat");
		}
		Assert.True(chatted);
		Assert.False(CrowdManager.flagHeld(1));

		float x = civilian.transform.position.x;
		Walk(1f, 0.6f);
		Assert.True(CrowdManager.flagHeld(1));
		Engine.Run(1f);
		Assert.True(civilian.scared);
		Assert.True(civilian.transform.position.x > x + 2f);
	}
}
