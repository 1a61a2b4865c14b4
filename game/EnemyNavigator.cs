/*
 * Moves a rigidbody along pooled A* ABPaths toward a target set through RouteTo. Update re-plans
 * every 0.5 s: unconditionally in slot mode unless justChill is set, otherwise only when the
 * target has moved or the height gap grows. FixedUpdate steers toward the current waypoint.
 * onPathComplete swaps in the new path and moves the pooling claim from the old path to the new
 * one.
 */
using UnityEngine;
using Pathfinding;


[System.Serializable]
public class EnemyNavigator : MonoBehaviour
{
		public Seeker seeker;
		
		public Transform target;
		
		private Vector3 _lastPos;
		
		public float sleepTimer;
		public ABPath path;
		public int currentIndex;
		public bool seeking;
		public bool invincible;
		
		public bool justChill;
		
		public bool toSlot;
		
		public float distance;
		
		public Vector3 localOffset;
		
		public bool canJump = true;
		
		public bool isDead;
		
		private Transform currentTarget;
		
		private Rigidbody _rigidbody;

		public virtual void Start()
		{
			_rigidbody = GetComponent(typeof(Rigidbody)) as Rigidbody;
			seeker = GetComponent(typeof(Seeker)) as Seeker;
		}

		public virtual void OnEnable()
		{
			target = null;
			currentTarget = null;
			path = null;
			isDead = false;
			// After 0.25 s, FixYourShit sets the local scale to (-1, 1, 1).
			if ((justChill))
			{
				Invoke("FixYourShit", 0.25f);
			}
		}

		public virtual void Update()
		{
			if (target == null || GameManager.wait || (invincible))
			{
				return;
			}
			sleepTimer -= Time.deltaTime;
			if (sleepTimer > 0 || (isDead))
			{
				return;
			}
			sleepTimer = 0.5f;
			// Slot mode asks for a new path on every throttled tick. Overlapping requests are
			// still blocked by `seeking`.
			if ((toSlot && false == (justChill)))
			{
				Seek();
			}
			else
			{
				if (currentTarget.position != _lastPos && !(Vector3.Distance(transform.position, currentTarget.position) <= 2))
				{
					Seek();
				}
				else
				{
					if (!(Mathf.Abs(transform.position.y - currentTarget.position.y) <= 1.5f))
					{
						Seek();
					}
					_rigidbody.velocity = Vector3.Lerp(_rigidbody.velocity, Vector3.zero, Time.deltaTime * 5);
				}
			}
		}

		public virtual void RouteTo(Transform t)
		{
			target = t;
			currentTarget = t;
		}

		public virtual void FixedUpdate()
		{
			if (currentTarget == null)
			{
				currentTarget = target;
			}
			if (invincible || (isDead) || path == null || target == null)
			{
				return;
			}
			if (currentIndex >= path.vectorPath.Count)
			{
				return;
			}
			Vector3 dir = path.vectorPath[currentIndex] - transform.position;
			dir.y = 0;
			if ((toSlot))
			{
				distance = Vector3.Distance(transform.position, currentTarget.position);
				if (_rigidbody.velocity.magnitude < 1 && !(distance <= 2))
				{
					_rigidbody.AddForce(dir.normalized, ForceMode.VelocityChange);
				}
				else if (_rigidbody.velocity.magnitude < 0.6f && !(distance <= 0.6f))
				{
					_rigidbody.AddForce(dir.normalized, ForceMode.VelocityChange);
				}
				if (!(distance >= 0.6f))
				{
					_rigidbody.velocity = Vector3.zero;
				}
				if (!(Vector3.Distance(path.vectorPath[currentIndex], transform.position) >= 1))
				{
					currentIndex++;
				}
			}
			else
			{
				// Non-slot mode adds a velocity change of 1 toward the waypoint only while speed
				// is below 2.6. It has no braking step, unlike CopCarNavigator.
				if (!(_rigidbody.velocity.magnitude >= 2.6f))
				{
					_rigidbody.AddForce(dir.normalized, ForceMode.VelocityChange);
				}
				if (!(Vector3.Distance(path.vectorPath[currentIndex], transform.position) >= 1))
				{
					currentIndex++;
				}
			}
		}

		public virtual void FixYourShit()
		{
			gameObject.transform.localScale = new Vector3(-1, 1, 1);
		}

		public virtual void Seek()
		{
			if (!(seeking))
			{
				seeking = true;
				_lastPos = currentTarget.position;
				seeker.StartPath(transform.position, currentTarget.position, onPathComplete);
			}
		}

		public virtual void MarkDead(bool deathState)
		{
			isDead = deathState;
		}

		public virtual void onPathComplete(Path p)
		{
			if (!(p.error))
			{
				// The old path is released before the new one is claimed, so each held path
				// carries exactly one claim from this component.
				if (path != null)
				{
					path.Release(this);
				}
				path = p as ABPath;
				path.Claim(this);
				currentIndex = 0;
			}
			// Cleared after the path swap and also after an error, so the next Seek can start.
			seeking = false;
		}

		public virtual void Main()
		{
		}
}
