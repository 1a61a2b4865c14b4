/*
 * Checks what a leader's death does. In one player the flag passes to a follower, which becomes
 * the Player, leads the two others and takes the stick once the flag is up. In two players the
 * first lone leader only goes down, and the second one's death ends the game.
 */
using UnityEngine;
using Xunit;

public class J15_LeaderSuccession : CrowdLevelTest
{
	[Fact]
	public void J15_ADeadLeadersFlagPassesToAFollowerWhoLeadsTheRest()
	{
		Load(Level);
		GameObject fallen = CrowdManager.currentLeader1.gameObject;
		Hit(fallen, 10f);
		// Ten damage leaves five health, so it is the second hit, a second later, that kills the
		// leader.
		Assert.Equal(5f, CrowdManager.followLeader1.health);
		Engine.Run(1f);
		Hit(fallen, 10f);

		Transform leader = CrowdManager.currentLeader1;
		Assert.NotSame(fallen.transform, leader);
		Assert.Equal("corpse", fallen.tag);
		Assert.Equal("Player", leader.tag);
		Assert.Same(leader, GameObject.Find("Flag1").transform.parent);
		Assert.True(CrowdManager.flagHeld(1));
		// Three followers, minus the one promoted to leader, leaves two.
		Assert.Equal(2, Tagged("follower1").Length);
		foreach (GameObject follower in Tagged("follower1"))
		{
			Assert.Same(leader, follower.GetComponent<FollowLeader>().player);
		}

		// The new leader takes the stick once it has raised the flag.
		float x = leader.position.x;
		Engine.Run(1f);
		Walk(1f, 1f);
		Assert.True(leader.position.x > x + 2f);
		InputDevice.SetAxis("HorizontalTarget", 1f);
		InputDevice.Hold("Fire1", 30);
		Engine.Run(0.5f);
		Assert.False(leader.GetComponent<FollowLeader>().dead);
	}

	[Fact]
	public void J15_InATwoPlayerGameTheFirstLeaderLeftAloneGoesDownAndTheSecondEndsTheGame()
	{
		Load(Level, 2);
		Assert.True(CrowdManager.multiPlayerGame);
		KillFollowers(1);
		Hit(GameObject.Find("Player 1"), 1000f);
		Assert.True(CrowdManager.oneDown);
		Assert.True(CrowdManager.instance().player1DeadCover.gameObject.activeSelf);
		Assert.False(CrowdManager.instance().gameOver);

		Hit(GameObject.Find("Player 2"), 1000f);
		Assert.True(CrowdManager.instance().gameOver);
	}
}
