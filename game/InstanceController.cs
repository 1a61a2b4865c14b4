/*
 * Runs an enemy encounter. When a Player-tagged collider enters and no other instance is
 * registered in GameManager, it registers itself, adds wall colliders at the xBounds offsets,
 * narrows the CrowdManager x range and starts one spawn coroutine per wave. The wave count is the
 * smaller of spawnContents.Length and the floor of GameManager.currentLevel. Update marks the
 * encounter done once every wave has spawned and every spawned enemy is dead or inactive. About
 * 1.5 seconds later it restores the crowd range, raises currentLevel by 30% and destroys the
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class InstanceSpawn
{
	public string kind;
	public int amount;
	public Vector3 location;
	public Vector3[] patrol;
}

[System.Serializable]
public class InstanceController : MonoBehaviour
{
	public InstanceSpawn[] spawnContents;
	public BoxCollider instanceTrigger;

	public float[] xBounds;
	public BoxCollider[] boundsColliders;
	public bool done;
	public bool triggered;
	public int spawnLevel;
	public int waves;

	public float doneTimer;
	public List<EnemyNavigator> spawnedCops = new List<EnemyNavigator>();

	public void Start()
	{

	}

	public void Update()
	{
		// Done once every wave has spawned and none of its cops is still standing.
		if (triggered && !done && spawnLevel >= waves && spawnedCops.TrueForAll(c => c.isDead || !c.gameObject.activeInHierarchy)) {
			// TrueForAll is true for an empty list, so with zero waves or zero-amount entries the
			// encounter ends on the first check; clearing currentInstance lets another instance
			// trigger.
			done = true;
			GameManager.currentInstance = null;
		}
		if (done) {
			doneTimer += Time.deltaTime;
			if (doneTimer > 1.5f) {
				CrowdManager.minX = -Mathf.Infinity;
				CrowdManager.maxX = Mathf.Infinity;
				// Starting from 1.0 this gives 1.3, 1.69, 2.197, so the floor used for the wave
				// count reaches 2 after three cleared instances.
				GameManager.currentLevel *= 1.3f;
				Destroy(this.gameObject);
			}
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		if (triggered || col.gameObject.tag != "Player" || GameManager.currentInstance != null) {
			return;
		}
		instanceTrigger.enabled = false;
		triggered = true;
		GameManager.currentInstance = this;
		BoxCollider[] newColliders = new BoxCollider[2];
		for (int i = 0; i < xBounds.Length; i++) {
			float xBound = xBounds[i];
			// Walls are this object's own colliders, centred at each xBounds offset in local space
			// and matching the gizmo boxes drawn below.
			BoxCollider boundCollider = gameObject.AddComponent<BoxCollider>();
			boundCollider.center = new Vector3(xBound, 0.0f, 0.0f);
			boundCollider.size = new Vector3(1.0f, 15.0f, 10.0f);
			newColliders[i] = boundCollider;
		}
		boundsColliders = newColliders;
		waves = (int)Mathf.Min(spawnContents.Length, Mathf.Floor(GameManager.currentLevel));
		for (int count = 0; count < waves; count++) {
			StartCoroutine(spawnNext());
			Debug.Log("spawning next " + GameManager.currentLevel);
		}
		// The crowd range stops 10.5 inside each wall; an instance at x = 100 with xBounds -20 and
		// 20 gives 90.5 to 109.5. xBounds needs at least two entries.
		CrowdManager.minX = transform.position.x + xBounds[0] + 10.5f;
		CrowdManager.maxX = transform.position.x + xBounds[1] - 10.5f;
	}

	public IEnumerator spawnNext()
	{
		if (spawnContents.Length >= 1) {
			if (spawnLevel >= spawnContents.Length) yield break;
			while (!PoolMaster.GetPool("Bad Guys").hasLoaded) { yield return null; }
			// Each running coroutine claims the entry at spawnLevel and advances it in one step,
			// so concurrent waves take different entries.
			InstanceSpawn next = spawnContents[spawnLevel];
			spawnLevel = spawnLevel + 1;
			for (int i = 0; i < next.amount; i++) {
				// Places spawns on a grid: i % 4 - 2 gives x steps -2..1 and -(i % 3 - 2) gives z
				// steps 2..0, scaled by 2; i = 5 lands at (-2, 0, 0) from the spawn location.
				GameObject spawned = PoolMaster.SpawnReference("Bad Guys", next.kind, transform.position + next.location + (2.0f * new Vector3(i % 4 - 2, 0, -1 * (i % 3 - 2))), Quaternion.identity);
				spawnedCops.Add(spawned.GetComponent<EnemyNavigator>());
				if (spawned.GetComponent<Rigidbody>()) {
					spawned.GetComponent<Rigidbody>().velocity = Vector3.zero;
					spawned.transform.rotation = Quaternion.identity;
				}
				// Patrol offsets become world points; without a PatrolRoute, the first point is
				// sent as a new child transform of this controller, so it is destroyed along with
				// it.
				if (next.patrol != null) {
					PatrolRoute patrol = spawned.GetComponent<PatrolRoute>();
					Vector3[] waypoints = new Vector3[next.patrol.Length];
					for (int c = 0; c < waypoints.Length; c++) {
						waypoints[c] = next.patrol[c] + transform.position;
					}
					if (patrol != null)
						patrol.waypoints = waypoints;
					else if (waypoints.Length > 0) {
						Transform target = new GameObject().transform;
						target.position = waypoints[0];
						target.parent = transform;
						spawned.SendMessage("SetTarget", target);
					}
				}

			}
			yield return new WaitForSeconds(1.0f);
		}
	}

	public void OnDrawGizmosSelected()
	{
		foreach (float xBound in xBounds) {
			Gizmos.DrawWireCube(transform.position + new Vector3(xBound, 0.0f, 0.0f), new Vector3(1.0f, 15.0f, 10.0f));
		}

		foreach (InstanceSpawn spawn in spawnContents) {
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(transform.position + spawn.location, 0.5f);
			if (spawn.patrol != null) {
				foreach (Vector3 p in spawn.patrol) {
					Gizmos.color = Color.cyan;
					Gizmos.DrawWireSphere(transform.position + p, 0.5f);
				}
			}
		}
	}

}
