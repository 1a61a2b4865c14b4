/*
 * Lists playback steps from bridge through first, repeated and last loop to outro, with
 * fade-crossover and immediate-fade variants. UnknownState is value 0, and NoMusicPlaying comes
 * last with value 16.
 */
namespace MusicTypes
{
    public enum ProcessingState
    {
        UnknownState,
        PlayBridge,
        PlayFirstLoop,
        PlayLoop,
        PlayLastLoop,
        PlayLastLoopFadeOutLoopFadeInBridge,
        PlayLastLoopFadeOutLoopFadeInLoop,
        PlayLastLoopFadeOutLoopFadeInOutro,
        PlayOutro,
        PlayOutroOneTime,
        PlayLastLoopBeforeBridge,
        PlayLastLoopBeforeOutro,
        PlayOutroNoMusic,
        PlayFadeLoopImmediately,
        PlayFadeBridgeLoopImmediately,
        PlayFadeOutroImmediately,
        NoMusicPlaying
    }


}
