/*
 * Tests the two vehicle chases, each riding on a gravity-free driver rigidbody that Drive pushes
 * along x. The truck test lays a stump every 6 units from x 10 and a tile spawn trigger at x 5. It
 * checks that tiles spawn ahead, that the first stump throws off a passenger, and that the later
 * stumps wreck the truck. The limo test lets a heavy cop car chase a target 4 units ahead of the
 * driver and checks that it is rammed dead between x 12 and 14.
 */
using UnityEngine;
using Xunit;

public class J26_TruckChase : LevelTest
{
	static void Stump(float x)
	{
		// Every one of the six gib slots points at the same single object, which is enough for a
		// stump to have gibs to throw.
		StumpDestroyer s = Trigger("Stump", new Vector3(x, 1f), typeof(AudioSource), typeof(StumpDestroyer)).GetComponent<StumpDestroyer>();
		s.gib1 = s.gib2 = s.gib3 = s.gib4 = s.gib5 = s.gib6 = Put("Gib", new Vector3(x, 1f), null, "Untagged", typeof(Rigidbody));
		Fill(s);
	}

	static GameObject Wheel(float x)
	{
		return Put("Wheel", new Vector3(x, 1f), null, "Untagged", typeof(CapsuleCollider), typeof(Rigidbody));
	}

	/// <summary>The driver holds the vehicle at a speed until it passes x.</summary>
	static void Drive(Rigidbody vehicle, float speed, float x)
	{
		// The velocity is set again each step, so collisions cannot slow the vehicle for long; the
		// loop ends only once x passes the mark, so callers pass a positive speed.
		while (vehicle.transform.position.x < x)
		{
			vehicle.velocity = new Vector3(speed, 0f, 0f);
			Engine.Step();
		}
	}

	[Fact]
	public void J26_TruckLaysTilesAheadAndLosesPassengersToStumpsUntilItExplodes()
	{
		GameObject driver = null;
		SuperTruckLogic truck = null;
		Heard[] riders = new Heard[2];
		PoolManager tiles = null;
		Engine.Build(() =>
		{
			Level();
			// The driver carries the vehicle's rigidbody and has gravity off, so Drive alone sets
			// its motion.
			driver = Put("Player Actor", new Vector3(0f, 1.5f), null, "Player", typeof(Rigidbody), typeof(BoxCollider), typeof(Heard));
			driver.GetComponent<Rigidbody>().useGravity = false;
			// The truck is a child of the driver and uses the driver's rigidbody, so it moves with
			// every Drive step.
			truck = Put("Truck", new Vector3(0f, 1.5f), driver.transform, "Untagged", typeof(BoxCollider), typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(SuperTruckLogic)).GetComponent<SuperTruckLogic>();
			truck._rigidbody = driver.GetComponent<Rigidbody>();
			truck.wheels = new[] { Wheel(-1f), Wheel(1f) };
			truck.passengerTethers = new SpringJoint[2];
			for (int i = 0; i < 2; i++)
			{
				// Riders start at x -0.5 and 0.5, tethered to the driver by spring joints the
				// truck holds in passengerTethers.
				GameObject rider = Solid("Passenger", new Vector3(-0.5f + i, 2.5f), Good, "follower1", typeof(Heard), typeof(SpringJoint));
				rider.GetComponent<SpringJoint>().connectedBody = driver.GetComponent<Rigidbody>();
				truck.passengerTethers[i] = rider.GetComponent<SpringJoint>();
				riders[i] = rider.GetComponent<Heard>();
			}
			Fill(truck);
			tiles = Make("PoolManager", typeof(PoolManager)).GetComponent<PoolManager>();
			tiles.SpawnDistance = 30f;
			tiles.ExistingTileLimit = 3;
			tiles.LastExistingTile = Make("FirstTile");
			tiles.PropaneTiles = new[] { Prefab("PropaneTile") };
			tiles.OneObstacleTiles = new[] { Prefab("StumpTile") };
			tiles.AreaLiberated = new GameObject("AreaLiberated");
			// Driving past x 5 enters this trigger, and the pool should then lay a StumpTile at x
			// 60 as the last tile.
			Trigger("SpawnTile", new Vector3(5f, 1.5f), typeof(SpawnTileScript));
			for (int i = 0; i < 4; i++)
				Stump(10f + 6f * i);
		});

		Rigidbody car = driver.GetComponent<Rigidbody>();
		Drive(car, 8f, 9f);
		Assert.Equal("StumpTile(Clone)", tiles.LastExistingTile.name);
		Assert.Equal(60f, tiles.LastExistingTile.transform.position.x);
		Assert.NotNull(riders[0].GetComponent<SpringJoint>());

		// Passing the first stump at x 10 must break rider 0's tether and launch it upward, while
		// the truck is not yet wrecked.
		Drive(car, 8f, 12f);
		Assert.Null(riders[0].GetComponent<SpringJoint>());
		Assert.True(riders[0].GetComponent<Rigidbody>().velocity.y > 5f);
		Assert.NotSame(truck.wreckedSprite, truck.GetComponent<SpriteRenderer>().sprite);

		// x 30 is beyond the last stump at 28. The truck must now show its wrecked sprite and lose
		// its wheels, the driver must die, and rider 1 must take 1000 damage.
		Drive(car, 8f, 30f);
		Assert.Same(truck.wreckedSprite, truck.GetComponent<SpriteRenderer>().sprite);
		Assert.True(truck.wheels[0] == null);
		Assert.True(driver.GetComponent<Heard>().died);
		Assert.Equal(1000f, riders[1].taken);
	}

