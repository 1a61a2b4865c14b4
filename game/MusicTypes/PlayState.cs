/*
 * Lists playback commands; Play is value 0, so an unset field reads Play.
 */
namespace MusicTypes
{

	public enum PlayState 
	{
		Play,
		Pause,
		Unpause,
		Stop
	}

}
