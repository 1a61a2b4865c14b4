using UnityEngine;

/// <summary>
/// A liberated building's door. While shouldSpawn is set it lets out numToSpawn new followers, one
/// every spawnTime seconds, from the "Good Guys" pool. ChangeNumber sets up another run.
/// </summary>
public class spawnGoodGuy : MonoBehaviour
{
	public bool shouldSpawn;
	public int numToSpawn = 5;
	public float spawnTime = 0.5f;

	int spawned;
	float timer;

	public void ChangeNumber(int number)
	{
		numToSpawn = number;
		spawned = 0;
	}

	public void Update()
	{
		if (!shouldSpawn || spawned >= numToSpawn)
			return;
		timer -= Time.deltaTime;
		if (timer > 0)
			return;
		timer = spawnTime;
		if (PoolMaster.SpawnReference("Good Guys", "Good Guy or Gal", transform.position, Quaternion.identity) != null)
		{
			spawned++;
			CrowdManager.RefreshPlayerCount();
		}
	}
}
