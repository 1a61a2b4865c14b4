// Stand-in for Rewired (Player): written from the game's calls; not Guavaman's code.
// Actions read UnityEngine.InputDevice: player 0 by the plain action name, player N by "p" + (N + 1) + ":" + name.
// SetVibration keeps each motor's level (0..1), which GetVibration reads back.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
	public sealed class Player
	{
		readonly int playerId;
		readonly string playerName;
		readonly string prefix;
		readonly ControllerHelper controllerHelper;
		Dictionary<int, float> motors = new Dictionary<int, float>();

		internal Player(int id, string name)
		{
			playerId = id;
			playerName = name;
			prefix = id == 0 ? "" : "p" + (id + 1) + ":";
			controllerHelper = new ControllerHelper(this);
		}

		public int id
		{
			get { return playerId; }
		}

		public string name
		{
			get { return playerName; }
		}

		public ControllerHelper controllers
		{
			get { return controllerHelper; }
		}

		public float GetAxis(string actionName)
		{
			return InputDevice.Value(prefix + actionName);
		}

		public bool GetButton(string actionName)
		{
			return InputDevice.Button(prefix + actionName);
		}

		public bool GetButtonDown(string actionName)
		{
			return InputDevice.ButtonDown(prefix + actionName);
		}

		public bool GetNegativeButtonDown(string actionName)
		{
			return InputDevice.NegativeButtonDown(prefix + actionName);
		}

		/// <summary>
		/// Only the level is kept, for GetVibration to read back. Rewired drives the motors of the
		/// player's joysticks, but in this stub no controller vibrates.
		/// </summary>
		public void SetVibration(int motorIndex, float motorLevel)
		{
			motors[motorIndex] = Mathf.Clamp01(motorLevel);
		}

		public void StopVibration()
		{
			motors.Clear();
		}

		public float GetVibration(int motorIndex)
		{
			float level;
			motors.TryGetValue(motorIndex, out level);
			return level;
		}

		public sealed class ControllerHelper
		{
			readonly Player owner;
			internal List<Joystick> joysticks = new List<Joystick>();

			internal ControllerHelper(Player player)
			{
				owner = player;
			}

			public void AddController(Controller controller, bool removeFromOtherPlayers)
			{
				Joystick joy = controller as Joystick;
				if (joy == null || !ReInput.controllers.Joysticks.Contains(joy))
				{
					return;
				}
				if (removeFromOtherPlayers)
				{
					for (int i = 0; i < ReInput.players.playerCount; i++)
					{
						Player other = ReInput.players.GetPlayer(i);
						if (other != owner)
						{
							other.controllers.joysticks.Remove(joy);
						}
					}
				}
				if (!joysticks.Contains(joy))
				{
					joysticks.Add(joy);
				}
			}
		}
	}
}
