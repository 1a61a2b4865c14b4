// Stand-in for the Unity engine (VideoPlayer, NavMeshObstacle and the namespaces the game only names in `using` lines): written from the game's calls; not Unity's code.
using System;

namespace UnityEngine.Video
{
	/// <summary>Only the camera it is given is kept; no video plays here.</summary>
	[Serializable]
	public class VideoPlayer : Behaviour
	{
		public Camera targetCamera;
	}
}

namespace UnityEngine.AI
{
	/// <summary>No navigation mesh here; the component only exists to be found and enabled.</summary>
	[Serializable]
	public class NavMeshObstacle : Behaviour
	{
	}
}

namespace UnityEngine.Experimental.Rendering
{
	// The game's files name this namespace but use nothing in it.
	internal static class Unused
	{
	}
}

namespace UnityEngine.Assertions
{
	// The game's files name this namespace but use nothing in it.
	internal static class Unused
	{
	}
}

namespace UnityEngine.Serialization
{
	// The game's files name this namespace but use nothing in it.
	internal static class Unused
	{
	}
}
