using UnityEngine;

/// <summary>
/// The wood-chipper boss. Revealed, it rolls along +x at Speed. Only falling logs hurt it; when its
/// Health is gone it stops, and IsDead tells the gang.
/// </summary>
public class WoodChipperScript : MonoBehaviour
{
	public static WoodChipperScript woodChipper;

	public float Health;

	public float Speed;

	public bool IsDead;

	bool isMoving;

	float startZ;

	void Awake()
	{
		woodChipper = this;
		startZ = transform.position.z;
	}

	void OnDestroy()
	{
		if (woodChipper == this)
		{
			woodChipper = null;
		}
	}

	void Update()
	{
		if (isMoving && !IsDead)
		{
			transform.position += new Vector3(1f, 0, 0) * (Speed * Time.deltaTime);
		}
	}

	/// <summary>
	/// Puts the chipper back on the z it started at.
	/// </summary>
	public void ResetZposition()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, startZ);
	}

	public void StartMoving()
	{
		isMoving = true;
	}

	/// <summary>
	/// Called by a falling log that lands on it. Hits after death are ignored.
	/// </summary>
	public void ALtAttackHit(float damage)
	{
		if (IsDead)
		{
			return;
		}
		Health -= damage;
		if (Health <= 0)
		{
			IsDead = true;
			isMoving = false;
		}
	}
}
