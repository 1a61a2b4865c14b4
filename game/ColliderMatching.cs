/// <summary>
/// Chooses how colliders are matched; an unset field defaults to None, value 0.
/// </summary>
public enum ColliderMatching
{
	None,
	ByAnyCollider,
	ByColliderName,
	ByColliderTag,
	ByColliderLayer,
	BySpecificCollider
}
