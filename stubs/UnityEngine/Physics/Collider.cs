// Stand-in for the Unity engine's 3D physics (Collider, BoxCollider, SphereCollider, CapsuleCollider): written from the game's calls; not Unity's code.
using System;

namespace UnityEngine
{
	// Every collider is an axis-aligned box in world space (see WorldBounds).
	[Serializable]
	public class Collider : Component
	{
		public bool isTrigger;
		[SerializeField] internal bool enabledFlag = true;

		static Collider()
		{
			Physics.Hook();
		}

		public bool enabled
		{
			get { return enabledFlag; }
			set { enabledFlag = value; }
		}

		// Takes part in physics: enabled, not destroyed, on an active object.
		internal bool Live
		{
			get { return enabledFlag && !destroyed && ownerObject != null && ownerObject.activeInHierarchy; }
		}

		public Bounds bounds
		{
			get { return WorldBounds(); }
		}

		// The Rigidbody on this object or the nearest parent that has one.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
					if (body != null)
					{
						return body;
					}
				}
				return null;
			}
		}

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			return Physics.Closest(WorldBounds(), position);
		}

		internal virtual Bounds WorldBounds()
		{
			return new Bounds(transform.position, Vector3.zero);
		}

		// The world box around a local box, through the object's position, rotation and scale.
		internal Bounds BoxBounds(Vector3 localCenter, Vector3 localExtents)
		{
			Transform t = transform;
			Quaternion r = t.rotation;
			Vector3 e = Vector3.Scale(localExtents, t.lossyScale);
			Vector3 ax = r * new Vector3(e.x, 0f, 0f);
			Vector3 ay = r * new Vector3(0f, e.y, 0f);
			Vector3 az = r * new Vector3(0f, 0f, e.z);
			Vector3 extents = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			return new Bounds(t.TransformPoint(localCenter), extents * 2f);
		}
	}

	[Serializable]
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Bounds WorldBounds()
		{
			return BoxBounds(center, size * 0.5f);
		}
	}

	[Serializable]
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override Bounds WorldBounds()
		{
			Vector3 s = transform.lossyScale;
			float r = Math.Abs(radius) * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			return new Bounds(transform.TransformPoint(center), Vector3.one * (2f * r));
		}
	}

	// Upright (along the local y axis): the box around it is radius wide and height tall.
	[Serializable]
	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;

		internal override Bounds WorldBounds()
		{
			float r = Math.Abs(radius);
			return BoxBounds(center, new Vector3(r, Math.Max(Math.Abs(height) * 0.5f, r), r));
		}
	}
}
