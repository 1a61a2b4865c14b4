/*
 * Player controller: Update turns input into shared flags (grounded, justJumped, holdingFire,
 * poweringUp) and moves the Target object, and FixedUpdate turns those flags into Rigidbody
 * velocity changes. The Target is unparented in Start and then either parented above the player or
 * dropped on the floor under the mouse. Both loops do nothing while GameManager.wait is set.
 */
using UnityEngine;
using System.Collections;

public class movement : MonoBehaviour {

	tk2dSpriteAnimator anim;

	bool canJump = true;
	bool canFire = true;
	public FollowLeader controller;
	public float multiInterval;
	public LayerMask floorMask;

	private FollowDistance target;
	public bool grounded = true;
	bool jumping;
	bool justJumped;
	RaycastHit floorPos;

	
	public Transform projectile;
	Rigidbody _rigidbody;

	float _aspect;
	float commandCountdown;
	float heldTime = 0;
	float _lastHeldTime;
	bool poweringUp;
	float powerUpTimer;
	bool holdingFire = false;
	float jumpTimer = 0;
	bool hasEmoted = false;
	Vector2 lastPos;

	public void Start()
	{
	
		_rigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));
		anim = (tk2dSpriteAnimator)GetComponentInChildren(typeof(tk2dSpriteAnimator));
		// Start needs a Target-tagged object with FollowDistance; it is unparented here, and
		// SetTargetStatus then parents it to this player.
		target = (FollowDistance)GameObject.FindGameObjectWithTag("Target").GetComponent(typeof(FollowDistance));
		target.transform.parent = null;
		SetTargetStatus();
	}

	public void Awake()
	{
		
	}
	public void Update () {
		if (GameManager.wait)
		{
			return;
		}

		jumpTimer -= Time.deltaTime;

		commandCountdown -= Time.deltaTime;
		// Pressing command starts a 0.25 s countdown, and Follow only reattaches the target once
		// that runs out; holding command moves the target to the mouse every frame, and releasing
		// it reattaches the target.
		if(CrowdManager.flagHeld(controller.leaderNumber))
		{
			if(Input.GetButtonDown("command"))
			{
				hasEmoted = false;
				commandCountdown = 0.25f;
			}
			if(Input.GetButtonDown("Follow") && commandCountdown <= 0)
			{
				SetTargetStatus();
			}
			else if(Input.GetButton("command"))
			{
				if (!hasEmoted && commandCountdown <= 0)
					hasEmoted = true;
				SetTargetPosition(true);
			}else if (Input.GetButtonUp("command"))
			{
				SetTargetStatus();
			}
		}

		// Grounded means a 0.3 radius sphere cast straight down hits within 0.3, on any layer
		// rather than floorMask.
		grounded = Physics.SphereCast(transform.position, 0.3f, -Vector3.up, out floorPos, 0.3f);

			if(canJump && grounded && Input.GetButtonDown("Jump"))
			{
				justJumped = true;
				jumpTimer = 0.3f;
			}

		if (jumpTimer > 0 && Input.GetButton("Jump"))
		{
			jumping = true;
		}

		if (powerUpTimer > 0)
		{
			powerUpTimer -= Time.deltaTime;
		}
		else
		{
			poweringUp = false;
		}

		if (Input.GetButton("Fire1"))
		{
			holdingFire = true;
		}
		else holdingFire = false;

	}

	public void FixedUpdate()
	{
		if (GameManager.wait)
		{
			return;
		}

		if (poweringUp)
		{
			// Eases toward zero by 5 × fixedDeltaTime of the gap, e.g. a tenth per step at a 0.02
			// s step.
			_rigidbody.velocity = Vector3.Lerp(_rigidbody.velocity, Vector3.zero, Time.fixedDeltaTime * 5);
			return;
		}
		
		
		if (grounded && holdingFire)
		{
			_rigidbody.velocity = Vector3.Lerp(_rigidbody.velocity, new Vector3(0, _rigidbody.velocity.y, 0), 0.1f);
		}

		Vector3 newVelocity = Vector3.Lerp(_rigidbody.velocity, Vector3.zero, Time.fixedDeltaTime * 5);
		
		if (justJumped)
		{
			justJumped = false;
			// The jump is applied here in the physics step as an instant 9.1 upward velocity
			// change, before the attack check below can return.
			_rigidbody.AddForce(Vector3.up * 9.1f, ForceMode.VelocityChange);
		}


		newVelocity.y = 0;

		if (controller.attacking || controller.megaAttacking)
		{
			return;
		}

		Vector3 direction = new Vector3(Input.GetAxisRaw("Horizontal"), 0, Input.GetAxisRaw("Vertical")).normalized;

		//being pushed by crowd, vs self-propulsion
		if (newVelocity.magnitude < 5 || !(Vector3.Dot(direction, newVelocity) >= 0) && !controller.megaAttacking)
		{
			direction.x *= 0.5f;
			direction.z *= 0.6f;

			float perspectiveCorrection = 360 - Camera.main.GetComponent<ObliqueProjection>().Angle;

			// Depth input is turned about the vertical axis by half of 360 minus the projection
			// angle, e.g. angle 330 turns it 15 degrees; x input is added unturned.
			direction = Quaternion.AngleAxis(perspectiveCorrection * 0.5f, Vector3.up) * new Vector3(0,0,direction.z) + new Vector3(direction.x,0,0);

			if (grounded)
			{
				_rigidbody.AddForce(direction * 1.5f, ForceMode.VelocityChange);
			}
			else
			{
				_rigidbody.AddForce(direction * 0.5f, ForceMode.VelocityChange);
			}
		}


		//XMovement

		if(Mathf.Abs(Input.GetAxis("Horizontal")) > 0.1f)
		{
			float xFacing = Mathf.Sign(Input.GetAxis("Horizontal"));
			
			Vector3 scale = transform.localScale;
			scale.x = xFacing;
			transform.localScale = scale;
		}

		
		if (!grounded)
		{
			if (direction.sqrMagnitude < 0.1f)
			{
				_rigidbody.velocity = new Vector3(Mathf.Lerp(_rigidbody.velocity.x, 0, Time.fixedDeltaTime * 5), _rigidbody.velocity.y, _rigidbody.velocity.z);
			}
		}
		else
		{
			canJump = true;
		}

	}



	public void SetTargetStatus()
	{
		target.gameObject.transform.parent = transform;
		target.gameObject.transform.localPosition = new Vector3(0, 0.8f, 0);
		target.distance = 5f;
		if (target.otherAnim != null)
			target.otherAnim.Play("Blank");
		if (!hasEmoted && lastPos == GameManager.mousePosition)
			hasEmoted = true;
		lastPos = Vector2.zero;
	}

	public void PickedUpFlag()
	{
		poweringUp = true;
		powerUpTimer = 1;
	}

	public void SetTargetPosition(bool useMouse)
	{
		target.gameObject.transform.parent = null;
		target.distance = 2f;
			if (target.otherAnim != null)
		target.otherAnim.Play("Target Set Ground");
		target.MakeVisible();
		if(useMouse)
		{
			float x;
			// Remaps mouse x for aspects other than 2:1, pulling it toward the middle: at 1600×900
			// the aspect is ≈ 1.78, middle is 800 and diff ≈ 89, so x 0 maps to ≈ 89 and x 1600 to
			// ≈ 1511.
			float _aspect = Screen.width * 1f / Screen.height;
			float middle = Screen.width/2f;
			float diff = (2 - _aspect) * 0.5f * middle;
			if (Input.mousePosition.x > middle)
				x = (GameManager.mousePosition.x - diff * (GameManager.mousePosition.x - middle )  / middle);
			else
				x = (GameManager.mousePosition.x + diff * (1 - GameManager.mousePosition.x / middle));
			
			Ray ray = Camera.main.GetComponent<ObliqueProjection>().ScreenPointToRay(new Vector2(x, GameManager.mousePosition.y));
			RaycastHit hit = new RaycastHit();
			
			// On a hit the target sits 1.8 above the floor; on a miss it stays where it was.
			if(Physics.Raycast(ray, out hit, Mathf.Infinity, floorMask))
				target.transform.position = hit.point + Vector3.up * 1.8f;
		}
	}

	IEnumerator reload()
	{
		yield return new WaitForSeconds(0.5f);
		canFire = true;
	}
}
