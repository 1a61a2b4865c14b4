using UnityEngine;

public class HeatHazePlane : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	   // Turns the plane so its forward points back toward the camera and its up follows the
	   // camera's up.
	   var camera = Camera.main;
	   transform.LookAt (transform.position + camera.transform.rotation * Vector3.back , camera.transform.rotation * Vector3.up);
	}
}
