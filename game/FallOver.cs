/*
 * Switches a tk2d sprite and its colliders between upright and sideways states, based on how close
 * its right axis is to vertical. A permanent object stays sideways after its first tip.
 */
using UnityEngine;


[System.Serializable]
public class FallOver : MonoBehaviour
{
		public string uprightName;
		
		public string sidewaysName;
		
		public float threshold = 0.95f;
		
		public bool permanent;
		private bool triggered;
		
		public Transform emitOnTip;
		
		public Transform emitFrom;
		public ParticleSystem ps;
		
		public Collider upCollider;
		
		public Collider downCollider;
		
		public tk2dSprite avatar;

		public virtual void Start()
		{
			ps = GetComponentInChildren(typeof(ParticleSystem)) as ParticleSystem;
		}

		public virtual void Update()
		{
			float angle = Vector3.Dot(transform.right, Vector3.up);
			// The dot product is near ±1 when the right axis points up or down. With threshold
			// 0.95, a dot of 0.97 counts as tipped, and the avatar is mirrored to -sign of the
			// dot.
			if (!(Mathf.Abs(angle) <= threshold))
			{
				Vector3 avatarScale = avatar.transform.localScale;
				avatarScale.x = -Mathf.Sign(angle);
				avatar.transform.localScale = avatarScale;
				if ((ps))
				{
					Vector3 psScale = ps.gameObject.transform.localScale;
					psScale.x = -Mathf.Sign(angle);
					ps.gameObject.transform.localScale = psScale;
				}
				avatar.SetSprite(sidewaysName);
				downCollider.enabled = true;
				upCollider.enabled = false;
				if (permanent && false == (triggered))
				{
					if ((ps))
					{
						// Emits between 5 and 14 particles, once, on the first tip.
						ps.Emit(Random.Range(5, 15));
					}
					triggered = true;
				}
			}
			else
			{
				// Once triggered, the upright branch is skipped, so a permanent object never
				// restores its upright sprite or collider.
				if ((triggered))
				{
					return;
				}
				avatar.SetSprite(uprightName);
				downCollider.enabled = false;
				upCollider.enabled = true;
			}
		}

		public virtual void Main()
		{
		}
}
