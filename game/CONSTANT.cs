/// <summary>
/// Holds compile-time keys and numbers shared across the game code: event names, music operation
/// names, message severity labels, fade status texts, and two 44100 scaling values.
/// </summary>
public static class CONSTANT
{
    public const string STOP_EVENT = "StopEvent";
    public const string START_EVENT = "StartEvent";
    public const string ON_TRIGGER_ENTER = "OnTriggerEnter";
    public const string ON_TRIGGER_EXIT = "OnTriggerExit";
    /// <summary>
    /// This is the integer counterpart of CONVERT_TO_SECONDS. A fade length of 2 multiplied by it
    /// gives 88200, and dividing 88200 by CONVERT_TO_SECONDS gives 2.0 again.
    /// </summary>
    public const int FADE_LENGTH_MULTIPLIER = 44100;
    /// <summary>
    /// It is declared as float so that dividing by it stays in floating point. An int divided by
    /// the int 44100 would truncate: 22050 / 44100 gives 0, not 0.5.
    /// </summary>
    public const float CONVERT_TO_SECONDS = 44100f;
    /// <summary>
    /// These operation strings spell the MusicFunction member names exactly, so they equal the
    /// ToString() result of the matching member, for example MusicFunction.LoopImmediate.
    /// </summary>
    public const string LOOP_IMMEDIATE = "LoopImmediate";
    public const string BRIDGE_LOOP_IMMEDIATE = "BridgeLoopImmediate";
    public const string OUTRO_IMMEDIATE = "OutroImmediate";
    public const string BRIDGE_LOOP_POST = "BridgeLoopPost";
    public const string LOOP_POST = "LoopPost";
    public const string OUTRO_POST = "OutroPost";
    public const string STOP = "Stop";
    public const string STOPALL = "StopAll";
    public const string PAUSE = "Pause";
    public const string PAUSEALL = "PauseAll";
    public const string UNPAUSE = "Unpause";
    public const string UNPAUSEALL = "UnpauseAll";
    public const string MESSAGE_WARNING = "warning";
    public const string MESSAGE_ERROR = "error";
    public const string MESSAGE_NORMAL = "normal";
    public const string SETGLOBALVOLUME = "SetGlobalVolume";
    public const string SETGLOBALVOLUMEALL = "SetGlobalVolumeAll";
    public const string SETVOLUME = "SetVolume";
    public const string SETVOLUMEALL = "SetVolumeAll";
    public const string NO_FADE = "No Fade";
    public const string WAITING_TO_FADE_IN_LOOP = "Waiting to Fade in Loop";
    public const string WAITING_TO_FADE_IN_BRIDGE = "Waiting to Fade in Bridge";
    public const string WAITING_TO_FADE_IN_OUTRO = "Waiting to Fade in Outro";
    public const string FADING_IN_OUTRO = "Fading in Outro";
    public const string FADING_IN_BRIDGE = "Fading in Bridge";
    public const string FADING_IN_LOOP = "Fading in Loop";
    public const string FADE_IN_OUTRO_COMPLETE = "Fade In Outro Complete";
    public const string FADE_IN_BRIDGE_COMPLETE = "Fade In Bridge Complete";
    public const string FADE_IN_LOOP_COMPLETE = "Fade In Loop Complete";
}
