/*
 * Shakes the object around its starting local position and vibrates motor 0 of players 0 and 1 in
 * step with currentOffset. Shake adds to currentOffset, capped at maxOffset. Update decays it and
 * stops vibration once it is near zero.
 */
using UnityEngine;
using Rewired;

[System.Serializable]
public class shaker : MonoBehaviour{

	private Vector3 localOffset;

	public bool shaking;
	public float maxOffset = 1.0f;
	public float currentOffset;
	public float speed = 3.0f;

	// Use this for initialization
	public virtual void Start () {
		Vector3 local = transform.localPosition;
		this.localOffset = new Vector3(local.x, local.y, local.z);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (!(currentOffset == 0)) {
			// While slowed, vibration stops and the position stays unchanged.
			if (Time.timeScale < 1.0) {
				ReInput.players.GetPlayer(0).SetVibration(0, 0);
				ReInput.players.GetPlayer(1).SetVibration(0, 0);
			} else {
				// An offset of 0.02 gives vibration strength 0.5.
				ReInput.players.GetPlayer(0).SetVibration(0, (currentOffset * 25.0f));
				ReInput.players.GetPlayer(1).SetVibration(0, (currentOffset * 25.0f));
				Vector3 vector2 = Vector3.zero;
				// Frame count times timeScale is used as an angle in radians, so the object jumps
				// to a new point on a circle each frame.
				vector2.x = currentOffset * Mathf.Cos (((int)Time.frameCount * Time.timeScale));
				vector2.y = currentOffset * Mathf.Sin (((int)Time.frameCount * Time.timeScale));
				transform.localPosition = localOffset + vector2;
				this.currentOffset = Mathf.Max (Mathf.Lerp (currentOffset, 0, Time.deltaTime * speed), 0);
				
				// Below 0.01 the offset snaps to zero so the decay ends.
				if (currentOffset < 0.01f) {
					currentOffset = 0;
					ReInput.players.GetPlayer(0).SetVibration(0, 0);
					ReInput.players.GetPlayer(1).SetVibration(0, 0);
				}
			}
		}
	}
	
	public virtual void Shake (float amount){ 
		currentOffset = Mathf.Min(currentOffset + amount, maxOffset);		
	}

	public virtual void Main () {
	}

}
