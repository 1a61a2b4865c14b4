using UnityEngine;

/// <summary>
/// The camera's oblique view: depth is sheared on screen by projectionScale (x and y per unit of
/// depth). Angle is the on-screen angle of the depth axis in degrees, 0 to 360, and
/// ScreenPointToRay casts along the sheared depth axis from a view viewHeight units tall.
/// </summary>
public class ObliqueProjection : MonoBehaviour
{
	public Vector2 projectionScale = new Vector2(-0.15f, 0.7f);
	public float viewHeight = 19f;

	public float Angle
	{
		get { return Mathf.Repeat(Mathf.Atan2(projectionScale.x, projectionScale.y) * Mathf.Rad2Deg, 360f); }
	}

	public Ray ScreenPointToRay(Vector2 screenPoint)
	{
		float aspect = Screen.width * 1f / Screen.height;
		Vector3 origin = transform.position
			+ transform.right * ((screenPoint.x / Screen.width - 0.5f) * viewHeight * aspect)
			+ transform.up * ((screenPoint.y / Screen.height - 0.5f) * viewHeight);
		Vector3 direction = transform.forward - transform.right * projectionScale.x - transform.up * projectionScale.y;
		return new Ray(origin, direction);
	}
}
