// Stand-in for the Unity engine's physics results (Collision, ContactPoint, RaycastHit, 2D and controller hit types): written from the game's calls; not Unity's code.
using System;

namespace UnityEngine
{
	// Normal points away from the other collider, towards the one that got the message.
	public struct ContactPoint
	{
		internal Vector3 m_Point;
		internal Vector3 m_Normal;

		public Vector3 point
		{
			get { return m_Point; }
		}

		public Vector3 normal
		{
			get { return m_Normal; }
		}
	}

	// What one side of a touching pair is told about the other side.
	public class Collision
	{
		internal Collider otherCollider;
		internal Rigidbody otherBody;
		internal Vector3 velocity;
		internal ContactPoint[] points = new ContactPoint[0];

		public Collider collider
		{
			get { return otherCollider; }
		}

		public Rigidbody rigidbody
		{
			get { return otherBody; }
		}

		public GameObject gameObject
		{
			get { return otherBody != null ? otherBody.gameObject : otherCollider.gameObject; }
		}

		public Transform transform
		{
			get { return otherBody != null ? otherBody.transform : otherCollider.transform; }
		}

		public ContactPoint[] contacts
		{
			get { return points; }
		}

		public Vector3 relativeVelocity
		{
			get { return velocity; }
		}
	}

	public struct RaycastHit
	{
		internal Collider m_Collider;
		internal Vector3 m_Point;
		internal Vector3 m_Normal;
		internal float m_Distance;

		public Collider collider
		{
			get { return m_Collider; }
		}

		public Vector3 point
		{
			get { return m_Point; }
		}

		public Vector3 normal
		{
			get { return m_Normal; }
		}

		public Rigidbody rigidbody
		{
			get { return m_Collider != null ? m_Collider.attachedRigidbody : null; }
		}

		// The hit body's transform, or the collider's when it has no body.
		public Transform transform
		{
			get
			{
				Rigidbody body = rigidbody;
				if (body != null)
				{
					return body.transform;
				}
				return m_Collider != null ? m_Collider.transform : null;
			}
		}
	}

	// 2D physics is not simulated: these exist so the scripts' OnTrigger*2D / OnCollision*2D handlers compile.
	[Serializable]
	public class Collider2D : Behaviour
	{
	}

	public class Collision2D
	{
		internal GameObject other;

		public GameObject gameObject
		{
			get { return other; }
		}
	}

	// No CharacterController here, so nothing sends OnControllerColliderHit.
	public class ControllerColliderHit
	{
	}
}
