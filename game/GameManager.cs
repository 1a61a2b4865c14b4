using UnityEngine;

/// <summary>
/// Game-wide state that scripts read without a reference: the scripted freeze, the blinker pause,
/// the cursor, the difficulty that arena waves scale with, and the arena that is running.
/// </summary>
public static class GameManager
{
	public static bool wait;
	public static bool pauseBlinker;
	public static float currentLevel = 1f;
	public static InstanceController currentInstance;

	/// <summary>
	/// The cursor in screen pixels; it follows the mouse.
	/// </summary>
	public static Vector2 mousePosition
	{
		get { return Input.mousePosition; }
	}
}
