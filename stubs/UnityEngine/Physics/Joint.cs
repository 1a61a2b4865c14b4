// Stand-in for the Unity engine's joints (Joint, FixedJoint, SpringJoint, ConfigurableJoint): written from the game's calls; not Unity's code.
using System;

namespace UnityEngine
{
	// After each physics step the joint moves its object so that its anchor sits on the connected anchor
	// (on the connected body, or a world point when there is none). The correction's size stands for the
	// force: past breakForce the joint breaks (OnJointBreak, then it is removed).
	[Serializable]
	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor;
		public Vector3 connectedAnchor;
		public bool autoConfigureConnectedAnchor = true;
		public float breakForce = Mathf.Infinity;
		public bool enableCollision;
		[NonSerialized] bool configured;

		static Joint()
		{
			Physics.Hook();
		}

		// How far the anchor may be from the connected anchor.
		internal virtual float Slack
		{
			get { return 0f; }
		}

		internal void Apply(float dt)
		{
			Transform t = transform;
			Rigidbody body = GetComponent<Rigidbody>();
			if (body != null && body.isKinematic)
			{
				return;
			}
			Transform other = connectedBody != null ? connectedBody.transform : null;
			if (!configured)
			{
				configured = true;
				if (autoConfigureConnectedAnchor)
				{
					Vector3 here = t.TransformPoint(anchor);
					connectedAnchor = other != null ? other.InverseTransformPoint(here) : here;
				}
			}
			Vector3 target = other != null ? other.TransformPoint(connectedAnchor) : connectedAnchor;
			Vector3 gap = target - t.TransformPoint(anchor);
			float distance = gap.magnitude;
			Vector3 correction = distance > Slack ? gap * ((distance - Slack) / distance) : Vector3.zero;
			float force = (body != null ? body.mass : 1f) * correction.magnitude / (dt * dt);
			if (force >= breakForce)
			{
				Engine.Message(gameObject, "OnJointBreak", force, true);
				Object.DestroyImmediate(this);
				return;
			}
			if (correction == Vector3.zero)
			{
				return;
			}
			t.position += correction;
			if (body != null)
			{
				// No moving apart along the joint, relative to the connected body.
				Vector3 n = correction.normalized;
				Vector3 relative = body.velocity - (connectedBody != null ? connectedBody.velocity : Vector3.zero);
				float away = Vector3.Dot(relative, n);
				if (away < 0f)
				{
					body.velocity -= n * away;
				}
			}
		}
	}

	[Serializable]
	public class FixedJoint : Joint
	{
	}

	// A stiff rope: the anchor is pulled back once it is more than maxDistance from the connected anchor.
	[Serializable]
	public class SpringJoint : Joint
	{
		public float spring = 2f;
		public float damper = 0.2f;
		public float maxDistance;

		internal override float Slack
		{
			get { return Mathf.Max(maxDistance, 0f); }
		}
	}

	[Serializable]
	public class ConfigurableJoint : Joint
	{
	}
}
