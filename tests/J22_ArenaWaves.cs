using UnityEngine;
using Xunit;

public class J22_ArenaWaves : LevelTest
{
	[Fact]
	public void J22_LeaderEnteringTheArenaSpawnsOneWavePerLevelAndWallsTheCrowdIn()
	{
		GameObject player = null;
		InstanceController arena = null;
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
		});
		Engine.Step(5);
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));

		player.transform.position = new Vector3(20f, 0.5f, 0f);
		Engine.Step(5);
		Assert.Same(arena, GameManager.currentInstance);
		GameObject[] cops = GameObject.FindGameObjectsWithTag("enemy");
		Assert.Equal(5, cops.Length);
		Assert.All(cops, c => Assert.Equal(28f, c.GetComponent<SmartCopBehavior>().target.position.x));
		Assert.Equal(15.5f, CrowdManager.minX);
		Assert.Equal(24.5f, CrowdManager.maxX);
	}
}
