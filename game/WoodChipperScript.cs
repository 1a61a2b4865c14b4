using UnityEngine;

/// <summary>
/// The wood-chipper boss. Revealed, it rolls along +x at Speed. Only falling logs hurt it; when its
/// Health is gone it stops, and IsDead tells the gang.
/// </summary>
public class WoodChipperScript : MonoBehaviour
{
	/// <summary>
	/// The chipper waits hidden until it is revealed, so it is looked for among hidden objects too.
	/// </summary>
	public static WoodChipperScript woodChipper
	{
		get { return FindObjectOfType<WoodChipperScript>(true); }
	}

	public float Health;

	public float Speed;

	public bool IsDead;

	bool isMoving;

	float startZ;

	void Awake()
	{
		startZ = transform.position.z;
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
