/*
 * Tracks fade progress for loop, bridge and outro, each with an Immediate variant, in groups of
 * base, Complete and Start. Because Complete is declared before Start, the integers do not follow
 * a start-to-complete order. An unset field reads NoEventProcessing.
 */
namespace MusicTypes
{
    public enum FadeEventState
    {
        NoEventProcessing,
        FadeInLoop,
        FadeInLoopComplete,
        FadeInLoopStart,
        FadeInLoopImmediate,
        FadeInLoopImmediateComplete,
        FadeInLoopImmediateStart,
        FadeInBridge,
        FadeInBridgeComplete,
        FadeInBridgeStart,
        FadeInBridgeImmediate,
        FadeInBridgeImmediateComplete,
        FadeInBridgeImmediateStart,
        FadeInOutro,
        FadeInOutroComplete,
        FadeInOutroStart,
        FadeInOutroImmediate,
        FadeInOutroImmediateComplete,
        FadeInOutroImmediateStart
    }


}
