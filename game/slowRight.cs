/*
 * Moves the object right by one unit per second of smoothed time, keeping its own x value.
 */
using UnityEngine;

[System.Serializable]
public class slowRight : MonoBehaviour{
	
	private float subPos;
	public Material parallaxShader;
	public virtual void Start () {
		subPos = transform.position.x;
	}
	
	public virtual void Update () {
		subPos += Time.smoothDeltaTime;
		transform.position = new Vector3(subPos, transform.position.y, transform.position.z);
	}

	public virtual void Main () {
	}
}
