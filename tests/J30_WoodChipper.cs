/*
 * Tests the Gacy gang boss level. In the first test, the player stands at x 10 inside both the
 * chipper reveal trigger and a tree trap. The hidden chipper is switched on and rolls forward,
 * while the tree's log, hanging 1.7 units up at x 0, is released after 0.2 seconds. The test
 * checks that the log kills the chipper, which then stops, and that the leader and the follower it
 * spawned are all gone. The second test checks that an idle leader moves only once the player's
 * flag is within its 12-unit x range.
 */
using UnityEngine;
using Xunit;

public class J30_WoodChipper : TestBase
{
	[Fact]
	public void J30_LogsFallOnTheRevealedChipperWhichDiesAndTheGangGoes()
	{
		WoodChipperScript chipper = null;
		Engine.Build(() =>
		{
			Menu();
			// Hidden until the reveal switches it on.
			GameObject c = Put("Gacy Wood Chipper", Vector3.zero, null, "floor", typeof(BoxCollider), typeof(WoodChipperScript));
			// The chipper is on the Ignore Raycast layer and tagged "floor".
			c.layer = LayerMask.NameToLayer("Ignore Raycast");
			c.GetComponent<BoxCollider>().size = new Vector3(4, 1, 4);
			chipper = c.GetComponent<WoodChipperScript>();
			chipper.Health = 100;
			chipper.Speed = 1;
			// It starts inactive, so only the reveal trigger at the player's position can turn it
			// on.
			c.SetActive(false);
			Body("Player", "Player", new Vector3(10, 0, 0));
			Trigger("Reveal", new Vector3(10, 0, 0), typeof(RevealWoodChipper)).GetComponent<RevealWoodChipper>().WoodChipper = c;

			// A tree whose trap the player stands in; its log hangs over the chipper's road.
			GameObject tree = Trigger("Tree", new Vector3(10, 0, 0), typeof(AudioSource), typeof(GacyGangTreeScript));
			GameObject log = Put("Log", new Vector3(0, 1.7f, 0), tree.transform, "Untagged", typeof(Rigidbody), typeof(BoxCollider), typeof(CapsuleCollider), typeof(AudioSource), typeof(LogCollisionScript));
			// The log stays kinematic until the trap drops it; a 500 mass gives it weight once it
			// falls.
			log.GetComponent<Rigidbody>().isKinematic = true;
			log.GetComponent<Rigidbody>().mass = 500;
			Put("gg_treefall", log.transform.position, log.transform, "Untagged", typeof(SpriteRenderer));
			GacyGangTreeScript trap = tree.GetComponent<GacyGangTreeScript>();
			trap.TreeSegments = new[] { log };
			trap.DustSegments = new GameObject[0];
			// The trap fires 0.2 seconds after the player is inside it.
			trap.Countdown = 0.2f;
			trap.SFXClips = new[] { new AudioClip(), new AudioClip() };
			LogCollisionScript falling = log.GetComponent<LogCollisionScript>();
			falling.Dust = Put("Dust", log.transform.position, log.transform);
			falling.Box = log.GetComponent<BoxCollider>();
			// The log's box is a trigger and its capsule is a separate collider, so the log
			// detects what it lands on through the box.
			falling.Box.isTrigger = true;
			falling.Capsule = log.GetComponent<CapsuleCollider>();

			GameObject follower = Prefab("Gacy Follower", typeof(Animator), typeof(AudioSource), typeof(GacyGangScript));
			follower.GetComponent<GacyGangScript>().EnemyRank = GacyGangScript.GacyEnemy.GacyFollower;
			follower.GetComponent<GacyGangScript>().IsInBossLevel = true;
			follower.GetComponent<GacyGangScript>().Health = 10;
			GameObject gacy = Put("Gacy", new Vector3(40, 0, 0), null, "GacyLeader", typeof(Animator), typeof(AudioSource), typeof(GacyGangScript));
			Put("Flag", gacy.transform.position, gacy.transform);
			GacyGangScript leader = gacy.GetComponent<GacyGangScript>();
			leader.IsInBossLevel = true;
			leader.Health = 10;
			// With one follower, the leader plus its spawned follower make the two gang scripts
			// counted after ten steps.
			leader.NumOfFollowers = 1;
			leader.Follower = follower;
			leader.FollowerSpawnPoint = gacy.transform;
			leader.Clips = follower.GetComponent<GacyGangScript>().Clips = new AudioClip[3];
		});

		Engine.Step(10);
		Assert.True(chipper.transform.position.x > 0);
		// Two gang members must exist before the chipper dies, and none afterwards.
		Assert.Equal(2, Object.FindObjectsOfType<GacyGangScript>().Length);
		Engine.Run(0.6f);
		Assert.True(chipper.IsDead);
		float x = chipper.transform.position.x;
		Engine.Step(2);
		// Once dead, the chipper must not move: its x is unchanged two steps later.
		Assert.Equal(x, chipper.transform.position.x);
		Assert.Empty(Object.FindObjectsOfType<GacyGangScript>());
	}

	[Fact]
	public void J30_AnIdleGangLeaderWalksUpOnceThePlayerComesInRange()
	{
		GameObject flag = null;
		GacyGangScript leader = null;
		Engine.Build(() =>
		{
			Menu();
			flag = Put("Player Flag", new Vector3(-20, 0, 0), null, "LeaderFlag");
			GameObject gacy = Put("Gacy", Vector3.zero, null, "GacyLeader", typeof(Animator), typeof(AudioSource), typeof(GacyGangScript));
			Put("Flag", gacy.transform.position, gacy.transform);
			leader = gacy.GetComponent<GacyGangScript>();
			// The flag at x -20 is 20 units away, beyond the 12-unit range, so the leader stays at
			// x 0.
			leader.XRange = 12;
			leader.Speed = 1.5f;
			leader.Health = 10;
			leader.Clips = new AudioClip[3];
		});
		// Out of range the leader stands still; in range it walks up to the player.
		Engine.Run(0.5f);
		Assert.Equal(0f, leader.transform.position.x);
		// Moving the flag to x -8 brings it within 8 units, inside the range, and at speed 1.5 the
		// leader must pass x -0.5 within a second.
		flag.transform.position = new Vector3(-8, 0, 0);
		Engine.Run(1f);
		Assert.True(leader.transform.position.x < -0.5f, "at " + leader.transform.position);
	}
}
