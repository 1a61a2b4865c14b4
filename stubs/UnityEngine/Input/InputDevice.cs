// Stand-in for the input hardware that Unity's Input and Rewired both read; set by the host and the tests. Not Unity's or Rewired's code.
//
// Controls are named by strings:
// - An action, button or axis of Rewired player 0 and of Unity's Input uses its plain name ("Jump", "Horizontal", "Fire1").
//   Rewired player N (N >= 1) reads the same name with "p" + (N + 1) + ":" in front, so player 1 reads "p2:Jump".
// - A key or mouse button uses its KeyCode name ("F9", "B", "Alpha1", "Space", "Mouse0"), so Press("F9") presses F9.
// - A control's value is its axis value plus 1 while its button is held, minus 1 while "-NAME" is held, clamped to -1..1.
//   A button reads as held while the value is above 0; Rewired's negative button while it is below 0.
// Frames: a press made before a frame is down during that frame (Update, LateUpdate, coroutines) and released at its end,
// so GetButtonUp/GetKeyUp see it on the next frame; a new press right after a release is down again. Hold(name, n) keeps it held for n frames; SetButton holds until released.
// Click(text) clicks the immediate-mode (OnGUI) button of that text: GUI.Button with it returns true once during the next frame.
// Axes keep their value until set again. Pads: ConnectPad(true) plugs in one more gamepad, ConnectPad(false) unplugs the last
// one; both raise Rewired's controller events. Everything is cleared by Engine.Reset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class InputDevice
	{
		public sealed class Pad
		{
			public string name;
			public bool isGamepad;
		}

		static Dictionary<string, int> held = new Dictionary<string, int>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static Dictionary<string, float> previous = new Dictionary<string, float>();
		static HashSet<string> fresh = new HashSet<string>();
		static List<Pad> pads = new List<Pad>();
		static string click;
		public static Vector3 mousePosition;
		public static int touchCount;

		static InputDevice()
		{
			Engine.FrameEnd += Advance;
			Engine.Resetting += Clear;
		}

		// ---- setting (host and tests) ----

		public static void Press(string name)
		{
			Hold(name, 1);
		}

		public static void Hold(string name, int frames)
		{
			int left;
			if (held.TryGetValue(name, out left))
			{
				if (left >= 0 && left < frames)
				{
					held[name] = frames;
				}
				return;
			}
			held[name] = Math.Max(frames, 1);
			fresh.Add(name);
		}

		public static void SetButton(string name, bool down)
		{
			if (down)
			{
				if (!held.ContainsKey(name))
				{
					fresh.Add(name);
				}
				held[name] = -1;
			}
			else
			{
				held.Remove(name);
			}
		}

		public static void SetAxis(string name, float value)
		{
			axes[name] = value;
		}

		public static void Click(string text)
		{
			click = text;
		}

		public static void PressKey(KeyCode key)
		{
			Press(key.ToString());
		}

		public static IList<Pad> Pads
		{
			get { return pads.AsReadOnly(); }
		}

		public static void ConnectPad(bool connected)
		{
			if (connected)
			{
				ConnectPad("Gamepad " + (pads.Count + 1), true);
			}
			else if (pads.Count > 0)
			{
				DisconnectPad(pads[pads.Count - 1]);
			}
		}

		public static Pad ConnectPad(string name, bool isGamepad)
		{
			Pad pad = new Pad();
			pad.name = name;
			pad.isGamepad = isGamepad;
			pads.Add(pad);
			Rewired.ReInput.PadChanged(pad, true);
			return pad;
		}

		public static void DisconnectPad(Pad pad)
		{
			if (!pads.Contains(pad))
			{
				return;
			}
			Rewired.ReInput.PadPreDisconnect(pad);
			pads.Remove(pad);
			Rewired.ReInput.PadChanged(pad, false);
		}

		// ---- reading (Input and Rewired) ----

		static float Now(string name)
		{
			float v;
			axes.TryGetValue(name, out v);
			if (held.ContainsKey(name))
			{
				v += 1f;
			}
			if (held.ContainsKey("-" + name))
			{
				v -= 1f;
			}
			return Mathf.Clamp(v, -1f, 1f);
		}

		static float Before(string name)
		{
			float v;
			previous.TryGetValue(name, out v);
			return v;
		}

		internal static float Value(string name)
		{
			return Now(name);
		}

		internal static bool Button(string name)
		{
			return Now(name) > 0f;
		}

		internal static bool ButtonDown(string name)
		{
			return Now(name) > 0f && (Before(name) <= 0f || fresh.Contains(name));
		}

		internal static bool ButtonUp(string name)
		{
			return Now(name) <= 0f && Before(name) > 0f;
		}

		internal static bool NegativeButtonDown(string name)
		{
			return Now(name) < 0f && (Before(name) >= 0f || fresh.Contains("-" + name));
		}

		internal static bool Clicked(string text)
		{
			if (click != text)
			{
				return false;
			}
			click = null;
			return true;
		}

		/// True when any held button or key went down this frame.
		internal static bool AnyButtonDown()
		{
			foreach (string name in held.Keys)
			{
				bool negative = name.StartsWith("-") && name.Length > 1;
				string control = negative ? name.Substring(1) : name;
				if (negative ? NegativeButtonDown(control) : ButtonDown(control))
				{
					return true;
				}
			}
			return false;
		}

		// ---- frame edges ----

		static void Advance()
		{
			fresh.Clear();
			previous.Clear();
			click = null;
			foreach (string name in axes.Keys)
			{
				previous[name] = Now(name);
			}
			foreach (string name in held.Keys)
			{
				string control = name.StartsWith("-") && name.Length > 1 ? name.Substring(1) : name;
				previous[control] = Now(control);
			}
			foreach (string name in new List<string>(held.Keys))
			{
				if (held[name] > 0 && --held[name] == 0)
				{
					held.Remove(name);
				}
			}
		}

		static void Clear()
		{
			held.Clear();
			axes.Clear();
			previous.Clear();
			fresh.Clear();
			pads.Clear();
			click = null;
			mousePosition = Vector3.zero;
			touchCount = 0;
		}
	}
}
