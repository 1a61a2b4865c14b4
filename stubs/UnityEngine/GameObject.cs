// Stand-in for the Unity engine (UnityEngine.GameObject): written from the game's calls; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[Serializable]
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		[SerializeField] internal bool activeSelfFlag = true;
		[SerializeField] internal string tagName = "Untagged";
		[SerializeField] internal int layerIndex;
		internal bool keptOnLoad;
		internal bool isPrefab;
		internal Transform transformComponent;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, new Type[0])
		{
		}

		public GameObject(string name, params Type[] components)
		{
			objectName = name;
			transformComponent = new Transform();
			Attach(transformComponent);
			Engine.Register(this);
			foreach (Type t in components)
			{
				AddComponent(t);
			}
		}

		internal GameObject(string name, bool bare)
		{
			objectName = name;
		}

		internal void Attach(Component c)
		{
			c.ownerObject = this;
			components.Add(c);
			if (c is Transform)
			{
				transformComponent = (Transform)c;
			}
		}

		public Transform transform
		{
			get { return transformComponent; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return activeSelfFlag; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!activeSelfFlag || destroyed || isPrefab)
				{
					return false;
				}
				Transform p = transformComponent.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value)
			{
				return;
			}
			activeSelfFlag = value;
			Engine.Refresh(this);
		}

		public string tag
		{
			get { return tagName; }
			// Any string is stored in this stub, whereas Unity throws a UnityException when the
			// tag is not defined in the tag manager.
			set { tagName = value; }
		}

		public int layer
		{
			get { return layerIndex; }
			// Any int is kept here, while Unity accepts only layers 0 to 31 and logs an error for
			// other values.
			set { layerIndex = value; }
		}

		public bool CompareTag(string t)
		{
			return tagName == t;
		}

		/// <summary>
		/// A type marked DisallowMultipleComponent is added again here even when the object already
		/// has one, which Unity refuses.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(need.type) == null)
				{
					AddComponent(need.type);
				}
			}
			if (type == typeof(RectTransform))
			{
				return RectTransform.Adopt(this);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Refresh(this);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
		}

		internal void Collect(Type type, bool includeInactive, bool down, List<Component> into, bool firstOnly)
		{
			if (!includeInactive && !activeInHierarchy && !isPrefab)
			{
				return;
			}
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					into.Add(c);
					if (firstOnly)
					{
						return;
					}
				}
			}
			if (down)
			{
				foreach (Transform child in transformComponent.children.ToArray())
				{
					child.gameObject.Collect(type, includeInactive, true, into, firstOnly);
					if (firstOnly && into.Count > 0)
					{
						return;
					}
				}
			}
			else if (transformComponent.parent != null)
			{
				transformComponent.parent.gameObject.Collect(type, includeInactive, false, into, firstOnly);
			}
		}

		public Component GetComponentInChildren(Type type, bool includeInactive = false)
		{
			List<Component> found = new List<Component>();
			Collect(type, includeInactive, true, found, true);
			return found.Count > 0 ? found[0] : null;
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> found = new List<Component>();
			Collect(type, includeInactive, true, found, false);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = activeInHierarchy && Engine.Message(this, methodName, value, true);
			Engine.CheckReceiver(received, methodName, options);
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			BroadcastMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			Engine.CheckReceiver(Broadcast(methodName, parameter), methodName, options);
		}

		bool Broadcast(string methodName, object parameter)
		{
			if (!activeInHierarchy)
			{
				return false;
			}
			bool received = Engine.Message(this, methodName, parameter, true);
			foreach (Transform child in transformComponent.children.ToArray())
			{
				received |= child.gameObject.Broadcast(methodName, parameter);
			}
			return received;
		}

		public void SendMessageUpwards(string methodName)
		{
			SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			SendMessageUpwards(methodName, null, options);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transformComponent; t != null; t = t.parent)
			{
				if (t.gameObject.activeInHierarchy)
				{
					received |= Engine.Message(t.gameObject, methodName, value, true);
				}
			}
			Engine.CheckReceiver(received, methodName, options);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
				foreach (GameObject go in Engine.LiveObjects())
				{
					if (go.transformComponent.parent == null && go.name == parts[0] && go.activeInHierarchy)
					{
						Transform t = parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
						if (t != null && t.gameObject.activeInHierarchy)
						{
							return t.gameObject;
						}
					}
				}
				return null;
			}
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		/// <summary>
		/// An undefined tag simply matches nothing and gives null in this stub, unlike Unity, which
		/// throws a UnityException for a tag that does not exist.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.tagName == tag && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.tagName == tag && go.activeInHierarchy)
				{
					found.Add(go);
				}
			}
			return found.ToArray();
		}
	}
}
