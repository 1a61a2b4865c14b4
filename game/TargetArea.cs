using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The area around the aiming reticle. getTargets gathers the damageable objects inside it, which
/// the followers pick from when they throw or punch.
/// </summary>
public class TargetArea : MonoBehaviour
{
	public Transform[] targets = new Transform[0];
	public float radius = 3f;
	public LayerMask targetMask = -1;

	public void getTargets()
	{
		List<Transform> found = new List<Transform>();
		foreach (Collider col in Physics.OverlapSphere(transform.position, radius, targetMask))
			if (col.GetComponent(typeof(Damageable)) != null && !found.Contains(col.transform))
				found.Add(col.transform);
		targets = found.ToArray();
	}
}
