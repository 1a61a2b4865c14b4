/*
 * Records the object's start position in pos; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class OccasionalUpdate : MonoBehaviour {

	public float timer = 0;
	public Vector3 pos;

	public void Start(){
		pos = transform.position;
	}

	public void Update(){

	}
}
