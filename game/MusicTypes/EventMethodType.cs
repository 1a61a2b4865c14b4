/*
 * Lists MusicFunction's play operations under different numbers. Stop is 7 here, but 7 is Pause in
 * MusicFunction, so an int cast between the two enums mismatches.
 */
namespace MusicTypes
{
	
    public enum EventMethodType
    {
        NoEventMethodType,
        LoopImmediate,
        LoopPost,
        BridgeLoopImmediate,
        BridgeLoopPost,
        OutroImmediate,
        OutroPost,
        Stop,
        StopAll,
        Pause,
        PauseAll,
        Unpause,
        UnpauseAll
    }


}
