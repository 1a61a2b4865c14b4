// Stand-in for Rewired (Controller, Joystick, controller templates): written from the game's calls; not Guavaman's code.
using UnityEngine;

namespace Rewired
{
	public abstract class Controller
	{
		readonly string controllerName;

		internal Controller(string name)
		{
			controllerName = name;
		}

		public string name
		{
			get { return controllerName; }
		}
	}

	public sealed class Joystick : Controller
	{
		internal readonly IControllerTemplate template;

		internal Joystick(InputDevice.Pad pad) : base(pad.name)
		{
			template = pad.isGamepad ? new GamepadTemplate() : null;
		}
	}

	public interface IControllerTemplate
	{
	}

	public interface IGamepadTemplate : IControllerTemplate
	{
	}

	sealed class GamepadTemplate : IGamepadTemplate
	{
	}
}
