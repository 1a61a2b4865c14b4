// Stand-in for the Unity engine (Animator, AnimationClip, RuntimeAnimatorController): written from the game's calls; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A blank clip with a length in seconds (1 s unless given).</summary>
	[Serializable]
	public class AnimationClip : Object
	{
		[SerializeField] float lengthSeconds = 1f;

		public AnimationClip()
		{
		}

		public AnimationClip(string name, float length)
		{
			objectName = name;
			lengthSeconds = length;
		}

		public float length
		{
			get { return lengthSeconds; }
		}
	}

	[Serializable]
	public class RuntimeAnimatorController : Object
	{
	}

	/// <summary>Keeps its parameters; there is no state machine, so nothing plays, triggers stay set and
	/// animation events do not fire by themselves.</summary>
	[Serializable]
	public class Animator : Behaviour
	{
		[SerializeField] RuntimeAnimatorController controller;
		public float speed = 1f;

		[NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[NonSerialized] Dictionary<string, int> ints = new Dictionary<string, int>();
		[NonSerialized] Dictionary<string, float> floats = new Dictionary<string, float>();
		/// <summary>Every SetTrigger name, oldest first (for tests).</summary>
		public readonly List<string> triggers = new List<string>();

		/// <summary>Setting a controller starts its parameters afresh.</summary>
		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return controller; }
			set
			{
				controller = value;
				bools.Clear();
				ints.Clear();
				floats.Clear();
			}
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}

		public void SetInteger(string name, int value)
		{
			ints[name] = value;
		}

		public int GetInteger(string name)
		{
			int value;
			ints.TryGetValue(name, out value);
			return value;
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}
	}
}
