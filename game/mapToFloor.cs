/*
 * Lays sprite chunks flat on the floor under this object. Given a chunk index and a raycast hit,
 * UpdateChunk sets that chunk's sort order, its height just above the hit, its x spacing when
 * rotated, its facing and its tint. Start caches the parent, or this transform if there is none,
 * for scale and rotation.
 */
using UnityEngine;

[ExecuteInEditMode]
public class mapToFloor : MonoBehaviour {
	public Transform[] chunks;
	public Vector3 leftSide;
	public float width;
	public LayerMask mask;
	public Transform _transform;
	public Color color = Color.clear;
	public Quaternion theta;

	public float offset = 0.15f;

	// Use this for initialization
	void Start () {
		theta = Camera.main.transform.localRotation;

		if (transform.parent)
			_transform = transform.parent;
		else
			_transform = transform;
	
	}

	void LateUpdate()
	{
	}
	

	void Update()
	{
	}

	public void UpdateChunk(int i, RaycastHit shadowCast)
	{
		// Sort order falls as z rises, e.g. z = 1.234 gives -1234, so smaller z draws on top.
		int sorting = -Mathf.RoundToInt(transform.position.z * 1000);
		
		tk2dClippedSprite c = (tk2dClippedSprite)chunks[i].GetComponent(typeof(tk2dClippedSprite));
		
		((Renderer)c.GetComponent(typeof(Renderer))).sortingOrder = sorting;

		chunks[i].localPosition = Vector3.zero;
		float height = shadowCast.point.y + 0.01f;
		
		
		Vector3 pos = chunks[i].position;
		pos.y = height;
		chunks[i].position = pos;
		
		if (transform.rotation != Quaternion.identity)
		{
			// Chunk i goes at i shares of width, scaled by the parent's x scale, by 0.080 and by
			// how far right still points along world x.
			float mod = width / (float)chunks.Length * i * _transform.localScale.x * 0.080f * Vector3.Dot(transform.right, Vector3.right);

			Vector3 pos2 = chunks[i].localPosition;
			pos2.x = mod;
			chunks[i].localPosition = pos2;
		}
	

		
		if (c != null && c.GetComponent<Renderer>().isVisible)
		{
			chunks[i].rotation = Quaternion.Inverse(_transform.rotation);
			chunks[i].forward = -Vector3.up;
		}

		c.color = color;
	}
}
