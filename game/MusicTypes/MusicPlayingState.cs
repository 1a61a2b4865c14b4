/*
 * Lists playback and fade-completion states; an unset field reads UnknownState, not a playing
 * state.
 */
namespace MusicTypes
{
	public enum MusicPlayingState
	{
        UnknownState,
		PlayingLoop,
		PlayingFinalLoop,
		PlayingBridge,
		LongFadeComplete,
		FadeLoopComplete,
		FadeBridgeComplete,
		FadeBridgeImmediateComplete,
		FadeOutroComplete
	}
}
