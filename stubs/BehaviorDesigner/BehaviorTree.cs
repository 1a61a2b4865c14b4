// Stand-in for Opsive's Behavior Designer (the BehaviorTree component): written from the game's calls; not Opsive's code.
using System;
using System.Collections.Generic;
using System.Reflection;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	/// Runs its tasks in order, one after another, from its Update (a plain sequence, no composites).
	/// Each frame the tree goes on from the current task: a task that has not begun gets OnAwake
	/// (once in its life) and OnStart, then OnUpdate. Running keeps the task for the next frame;
	/// Success gives it OnEnd and moves on to the next task in the same frame; Failure gives it
	/// OnEnd and ends the walk, so the next frame begins again at the first. After the
	/// last task the frame's walk stops and the next frame begins again at the first, so each task
	/// updates at most once a frame. Disabling the tree ends the running task; it starts over at
	/// the first when enabled again.
	/// A task's SharedVariable field left null is bound to the tree's variable named like the field
	/// (made on first need), so tasks with a field of the same name share one value, as the
	/// editor's variable binding does.
	public class BehaviorTree : MonoBehaviour
	{
		public List<Task> tasks = new List<Task>();

		[NonSerialized] List<Task> awokenTasks = new List<Task>();
		[NonSerialized] Dictionary<string, SharedVariable> variables = new Dictionary<string, SharedVariable>();
		[NonSerialized] int current;
		[NonSerialized] bool running;

		void Update()
		{
			if (tasks.Count == 0)
			{
				return;
			}
			if (current >= tasks.Count)
			{
				current = 0;
			}
			while (current < tasks.Count)
			{
				Task task = tasks[current];
				if (!running)
				{
					Prepare(task);
					running = true;
					task.OnStart();
				}
				TaskStatus status = task.OnUpdate();
				if (status == TaskStatus.Running)
				{
					return;
				}
				running = false;
				task.OnEnd();
				if (status == TaskStatus.Failure)
				{
					current = 0;
					return;
				}
				current++;
			}
			current = 0;
		}

		void OnDisable()
		{
			if (running && current < tasks.Count)
			{
				running = false;
				tasks[current].OnEnd();
			}
			current = 0;
		}

		void Prepare(Task task)
		{
			task.owner = this;
			if (awokenTasks.Contains(task))
			{
				return;
			}
			awokenTasks.Add(task);
			for (Type t = task.GetType(); t != null && t != typeof(Task); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(SharedVariable).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.GetValue(task) == null)
					{
						SharedVariable v;
						if (!variables.TryGetValue(f.Name, out v) || !f.FieldType.IsInstanceOfType(v))
						{
							v = (SharedVariable)Activator.CreateInstance(f.FieldType);
							v.Name = f.Name;
							variables[f.Name] = v;
						}
						f.SetValue(task, v);
					}
				}
			}
			task.OnAwake();
		}
	}
}
