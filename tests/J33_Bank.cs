/*
 * Two tests drive the bank elevator ride in a scene from BuildBank, which wires one BankController
 * to the floor logic, a drone in a hidden threat group and an inactive office mech. On the top
 * floor the ride closes, sends GoUp to the parallax and brings out the mech, and about 33 seconds
 * after the mech is destroyed the armory is told to end the level. On a lower floor the ride waits
 * until a straggling follower is in its box, then shows the drone, and eight seconds after the
 * drone is destroyed the first floor is on and the floor count has advanced.
 */
using UnityEngine;
using Xunit;

public class J33_Bank : TestBase
{
	BankController bank;
	FullBuildingLogic building;
	Heard armory;
	BGEDroneScript drone;

	/// <summary>
	/// The floor passed in becomes currentFloor: 3 gives the top-floor ride with the mech, and 0
	/// gives a lower-floor ride with the drone.
	/// </summary>
	void BuildBank(int floor)
	{
		Engine.Build(() =>
		{
			// Heard records each message it gets, so the test can check when publicLevelEnder
			// arrives.
			armory = Make("ArmoryInstance", typeof(Heard)).GetComponent<Heard>();
			Body("Player", "Player", new Vector3(-3, 0.5f, 0));
			Put("Flag", new Vector3(-3, 0.5f, 0), null, "LeaderFlag");
			building = Make("FullBuildingController", typeof(Animator), typeof(FullBuildingLogic)).GetComponent<FullBuildingLogic>();
			building.floorSet = new[] { Make("Floor1"), Make("Floor2"), Make("Floor3") };
			building.currentFloor = floor;
			building.totalFloorCleaners = Make("Cleaners");
			building.bank1anim = building.bank2anim = building.bank3anim = building.GetComponent<Animator>();
			GameObject b = Trigger("Bank2", Vector3.zero, typeof(Animator), typeof(AudioSource), typeof(BankController));
			// A box 10 wide centred at the origin spans x from -5 to 5, so it holds the player at
			// -3 and the straggler at -2, but not the straggler at -20.
			b.GetComponent<BoxCollider>().size = new Vector3(10, 2, 4);
			bank = b.GetComponent<BankController>();
			bank.readyToGo = true;
			bank.bankNumber = 2;
			// The four animator fields share one Animator, so leftDoor.GetBool("Open") reads
			// whatever the ride set on any of them.
			bank.surroundingShaft = bank.elevatorGear = bank.leftDoor = bank.rightDoor = b.GetComponent<Animator>();
			bank.backgroundAS = bank.otherAS = b.GetComponent<AudioSource>();
			bank.clips = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
			bank.parallax = Make("Parallax", typeof(Heard));
			bank.cleaners = Make("Ride Cleaners");
			// These start inactive so the tests can see which of them the ride turns on.
			foreach (GameObject g in new[] { building.floorSet[0], building.floorSet[1], building.floorSet[2], building.totalFloorCleaners, bank.cleaners })
				g.SetActive(false);
			bank.threat = Make("Threat");
			drone = Put("Drone", new Vector3(8, 3, 0), bank.threat.transform, "Untagged", typeof(SpriteRenderer), typeof(Animator), typeof(BGEDroneScript)).GetComponent<BGEDroneScript>();
			drone.Health = 5;
			drone.SmallExplosion = drone.ZapObject = drone.LeftGib = drone.RightGib = Prefab("Gib", typeof(Rigidbody));
			drone.ZapSpawnPoint = drone.transform;
			bank.threat.SetActive(false);
			GameObject m = Put("Office Mech", new Vector3(2, 1, 0), null, "Untagged", typeof(BoxCollider), typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(BGEMechScript));
			BGEMechScript mech = m.GetComponent<BGEMechScript>();
			mech.Health = 20;
			mech.Clips = new AudioClip[8];
			mech.MechParts = new SpriteRenderer[0];
			mech.BigExplosion = Prefab("Explosion");
			mech.DeprisParts = new[] { Prefab("Wreck", typeof(AudioSource)) };
			m.SetActive(false);
			bank.mech = m;
		});
	}

	[Fact]
	public void J33_TheTopFloorRideBringsTheOfficeMechAndThenEndsTheLevel()
	{
		Menu();
		BuildBank(3);
		Engine.Step(3);
		Assert.False(bank.readyToGo);
		Assert.False(bank.leftDoor.GetBool("Open"));
		Assert.Equal(new[] { "GoUp" }, bank.parallax.GetComponent<Heard>().got);
		Assert.True(bank.mech.activeSelf);
		Assert.False(bank.threat.activeSelf);

		// A 30-point hit is more than the mech's health of 20.
		bank.mech.SendMessage("AttackHit", 30);
		Assert.Contains("IsDead", bank.mech.GetComponent<Animator>().triggers);
		bank.mech.SendMessage("ExplosionDeath");
		Engine.Step(1);
		Assert.True(bank.mech == null);
		Assert.NotNull(GameObject.Find("Wreck(Clone)"));

		// The armory must hear nothing after 32.5 s and get publicLevelEnder within the next
		// second.
		Engine.Run(32.5f);
		Assert.Empty(armory.got);
		Engine.Run(1);
		Assert.Equal(new[] { "publicLevelEnder" }, armory.got);
	}

	[Fact]
	public void J33_LowerRidesWaitForStragglersThenSendDronesAndShowTheNextFloor()
	{
		BuildBank(0);
		GameObject straggler = Body("Follower", "follower1", new Vector3(-20, 0.5f, 0));
		Engine.Step(3);
		Assert.True(bank.readyToGo);
		straggler.transform.position = new Vector3(-2, 0.5f, 0);
		Engine.Step(3);
		Assert.False(bank.readyToGo);
		Assert.True(drone.gameObject.activeInHierarchy);
		Assert.False(bank.mech.activeSelf);

		// The drone has only 5 health, but it survives the first hit and is destroyed only after
		// the second.
		drone.SendMessage("AttackHit", 30);
		Engine.Step(1);
		Assert.False(drone == null);
		drone.SendMessage("AttackHit", 30);
		Engine.Step(1);
		Assert.True(drone == null);

		Engine.Run(8);
		Assert.True(building.floorSet[0].activeSelf);
		Assert.Equal(1, building.currentFloor);
		Assert.Empty(armory.got);
	}
}
