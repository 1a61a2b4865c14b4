using UnityEngine;

/// <summary>
/// Steers a crowd member by its rigidbody's velocity: toward its leader until it is within the
/// leader's follow distance, toward the placed reticle (UseReticle), or toward a target
/// (UseTarget). SeekImmediate sends it to a point first, and FreakOut makes it run in a random
/// direction for a moment. Leaders, the dead and the airborne are not steered.
/// </summary>
public class dummyNavmesh : MonoBehaviour
{
	public float speed = 3.5f;
	public float maxSpeed = 3.5f;
	public float arriveDistance = 0.5f;

	FollowLeader follower;
	Rigidbody body;
	bool usingReticle;
	Transform target;
	bool seeking;
	Vector3 seekPoint;
	float freakOutTimer;
	Vector3 freakOutDirection;

	public void Awake()
	{
		follower = (FollowLeader)GetComponent(typeof(FollowLeader));
		body = (Rigidbody)GetComponent(typeof(Rigidbody));
	}

	public void UseReticle()
	{
		usingReticle = true;
		target = null;
	}

	public void StopUsingReticle()
	{
		usingReticle = false;
	}

	public void UseTarget(Transform newTarget)
	{
		target = newTarget;
		usingReticle = false;
	}

	public void FollowNewLeader()
	{
		target = null;
		usingReticle = false;
		seeking = false;
	}

	public void SeekImmediate(Vector3 point)
	{
		seeking = true;
		seekPoint = point;
	}

	public void FreakOut(int strength)
	{
		freakOutTimer = 0.5f;
		freakOutDirection = Random.onUnitSphere;
		freakOutDirection.y = 0;
		freakOutDirection = freakOutDirection.normalized * strength;
	}

	public void FixedUpdate()
	{
		if (follower == null || body == null || follower.dead || follower.playerControlled || !follower.grounded)
			return;
		Vector3 velocity = Vector3.zero;
		if (freakOutTimer > 0)
		{
			freakOutTimer -= Time.fixedDeltaTime;
			velocity = freakOutDirection;
		}
		else if (seeking)
		{
			velocity = Toward(seekPoint, arriveDistance);
			seeking = velocity != Vector3.zero;
		}
		else if (target != null && target.gameObject.activeInHierarchy)
			velocity = Toward(target.position, 1f);
		else if (usingReticle && follower.target != null)
			velocity = Toward(follower.target.transform.position, arriveDistance);
		else if (follower.player != null)
			velocity = Toward(follower.player.position, follower.target != null ? follower.target.distance : 3.5f);
		velocity.y = body.velocity.y;
		body.velocity = velocity;
	}

	Vector3 Toward(Vector3 goal, float stopDistance)
	{
		Vector3 offset = goal - transform.position;
		offset.y = 0;
		if (offset.magnitude <= stopDistance)
			return Vector3.zero;
		return offset.normalized * Mathf.Min(speed, maxSpeed);
	}
}
