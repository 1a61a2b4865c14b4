/*
 * After movement each frame, pins this object at height 1 under its parent, laid flat at rotation
 * 90,0,0.
 */
using UnityEngine;

public class KeepOnGround : MonoBehaviour {

	void LateUpdate () {
        transform.position = new Vector3(transform.parent.position.x, 1, transform.parent.position.z);
        transform.eulerAngles = new Vector3(90f, 0f, 0f);
    }
}
