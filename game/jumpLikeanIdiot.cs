/*
 * Makes a rigidbody hop every 3.5 seconds, first after a random 0–6.5 seconds, while within 20
 * units of the main camera in x, pulling x and z back toward the start.
 */
using UnityEngine;

[System.Serializable]
public class jumpLikeanIdiot : MonoBehaviour
{
	public Vector3 initialPosition;
	public float jumpTimer;
	public Rigidbody _rigidbody;

	public void Start()
	{
		initialPosition = transform.position;
		jumpTimer = Random.Range(0.0f, 6.5f);
		_rigidbody = GetComponent<Rigidbody>();
	}

	public void Update()
	{
		if (Mathf.Abs(transform.position.x - Camera.main.transform.position.x) > 
			20.0f) return;
		jumpTimer -= Time.deltaTime;
		if (jumpTimer < 0.0f) {
			jumpTimer = 3.5f;
			_rigidbody.AddForce(Vector3.up * 9.0f, ForceMode.VelocityChange);
		}
		Vector3 position = transform.position;
		// Lerp weights the start by 1 - deltaTime: at 60 fps about 98% start and 2% current,
		// nearly snapping back each frame.
		position.x = Mathf.Lerp(initialPosition.x, 
			transform.position.x, Time.deltaTime);
		transform.position = position;
		position = transform.position;
		position.z = Mathf.Lerp(initialPosition.z, 
			transform.position.z, Time.deltaTime);
		transform.position = position;
	}
}
