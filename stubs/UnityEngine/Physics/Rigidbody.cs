// Stand-in for the Unity engine's 3D physics (UnityEngine.Rigidbody): written from the game's calls; not Unity's code.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	// Moved by the physics step (Physics.Simulate): gravity, the forces added since the last step, drag, then velocity.
	[Serializable]
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 centerOfMass;
		public float maxAngularVelocity = 7f;
		[NonSerialized] public Vector3 velocity;
		[NonSerialized] public Vector3 angularVelocity;
		[NonSerialized] internal Vector3 stepVelocity;
		[NonSerialized] Vector3 pendingAcceleration;
		[NonSerialized] Vector3 pendingVelocityChange;
		[NonSerialized] Vector3 pendingAngularAcceleration;
		[NonSerialized] Vector3 pendingAngularChange;
		[NonSerialized] bool hasMoveTarget;
		[NonSerialized] Vector3 moveTarget;

		static Rigidbody()
		{
			Physics.Hook();
		}

		internal bool Dynamic
		{
			get { return !isKinematic && !destroyed; }
		}

		float SafeMass
		{
			get { return mass > 0f ? mass : 1e-7f; }
		}

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic)
			{
				return;
			}
			switch (mode)
			{
				case ForceMode.Force:
					pendingAcceleration += force / SafeMass;
					break;
				case ForceMode.Acceleration:
					pendingAcceleration += force;
					break;
				case ForceMode.Impulse:
					pendingVelocityChange += force / SafeMass;
					break;
				default:
					pendingVelocityChange += force;
					break;
			}
		}

		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
		{
			AddForce(new Vector3(x, y, z), mode);
		}

		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic)
			{
				return;
			}
			if (mode == ForceMode.Force || mode == ForceMode.Impulse)
			{
				// Through the moment of inertia of a solid box the size of the body's collider.
				Vector3 s = Physics.BodySize(this);
				// The inertia comes from the first live collider's world box, treated as a solid
				// box, unlike Unity, which computes an inertia tensor from all of the body's
				// colliders.
				Vector3 inertia = new Vector3(s.y * s.y + s.z * s.z, s.x * s.x + s.z * s.z, s.x * s.x + s.y * s.y) * (SafeMass / 12f);
				torque = new Vector3(torque.x / Mathf.Max(inertia.x, 1e-4f), torque.y / Mathf.Max(inertia.y, 1e-4f), torque.z / Mathf.Max(inertia.z, 1e-4f));
			}
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
			{
				pendingAngularAcceleration += torque;
			}
			else
			{
				pendingAngularChange += torque;
			}
		}

		// Full force at the centre, falling off linearly to nothing at the radius (a radius of 0 reaches everywhere).
		// The upwards modifier lowers the explosion point for the direction, so bodies are thrown up.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			Vector3 position = transform.position;
			float distance = Vector3.Distance(position, explosionPosition);
			if (explosionRadius > 0f && distance > explosionRadius)
			{
				return;
			}
			float scale = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
			Vector3 direction = (position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			if (direction == Vector3.zero)
			{
				direction = Vector3.up;
			}
			// The force acts on the whole body with no point of application, so an explosion never
			// adds spin, unlike Unity, where the force is applied at a point on the body and can
			// turn it.
			AddForce(direction * explosionForce * scale, mode);
		}

		public void MovePosition(Vector3 position)
		{
			hasMoveTarget = true;
			moveTarget = position;
		}

		// Sweeps the body's solid colliders' boxes along the direction; the nearest collider in the way, if any.
		public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			return Physics.Sweep(this, direction, maxDistance, queryTriggerInteraction, out hitInfo);
		}

		bool Frozen(RigidbodyConstraints flag)
		{
			return (constraints & flag) != 0;
		}

		internal bool PositionFrozen(int axis)
		{
			return Frozen((RigidbodyConstraints)(2 << axis));
		}

		Vector3 FreezePosition(Vector3 v)
		{
			return new Vector3(PositionFrozen(0) ? 0f : v.x, PositionFrozen(1) ? 0f : v.y, PositionFrozen(2) ? 0f : v.z);
		}

		Vector3 FreezeRotation(Vector3 w)
		{
			return new Vector3(Frozen(RigidbodyConstraints.FreezeRotationX) ? 0f : w.x, Frozen(RigidbodyConstraints.FreezeRotationY) ? 0f : w.y, Frozen(RigidbodyConstraints.FreezeRotationZ) ? 0f : w.z);
		}

		internal void Integrate(float dt)
		{
			if (hasMoveTarget)
			{
				hasMoveTarget = false;
				transform.position = moveTarget;
			}
			if (isKinematic)
			{
				pendingAcceleration = pendingVelocityChange = pendingAngularAcceleration = pendingAngularChange = Vector3.zero;
				stepVelocity = velocity;
				return;
			}
			Vector3 v = velocity;
			if (useGravity)
			{
				v += Physics.gravity * dt;
			}
			v += pendingAcceleration * dt + pendingVelocityChange;
			v *= 1f / (1f + Mathf.Max(drag, 0f) * dt);
			velocity = FreezePosition(v);
			stepVelocity = velocity;

			Vector3 w = angularVelocity + pendingAngularAcceleration * dt + pendingAngularChange;
			w *= 1f / (1f + Mathf.Max(angularDrag, 0f) * dt);
			w = FreezeRotation(Vector3.ClampMagnitude(w, maxAngularVelocity));
			angularVelocity = w;
			pendingAcceleration = pendingVelocityChange = pendingAngularAcceleration = pendingAngularChange = Vector3.zero;

			if (velocity != Vector3.zero)
			{
				transform.position += velocity * dt;
			}
			float speed = w.magnitude;
			if (speed > 0f)
			{
				transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, w / speed) * transform.rotation;
			}
		}
	}
}
