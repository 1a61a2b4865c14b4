// Stand-in for the Unity engine (UnityEngine.GUI, immediate-mode drawing): written from the game's calls; not Unity's code.
// OnGUI is never called here; the calls draw nothing and return the neutral value (no click, the slider's value unchanged).
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return false;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			return value;
		}
	}
}
