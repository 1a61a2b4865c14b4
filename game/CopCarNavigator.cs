/*
 * Drives a rigidbody pursuer along A* paths toward `target`. Update re-plans through Seek at most
 * every 0.5 s, and Seek sends an asynchronous Seeker request. onPathComplete stores the returned
 * path and restarts at waypoint 0. FixedUpdate pushes the body toward
 * `path.vectorPath[currentIndex]` and moves to the next waypoint once the body is close enough. In
 * normal mode the car starts braking near the target. AttackHit applies damage and calls BlowUp
 * once health drops below zero, and BlowUp turns the car into a wreck.
 */
using UnityEngine;
using Pathfinding;


[System.Serializable]
public class CopCarNavigator : MonoBehaviour
{
		public Seeker seeker;
		
		public Transform target;
		
		/// <summary>
		/// Target position saved when the latest path request started; Update compares it with the
		/// target's current position to decide whether the target has moved.
		/// </summary>
		private Vector3 _lastPos;
		
		/// <summary>
		/// Counts down in Update. Re-planning checks run only after it reaches zero, and it is then
		/// reset to 0.5, so they happen at most twice a second.
		/// </summary>
		public float sleepTimer;
		
		public Path path;
		public int currentIndex;
		public bool seeking;
		
		public bool breaking;
		
		public float health;
		
		public bool invincible;
		
		public Animator anim;
		
		public bool toSlot;
		
		public bool broke;
		
		public float distance;
		public float ultimateDistance;
		
		public float speed;
		
		public GameObject carImage;
		
		public GameObject frontTruster;
		public GameObject backThruster;
		
		public GameObject explosion;
		
		public Vector3 localOffset;
		public Sprite wreckedSprite;
		public GameObject limo;
		
		public bool canJump = true;
		
		public bool isDead;
		
		public SpriteRenderer carRenderer;
		
		private Transform currentTarget;
		
		private Rigidbody _rigidbody;
		
		public AudioClip explodeSound;
		
		public AudioClip humSound;
		
		public AudioClip reverseSound;
		
		public AudioSource aS;

		public virtual void Start()
		{
			_rigidbody = GetComponent(typeof(Rigidbody)) as Rigidbody;
			seeker = GetComponent(typeof(Seeker)) as Seeker;
			aS = GetComponent(typeof(AudioSource)) as AudioSource;
		}

		public virtual void OnEnable()
		{
			currentTarget = null;
			path = null;
			isDead = false;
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
			if ((breaking))
			{
				return;
			}
			if (currentTarget != null)
			{
				// Re-plans when the target has moved since the last request and is more than 2
				// units away. Otherwise it re-plans only when the height gap exceeds 1.5, and it
				// eases velocity toward zero in both cases.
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
					_rigidbody.velocity = Vector3.Lerp(_rigidbody.velocity, Vector3.zero, Time.deltaTime * 2);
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
			// Update reads currentTarget without assigning it, so until RouteTo or this line sets
			// it, no re-planning happens.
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
				// Slot mode creeps toward the target. Below speed 1 and farther than 2 it gets a
				// push; else below speed 0.6 and farther than 0.6 it gets a push. For example, at
				// speed 0.8 and distance 1.5 neither push applies, while at speed 0.5 the second
				// one does.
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
				ultimateDistance = Vector3.Distance(target.position, transform.position);
				// Within 1.8 units the car begins braking once. This class never clears
				// `breaking`, so from then on every step applies an impulse of -18 on x, and
				// Update stops re-planning.
				if (!(ultimateDistance >= 1.8f) && !(breaking))
				{
					breaking = true;
					aS.PlayOneShot(reverseSound);
					_rigidbody.velocity = Vector3.zero;
				}
				if ((breaking))
				{
					anim.SetBool("braking", true);
					_rigidbody.AddForce(new Vector3(-18, 0, 0), ForceMode.Impulse);
				}
				else
				{
					_rigidbody.AddForce(dir.normalized * 22, ForceMode.Impulse);
				}
				if (!(Vector3.Distance(path.vectorPath[currentIndex], transform.position) >= 1.5f))
				{
					currentIndex++;
				}
			}
		}

		public virtual void AttackHit(float hurt)
		{
			// Damage only counts within 30 units, using the distance saved by non-slot
			// FixedUpdate. Health must go below zero: 10 minus 10 leaves 0 and the car survives,
			// but the next hit destroys it.
			if (!(ultimateDistance >= 30))
			{
				health -= hurt;
			}
			if (!(health >= 0) && false == (isDead))
			{
				BlowUp(false);
			}
		}

		public virtual void BlowUp(bool reallyBlowUp)
		{
			aS.PlayOneShot(explodeSound);
			isDead = true;
			anim.enabled = false;
			explosion.SetActive(true);
			gameObject.layer = 21;
			frontTruster.SetActive(false);
			backThruster.SetActive(false);
			GetComponent<Rigidbody>().AddForce(new Vector3(200, 2500, 0));
			carRenderer.sprite = wreckedSprite;
			if ((reallyBlowUp))
			{
				// Sends NotSoFast only when this car's x is more than 1.3 ahead of the limo's x.
				// AttackHit passes false, so it never reaches this branch.
				if (!(limo.gameObject.transform.position.x + 1.3f >= gameObject.transform.position.x))
				{
					limo.SendMessage("NotSoFast");
				}
			}
		}

		public virtual void Seek()
		{
			// seeking blocks overlapping requests. It clears when any request completes, including
			// an errored one.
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
			seeking = false;
			// An errored result keeps the previous path and index, and the car keeps following
			// them.
			if (!(p.error))
			{
				path = p;
				currentIndex = 0;
			}
		}

		public virtual void Main()
		{
		}
}
