using UnityEngine;

/// <summary>
/// One slot of the crowd's weapon list. Ammo -1 is unlimited and never spent, 0 is empty.
/// </summary>
[System.Serializable]
public class PlayerWeapon
{
	public string name;
	public float frequency;
	public float followDistance;
	public float maxWeaponDistance;
	public float minWeaponDistance;
	public string spriteName;
	public int ammo = -1;
}
