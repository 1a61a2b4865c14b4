/*
 * Lists update timing choices; FixedUpdate is value 0, so an unset field selects it.
 */
namespace MusicTypes
{
	public enum UpdateType
	{
		FixedUpdate,
		Update,
		Both,
		Best
	}
}
