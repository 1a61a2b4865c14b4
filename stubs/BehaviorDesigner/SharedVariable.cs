// Stand-in for Opsive's Behavior Designer (shared variables): written from the game's calls; not Opsive's code.
using System;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	/// A value that several tasks of a tree can read and write through the same instance.
	[Serializable]
	public abstract class SharedVariable
	{
		public string Name;
	}

	[Serializable]
	public abstract class SharedVariable<T> : SharedVariable
	{
		[SerializeField] protected T mValue;

		public T Value
		{
			get { return mValue; }
			set { mValue = value; }
		}

		public override string ToString()
		{
			return mValue == null ? "(null)" : mValue.ToString();
		}
	}

	[Serializable]
	public class SharedBool : SharedVariable<bool>
	{
	}

	[Serializable]
	public class SharedTransform : SharedVariable<Transform>
	{
	}
}
