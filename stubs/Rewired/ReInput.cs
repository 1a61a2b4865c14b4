// Stand-in for Rewired (ReInput, its player and controller helpers, controller events): written from the game's calls; not Guavaman's code.
// Two players, ids 0 and 1, named "Player0" and "Player1"; their actions read UnityEngine.InputDevice (see the note there).
// Each pad connected on the InputDevice is a Joystick; pads marked as gamepads also give an IGamepadTemplate.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
	/// <summary>
	/// These arguments carry nothing in this stub. Rewired's version tells the controller's id,
	/// type and name.
	/// </summary>
	public sealed class ControllerStatusChangedEventArgs : EventArgs
	{
	}

	public static class ReInput
	{
		static PlayerHelper playerHelper;
		static ControllerHelper controllerHelper;
		static Dictionary<InputDevice.Pad, Joystick> joysticks = new Dictionary<InputDevice.Pad, Joystick>();

		public static event Action<ControllerStatusChangedEventArgs> ControllerConnectedEvent;
		public static event Action<ControllerStatusChangedEventArgs> ControllerDisconnectedEvent;
		public static event Action<ControllerStatusChangedEventArgs> ControllerPreDisconnectEvent;

		static ReInput()
		{
			Engine.Resetting += Clear;
			Clear();
		}

		static void Clear()
		{
			playerHelper = new PlayerHelper();
			controllerHelper = new ControllerHelper();
			joysticks.Clear();
			ControllerConnectedEvent = null;
			ControllerDisconnectedEvent = null;
			ControllerPreDisconnectEvent = null;
		}

		public static PlayerHelper players
		{
			get { return playerHelper; }
		}

		public static ControllerHelper controllers
		{
			get { return controllerHelper; }
		}

		static Joystick JoystickFor(InputDevice.Pad pad)
		{
			Joystick joy;
			if (!joysticks.TryGetValue(pad, out joy))
			{
				joy = new Joystick(pad);
				joysticks[pad] = joy;
			}
			return joy;
		}

		internal static void PadPreDisconnect(InputDevice.Pad pad)
		{
			if (ControllerPreDisconnectEvent != null)
			{
				ControllerPreDisconnectEvent(new ControllerStatusChangedEventArgs());
			}
		}

		internal static void PadChanged(InputDevice.Pad pad, bool connected)
		{
			if (connected)
			{
				JoystickFor(pad);
				if (ControllerConnectedEvent != null)
				{
					ControllerConnectedEvent(new ControllerStatusChangedEventArgs());
				}
				return;
			}
			Joystick joy;
			if (joysticks.TryGetValue(pad, out joy))
			{
				foreach (Player p in playerHelper.all)
				{
					p.controllers.joysticks.Remove(joy);
				}
				joysticks.Remove(pad);
			}
			if (ControllerDisconnectedEvent != null)
			{
				ControllerDisconnectedEvent(new ControllerStatusChangedEventArgs());
			}
		}

		public sealed class PlayerHelper
		{
			internal List<Player> all = new List<Player>();

			internal PlayerHelper()
			{
				// The players are always these two here. In Rewired they come from the Input
				// Manager's configuration.
				all.Add(new Player(0, "Player0"));
				all.Add(new Player(1, "Player1"));
			}

			public int playerCount
			{
				get { return all.Count; }
			}

			public Player GetPlayer(int playerId)
			{
				return all.Find(p => p.id == playerId);
			}

			public Player GetPlayer(string name)
			{
				return all.Find(p => p.name == name);
			}
		}

		public sealed class ControllerHelper
		{
			internal ControllerHelper()
			{
			}

			public IList<Joystick> Joysticks
			{
				get
				{
					List<Joystick> list = new List<Joystick>();
					foreach (InputDevice.Pad pad in InputDevice.Pads)
					{
						list.Add(JoystickFor(pad));
					}
					return list.AsReadOnly();
				}
			}

			public IList<T> GetControllerTemplates<T>() where T : IControllerTemplate
			{
				List<T> found = new List<T>();
				foreach (Joystick joy in Joysticks)
				{
					if (joy.template is T)
					{
						found.Add((T)(object)joy.template);
					}
				}
				return found.AsReadOnly();
			}

			public bool GetAnyButtonDown()
			{
				return InputDevice.AnyButtonDown();
			}
		}
	}
}
