// Stand-in for the Unity engine (UnityEngine.Input): written from the game's calls; not Unity's code. Reads InputDevice.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		/// <summary>
		/// No smoothing: the device value comes back at once, unlike Unity's keyboard and joystick
		/// axes.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			return InputDevice.Value(axisName);
		}

		public static float GetAxisRaw(string axisName)
		{
			float v = InputDevice.Value(axisName);
			// Any nonzero value snaps to 1 or -1; Unity's raw value keeps a stick's fraction, such
			// as 0.5.
			return v > 0f ? 1f : (v < 0f ? -1f : 0f);
		}

		public static bool GetButton(string buttonName)
		{
			return InputDevice.Button(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return InputDevice.ButtonDown(buttonName);
		}

		public static bool GetButtonUp(string buttonName)
		{
			return InputDevice.ButtonUp(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return InputDevice.ButtonDown(key.ToString());
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return InputDevice.ButtonUp(key.ToString());
		}

		public static bool GetKeyDown(string name)
		{
			return GetKeyDown(KeyNamed(name));
		}

		// Unity's key names: "a", "1", "space", "up", "left shift", "mouse 0", "joystick button 0", "f9".
		static KeyCode KeyNamed(string name)
		{
			string n = name.Trim();
			if (n.Length == 1 && char.IsDigit(n[0]))
			{
				n = "Alpha" + n;
			}
			else if (n == "up" || n == "down" || n == "left" || n == "right")
			{
				n += "Arrow";
			}
			else if (n == "enter")
			{
				n = "Return";
			}
			KeyCode key;
			if (n.Length > 0 && Enum.TryParse(n.Replace(" ", ""), true, out key))
			{
				return key;
			}
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		public static bool GetMouseButtonDown(int button)
		{
			return InputDevice.ButtonDown("Mouse" + button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return InputDevice.ButtonUp("Mouse" + button);
		}

		public static Vector3 mousePosition
		{
			get { return InputDevice.mousePosition; }
		}

		public static bool anyKeyDown
		{
			get { return InputDevice.AnyButtonDown(); }
		}

		public static int touchCount
		{
			get { return InputDevice.touchCount; }
		}

		public static string[] GetJoystickNames()
		{
			List<string> names = new List<string>();
			foreach (InputDevice.Pad pad in InputDevice.Pads)
			{
				names.Add(pad.name);
			}
			return names.ToArray();
		}
	}
}
