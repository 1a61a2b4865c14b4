/*
 * Caches its NavMeshObstacle in Start and otherwise does nothing.
 */
using UnityEngine;

[System.Serializable]
public class navmeshBox : MonoBehaviour {
	public UnityEngine.AI.NavMeshObstacle obstacle;
	public BoxCollider bc;

	public void Start(){
		obstacle = GetComponent<UnityEngine.AI.NavMeshObstacle>();

	}

	public void Update(){

	}
}
