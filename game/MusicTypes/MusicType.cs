/*
 * Kinds of music piece: Bridge (value 0, the default), Loop and Outro.
 */
namespace MusicTypes
{
	public enum MusicType
	{
		Bridge,
		Loop,
		Outro
	}
}
