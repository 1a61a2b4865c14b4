using UnityEngine;

/// <summary>
/// The old-TV screen effect on the camera. CrowdManager eases both strengths up while a scene
/// transition runs and back to 0 afterwards.
/// </summary>
public class OLDTVFilter : MonoBehaviour
{
	public float staticMagnetude;
	public float noiseMagnetude;
}
