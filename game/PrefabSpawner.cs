/*
 * Spawns bigPrefab once at the world origin after four seconds of level time; alreadyLoaded blocks
 * any repeat.
 */
using UnityEngine;

public class PrefabSpawner : MonoBehaviour
{
    public GameObject bigPrefab;
	// Update is called once per frame
	void Update ()
    {
        if (alreadyLoaded)
        {
            return;
        }
	    if (Time.timeSinceLevelLoad > 4.0f)
        {
            alreadyLoaded = true;
            Instantiate(bigPrefab, Vector3.zero, Quaternion.identity);
        }
	}

    public bool alreadyLoaded = false;
}