	[Fact]
	public void J26_CopCarOvertakesTheLimoAndIsRammedToPieces()
	{
		GameObject driver = null, passenger = null;
		CopCarNavigator car = null;
		Engine.Build(() =>
		{
			Level();
			driver = Put("Player Actor", new Vector3(0f, 1.5f), null, "Player", typeof(Rigidbody), typeof(Heard));
			driver.GetComponent<Rigidbody>().useGravity = false;
			GameObject body = Trigger("Limo", new Vector3(0f, 1.5f), typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(SuperLimoLogic));
			body.GetComponent<BoxCollider>().size = new Vector3(2f, 1f, 1f);
			body.transform.parent = driver.transform;
			SuperLimoLogic limo = body.GetComponent<SuperLimoLogic>();
			limo._rigidbody = driver.GetComponent<Rigidbody>();
			limo.wheels = new[] { Wheel(-1f), Wheel(1f) };
			passenger = Solid("Passenger", new Vector3(0f, 2.5f), Good, "follower1", typeof(Heard), typeof(SpringJoint));
			passenger.GetComponent<SpringJoint>().connectedBody = driver.GetComponent<Rigidbody>();
			// Both tether slots hold the same joint, so one passenger stands for both.
			limo.passengerTethers = new[] { passenger.GetComponent<SpringJoint>(), passenger.GetComponent<SpringJoint>() };
			Fill(limo);
			GameObject cop = Put("CopCar", new Vector3(-6f, 1.5f), null, "Untagged", typeof(Rigidbody), typeof(BoxCollider), typeof(Seeker), typeof(AudioSource), typeof(CopCarNavigator));
			cop.layer = Bad;
			// Mass 50 with drag 3 and no gravity makes the cop car a heavy body that steers toward
			// its target.
			cop.GetComponent<Rigidbody>().mass = 50f;
			cop.GetComponent<Rigidbody>().drag = 3f;
			cop.GetComponent<Rigidbody>().useGravity = false;
			cop.GetComponent<BoxCollider>().size = new Vector3(2f, 1f, 1f);
			car = cop.GetComponent<CopCarNavigator>();
			car.health = 100f;
			car.limo = body;
			// The target is parented to the driver 4 units ahead of it, so the cop car keeps
			// chasing a point in front of the limo.
			car.target = Put("Ahead", new Vector3(4f, 1.5f), driver.transform).transform;
			Fill(car);
		});

		Drive(driver.GetComponent<Rigidbody>(), 3f, 12f);
		Assert.False(car.isDead);
		// Between x 12 and x 14 the limo must ram the car dead; the passenger then loses its
		// tether and the driver takes 1000.
		Drive(driver.GetComponent<Rigidbody>(), 3f, 14f);
		Assert.True(car.isDead);
		Assert.Same(car.wreckedSprite, car.carRenderer.sprite);
		Assert.Null(passenger.GetComponent<SpringJoint>());
		Assert.Equal(1000f, driver.GetComponent<Heard>().taken);
	}
}
