// Stand-in for the Unity engine (UnityEngine.GUI, immediate-mode drawing): written from the game's calls; not Unity's code.
// The engine calls OnGUI once a frame after LateUpdate; the calls draw nothing. A button returns true once when the input
// device holds a click on its text (InputDevice.Click); a slider keeps its value, as no device drags it.
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return InputDevice.Clicked(text);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			return value;
		}
	}
}
