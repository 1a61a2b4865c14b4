/// <summary>
/// Names a mouse button; an unset field holds None, value 0.
/// </summary>
public enum MouseButton
{
	None,
	LeftClick,
	RightClick,
	MiddleClick
}
