using UnityEngine;

/// <summary>
/// Marks an object the leader can pick up; GrabObject takes the nearest one within 1 unit.
/// </summary>
public class grabbable : MonoBehaviour
{
}
