/*
 * While the rigidbody moves faster than threshold, emits particles on some frames and keeps the
 * particles' x scale matched to this object's.
 */
using UnityEngine;


[System.Serializable]
public class EmitWhenMoving : MonoBehaviour
{
		public ParticleSystem ps;
		
		public float threshold;

		public virtual void Start()
		{
		}

		public virtual void Update()
		{
			if (GetComponent(typeof(Rigidbody)) as Rigidbody != null)
			{
				float speed = GetComponent(typeof(Rigidbody)).GetComponent<Rigidbody>().velocity.magnitude;
				if (!(speed <= threshold))
				{
					float rand = Random.Range(0f, 1f);
					if (!(rand <= 0.8f))
					{
						// About 20% of frames emit. The count is speed × 0.2 truncated, so speed
						// 12 emits 2 particles and speeds below 5 emit none.
						ps.Emit((int) (speed * 0.2f));
					}
				}
				Vector3 scale = ps.transform.localScale;
				scale.x = transform.localScale.x;
				ps.transform.localScale = scale;
			}
		}

		public virtual void Main()
		{
		}
}
