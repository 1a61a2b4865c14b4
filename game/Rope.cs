using UnityEngine;



public class Rope : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Needs a parent with a Rigidbody when Start runs.
        GetComponent<ConfigurableJoint>().connectedBody = transform.parent.GetComponent<Rigidbody>();
	}
}
