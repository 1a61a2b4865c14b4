using UnityEngine;

/// <summary>
/// Despite the name, only resets rotation to identity every physics step.
/// </summary>
public class setAlpha : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	void FixedUpdate () {
		transform.rotation = Quaternion.identity;

	}
}
