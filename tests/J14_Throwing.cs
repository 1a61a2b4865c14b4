using System.Linq;
using UnityEngine;
using Xunit;

public class J14_Throwing : CrowdLevelTest
{
	static int Ammo(string weapon)
	{
		return CrowdManager.instance().availableWeapons.First(w => w.name == weapon).ammo;
	}

	/// <summary>Taps fire and returns the thrown weapon of that name that flies from the leader, if any.</summary>
	static GameObject Throw(string weapon)
	{
		InputDevice.Press("Fire1");
		for (int i = 0; i < 40; i++)
		{
			Engine.Step();
			GameObject thrown = PoolMaster.GetPool("Projectiles").objects.FirstOrDefault(o => o.activeSelf && o.name == weapon && Vector3.Distance(o.transform.position, CrowdManager.currentLeader1.position) < 2f);
			if (thrown != null)
			{
				Engine.Run(1f);
				return thrown;
			}
		}
		Engine.Run(1f);
		return null;
	}

	[Fact]
	public void J14_TheLeaderThrowsBricksFromThePoolAndSpendsAmmo()
	{
		Load(Level);
		Assert.Equal("Brick", CrowdManager.selectedWeapon);
		Assert.NotNull(Throw("Brick"));
		Assert.Equal(19, Ammo("Brick"));
		Assert.Equal("19", Get<UnityEngine.UI.Text>("AmmoText").text);

		// Every brick in flight: the throw spends its ammo, gets nothing from the pool, and the
		// next throw works once the bricks are back.
		for (int x = 30; PoolMaster.SpawnReference("Projectiles", "Brick", new Vector3(x, 40f, -5f)) != null; x += 2)
		{
		}
		Assert.Null(Throw("Brick"));
		Assert.Equal(18, Ammo("Brick"));
		Engine.Run(3f);
		Assert.NotNull(Throw("Brick"));
		Assert.Equal(17, Ammo("Brick"));
	}

	[Fact]
	public void J14_EmptyWeaponsAreSkippedAndUnlimitedOnesNeverRunOut()
	{
		Load(Level);
		// As the menu's unlocks do: -1 on an empty slot makes it unlimited.
		CrowdManager.AddAmmoFor("Snowball", -1);
		CrowdManager.AddAmmoFor("Brick", -19);
		Assert.NotNull(Throw("Brick"));
		Assert.Equal(0, Ammo("Brick"));
		Assert.Equal("Snowball", CrowdManager.selectedWeapon);
		Assert.NotNull(Throw("Snowball"));
		Assert.NotNull(Throw("Snowball"));
		Assert.Equal(-1, Ammo("Snowball"));
		Assert.Equal("∞", Get<UnityEngine.UI.Text>("AmmoText").text);
	}

	[Fact]
	public void J14_HoldingFireChargesTheNextPunchIntoAnUppercut()
	{
		Load(Level);
		FollowLeader leader = CrowdManager.followLeader1;
		InputDevice.Hold("Fire1", 30);
		Engine.Step(30);
		Assert.NotEqual(2f, leader.currentCombo);
		InputDevice.Hold("Fire1", 45);
		Engine.Step(45);
		Assert.Equal(2f, leader.currentCombo);
	}

	[Fact]
	public void J14_ASecondCrowdManagerIsDroppedAndTheLiveOneKeepsThrowing()
	{
		Load(Level);
		CrowdManager live = CrowdManager.instance();
		new GameObject("Second Crowd", typeof(CrowdManager));
		Engine.Step();
		Assert.Same(live, CrowdManager.instance());
		Assert.Equal("Brick", CrowdManager.selectedWeapon);
		Assert.NotNull(Throw("Brick"));
	}
}
