/*
 * Spawns the bullet prefab at this object's position and rotation, gives it an impulse of -30 in x
 * and 30 in y, and plays the attached audio. Setting testFire fires once on the next frame.
 */
using UnityEngine;

public class FinalEndlessGun : MonoBehaviour
{
	public GameObject bulletPreFab;

	public bool testFire;

	// Update is called once per frame
	void Update ()
	{
		if (this.testFire) {
			this.testFire = false;
			this.FireFinalShot ();
		}
	}

	public void FireFinalShot ()
	{
		GameObject gameObject = Instantiate (this.bulletPreFab, base.transform.position, base.transform.rotation) as GameObject;
		gameObject.GetComponent<Rigidbody> ().AddForce (new Vector3 (-30f, 30f, 0f), ForceMode.Impulse);
		base.GetComponent<AudioSource> ().Play ();
	}
}
