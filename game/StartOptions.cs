using UnityEngine;

/// <summary>
/// Start options beside Pause and ShowPanels; Pause looks it up, but nothing reads it.
/// </summary>
public class StartOptions : MonoBehaviour
{
}
