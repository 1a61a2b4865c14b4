using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Named pools of ready-made objects. A scene holds a PoolMaster with its pool list; when it starts,
/// each pool is filled with inactive copies of its prefabs, named as the prefab. SpawnReference
/// hands out a free copy, placed and activated, or null when that pool has none free. Objects go
/// back to their pool by being deactivated. Die forgets the pools when the level ends.
/// </summary>
public class PoolMaster : MonoBehaviour
{
	[System.Serializable]
	public class Pool
	{
		public string name;
		public GameObject[] prefabs;
		public int copies = 10;
		[System.NonSerialized]
		public bool hasLoaded;
		[System.NonSerialized]
		public List<GameObject> objects = new List<GameObject>();
	}

	public Pool[] pools = new Pool[0];

	static Dictionary<string, Pool> named = new Dictionary<string, Pool>();

	public void Awake()
	{
		foreach (Pool pool in pools)
			named[pool.name] = pool;
	}

	public void Start()
	{
		foreach (Pool pool in pools)
		{
			pool.objects = new List<GameObject>();
			foreach (GameObject prefab in pool.prefabs)
				for (int i = 0; i < pool.copies; i++)
				{
					GameObject copy = (GameObject)Instantiate(prefab, transform);
					copy.name = prefab.name;
					copy.SetActive(false);
					pool.objects.Add(copy);
				}
			pool.hasLoaded = true;
		}
	}

	public static Pool GetPool(string pool)
	{
		Pool found;
		named.TryGetValue(pool, out found);
		return found;
	}

	public static GameObject SpawnReference(string pool, string prefab, Vector3 position)
	{
		return SpawnReference(pool, prefab, position, Quaternion.identity);
	}

	public static GameObject SpawnReference(string pool, string prefab, Vector3 position, Quaternion rotation)
	{
		Pool found = GetPool(pool);
		if (found == null)
			return null;
		foreach (GameObject go in found.objects)
			if (go != null && !go.activeSelf && go.name == prefab)
			{
				go.transform.position = position;
				go.transform.rotation = rotation;
				go.SetActive(true);
				return go;
			}
		return null;
	}

	public static void Spawn(string pool, string prefab, Vector3 position, Quaternion rotation)
	{
		SpawnReference(pool, prefab, position, rotation);
	}

	public static void Die()
	{
		named.Clear();
	}
}
