using UnityEngine;

public class RiotCopBurnRunScript : MonoBehaviour {

	public float Speed = 0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is world units per second along world +X, frame-rate independent.
		transform.position += new Vector3(1, 0, 0) * (Speed * Time.deltaTime);
	}

}
