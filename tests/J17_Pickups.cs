/*
 * Checks that running over the brick pickup raises brick ammo to 35, shows the leader's brick icon
 * and hides the pickup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J17_Pickups : CrowdLevelTest
{
	[Fact]
	public void J17_RunningOverABrickPickupAddsBricks()
	{
		Load(Level);
		GameObject pickup = GameObject.Find("Brick Pickup");
		Walk(1f, 1f);
		Assert.Equal(35, CrowdManager.instance().availableWeapons.First(w => w.name == "Brick").ammo);
		Assert.True(CrowdManager.currentLeader1.Find("BrickIcon").gameObject.activeSelf);
		Assert.False(pickup.activeSelf);
		// The ammo text catches up one step later.
		Engine.Step();
		Assert.Equal("35", Get<UnityEngine.UI.Text>("AmmoText").text);
	}
}
