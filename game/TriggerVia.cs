/// <summary>
/// Lists ways a trigger can be raised: collision, mouse, visibility, lifecycle and input cases,
/// with None as the default. OnTriggerEnter and OnTriggerExit spell the same text as
/// CONSTANT.ON_TRIGGER_ENTER and ON_TRIGGER_EXIT.
/// </summary>
public enum TriggerVia
{
	None,
	OnBecameInvisible,
	OnBecameVisible,
	OnCollisionEnter,
	OnCollisionEnter2D,
	OnCollisionExit,
	OnCollisionExit2D,
	OnControllerColliderHit,
	OnDestroy,
	OnDisable,
	OnEnable,
	OnLevelWasLoaded,
	OnMouseDown,
	OnMouseEnter,
    OnMouseExit,
    OnMouseUp,
    OnMouseUpAsButton,
    OnTriggerEnter,
    OnTriggerEnter2D,
    OnTriggerExit,
    OnTriggerExit2D,
    Start,
    InputGetKeyDown,
    InputGetKeyUp,
    InputAnyKeyDown,
    InputGetMouseButtonDown,
    InputGetMouseButtonUp,
    OnSendMessage
}
