/// <summary>
/// Lists music operations with explicit numbers, so each member keeps its integer even if members
/// are reordered; an unset field holds None.
/// </summary>
public enum MusicFunction
{
	None = 0,
	LoopImmediate = 1,
	LoopPost = 2,
	BridgeLoopImmediate = 3,
	BridgeLoopPost = 4,
	OutroImmediate = 5,
	OutroPost = 6,
	Pause = 7,
	PauseAll = 8,
	Unpause = 9,
	UnpauseAll = 10,
	Stop = 11,
	StopAll = 12,
	SetVolume = 13,
	SetVolumeAll = 14,
	LoadMusicList = 15,
	LoadMusicListAll = 16,
	UnloadMusicList = 17,
}
