using UnityEngine;

/// <summary>
/// A police drone. While it has a target, the riot cops of its formation throw at that target.
/// </summary>
public class DroneControl : MonoBehaviour
{
	public Transform target;
}
