/*
 * Lists debug output levels; DebugAll is member 0, so an unset field holds it.
 */
namespace MusicTypes
{
	public enum DebugType
	{
		DebugAll,
		DebugMinimalOnly,
		DebugNormalOnly,
		DebugVerboseOnly,
		DebugNormalVerbose,
		DebugMinimalNormal,
		DebugEngineering,
     	DebugCurrentTesting,
		DebugFew,
		DebugOff
	}
}
