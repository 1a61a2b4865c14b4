using UnityEngine;

/// <summary>
/// Marks a wheel that has been blown off an APC.
/// </summary>
public class DestructedWheel : MonoBehaviour
{
}
