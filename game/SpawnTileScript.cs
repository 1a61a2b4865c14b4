/*
 * When a Player-tagged collider enters the trigger, this object turns off its own BoxCollider so
 * it cannot fire again, then asks the shared PoolManager for a new tile.
 */
using UnityEngine;

public class SpawnTileScript : MonoBehaviour 
{
	public PoolManager poolManager;
	private bool HasSpawnedTile;

	// Use this for initialization
	void Start () 
	{
		poolManager = PoolManager.SelfPoolManager;
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "Player")
		{
			if(HasSpawnedTile)
			{
				return;
			}
			GetComponent<BoxCollider>().enabled = false;
			poolManager.SpecifyNewTile ();
		}
	}
}
