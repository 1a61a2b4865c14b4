using UnityEngine;

/// <summary>
/// Records the starting y only; later moves don't update height.
/// </summary>
public class groundHeight : MonoBehaviour {
	public float height;
	// Use this for initialization
	void Start () {
		height = transform.position.y;
	}
}
