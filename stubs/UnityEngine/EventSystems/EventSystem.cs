// Stand-in for Unity UI's event system (UnityEngine.EventSystems): written from the game's calls; not Unity's code.
// Keeps the selected object and tells ISelectHandler/IDeselectHandler scripts when it changes. Pointer and pad navigation are not modelled.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface ISelectHandler : IEventSystemHandler
	{
		void OnSelect(BaseEventData eventData);
	}

	public interface IDeselectHandler : IEventSystemHandler
	{
		void OnDeselect(BaseEventData eventData);
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}

	[Serializable]
	public class EventSystem : MonoBehaviour
	{
		static List<EventSystem> systems = new List<EventSystem>();
		GameObject selected;
		bool selecting;

		static EventSystem()
		{
			Engine.Resetting += () => systems.Clear();
		}

		/// The first enabled event system, or null when the scene has none.
		public static EventSystem current
		{
			get { return systems.Count > 0 ? systems[0] : null; }
		}

		public GameObject currentSelectedGameObject
		{
			get { return selected; }
		}

		void OnEnable()
		{
			systems.Add(this);
		}

		void OnDisable()
		{
			systems.Remove(this);
		}

		public void SetSelectedGameObject(GameObject selection)
		{
			if (selecting)
			{
				Debug.LogError("Attempting to select " + selection + " while already selecting an object.");
				return;
			}
			if (selection == selected)
			{
				return;
			}
			selecting = true;
			try
			{
				BaseEventData data = new BaseEventData(this);
				if (selected != null)
				{
					foreach (IDeselectHandler h in Handlers<IDeselectHandler>(selected))
					{
						Run(() => h.OnDeselect(data));
					}
				}
				selected = selection;
				if (selected != null)
				{
					foreach (ISelectHandler h in Handlers<ISelectHandler>(selected))
					{
						Run(() => h.OnSelect(data));
					}
				}
			}
			finally
			{
				selecting = false;
			}
		}

		static void Run(Action call)
		{
			try
			{
				call();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		static List<T> Handlers<T>(GameObject go)
		{
			List<T> found = new List<T>();
			foreach (Component c in go.GetComponents<Component>())
			{
				Behaviour b = c as Behaviour;
				if (c is T && (b == null || b.isActiveAndEnabled))
				{
					found.Add((T)(object)c);
				}
			}
			return found;
		}
	}
}
