/*
 * Checks arena waves: an arena trigger backed by a pool of smart cops does nothing until the
 * leader enters. On entry it spawns five cops at level 2.5 and walls the crowd in. Once they die
 * it removes itself, raises the level and lets the next arena start.
 */
using UnityEngine;
using Xunit;

public class J22_ArenaWaves : LevelTest
{
	[Fact]
	public void J22_LeaderEnteringTheArenaSpawnsOneWavePerLevelAndWallsTheCrowdIn()
	{
		GameObject player = null;
		InstanceController arena = null, next = null;
		GameManager.currentLevel = 2.5f;
		Engine.Build(() =>
		{
			Level();
			Pool("Bad Guys", SmartCop(0f), 6);
			player = Solid("Leader", new Vector3(10f, 0.5f), Good, "Player");
			arena = Trigger("Arena", new Vector3(20f, 0.5f), typeof(InstanceController)).GetComponent<InstanceController>();
			arena.instanceTrigger = arena.GetComponent<BoxCollider>();
			arena.xBounds = new[] { -15f, 15f };
			Vector3[] patrol = { new Vector3(8f, 0f, 0f) };
			arena.spawnContents = new[]
			{
				new InstanceSpawn { kind = "SmartRiotCop", amount = 3, location = new Vector3(5f, 0f, 0f), patrol = patrol },
				new InstanceSpawn { kind = "SmartRiotCop", amount = 2, location = new Vector3(5f, 0f, 0f), patrol = patrol },
				new InstanceSpawn { kind = "SmartRiotCop", amount = 4, location = new Vector3(5f, 0f, 0f), patrol = patrol },
			};
			next = Trigger("Arena 2", new Vector3(60f, 0.5f), typeof(InstanceController)).GetComponent<InstanceController>();
			next.instanceTrigger = next.GetComponent<BoxCollider>();
			next.xBounds = new[] { -15f, 15f };
			next.spawnContents = new[] { new InstanceSpawn { kind = "SmartRiotCop", amount = 1, location = new Vector3(5f, 0f, 0f) } };
		});
		Engine.Step(5);
		// Five steps with the leader outside the trigger must spawn nothing.
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));

		player.transform.position = new Vector3(20f, 0.5f, 0f);
		Engine.Step(5);
		Assert.Same(arena, GameManager.currentInstance);
		GameObject[] cops = GameObject.FindGameObjectsWithTag("enemy");
		Assert.Equal(5, cops.Length);
		// 28 is the arena's x of 20 plus the patrol point's 8.
		Assert.All(cops, c => Assert.Equal(28f, c.GetComponent<SmartCopBehavior>().target.position.x));
		// The walls sit 4.5 units either side of the arena's x of 20, at 15.5 and 24.5.
		Assert.Equal(15.5f, CrowdManager.minX);
		Assert.Equal(24.5f, CrowdManager.maxX);

		// Once its cops are dead, the arena ends by itself: bounds freed, level raised, and the next arena can start.
		foreach (GameObject cop in cops)
			cop.SendMessage("AttackHit", 100);
		Engine.Run(2f);
		// Unity's == is used because a destroyed arena compares equal to null.
		Assert.True(arena == null);
		Assert.Null(GameManager.currentInstance);
		Assert.Equal(Mathf.Infinity, CrowdManager.maxX);
		// Worked through: five cops add 0.5 to 2.5, giving 3.0, and 3.0 times 1.3 is 3.9.
		Assert.Equal(3.9f, GameManager.currentLevel, 3); // 2.5, a tenth a cop, then 1.3 times
		player.transform.position = new Vector3(60f, 0.5f, 0f);
		Engine.Step(5);
		Assert.Same(next, GameManager.currentInstance);
	}
}
