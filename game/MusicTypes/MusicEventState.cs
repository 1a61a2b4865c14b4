/*
 * Lists event-processing states, with New, Setup and Start steps for start, stop, loop, bridge and
 * outro events. Member 0 is UnknownState, so an unset field reads as unknown, not
 * NoEventProcessing.
 */
namespace MusicTypes
{
	public enum MusicEventState
	{
		UnknownState,
		NoEventProcessing,
		NoQueuedMusic,
		StartEvent,
		NewStartEvent,
		NewStartEventWithBridge,
		StartEventWithBridge,
		NewStopEvent,
		NewStopEventWithOutro,
		StopEvent,
		StopEventWithOutro,
		SetupLoopImmediate,
		LoopImmediate,
		LoopImmediateStart,
		SetupBridgeLoopImmediate,
		BridgeLoopImmediate,
		BridgeLoopImmediateStart,
		SetupOutroImmediate,
		OutroImmediate,
		OutroImmediateStart
	}
}
