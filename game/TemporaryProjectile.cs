using UnityEngine;

/// <summary>
/// Marks a grabbed object that the leader has thrown.
/// </summary>
public class TemporaryProjectile : MonoBehaviour
{
}
