// Stand-in for Opsive's Behavior Designer (Task, Action, Conditional, TaskStatus): written from the game's calls; not Opsive's code.
using System;
using BehaviorDesigner.Runtime;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
	public enum TaskStatus { Inactive, Failure, Success, Running }

	/// A unit of work that a BehaviorTree runs on its own object.
	[Serializable]
	public abstract class Task
	{
		[NonSerialized] internal BehaviorTree owner;

		protected Transform transform
		{
			get { return owner == null ? null : owner.transform; }
		}

		protected T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		/// Once, before the task first runs.
		public virtual void OnAwake()
		{
		}

		/// Each time the task begins a run.
		public virtual void OnStart()
		{
		}

		/// Each frame while the task runs; Running keeps it going, Success or Failure ends it.
		public virtual TaskStatus OnUpdate()
		{
			return TaskStatus.Success;
		}

		/// When the task's run ends.
		public virtual void OnEnd()
		{
		}
	}

	/// A task that acts.
	[Serializable]
	public abstract class Action : Task
	{
	}

	/// A task that checks something and answers Success or Failure.
	[Serializable]
	public abstract class Conditional : Task
	{
	}
}
