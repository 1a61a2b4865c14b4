// Stand-in for the Unity engine (Component, Behaviour, MonoBehaviour): written from the game's calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class Component : Object
	{
		[SerializeField] internal GameObject ownerObject;

		public GameObject gameObject
		{
			get { return ownerObject; }
		}

		public Transform transform
		{
			get { return ownerObject == null ? null : ownerObject.transform; }
		}

		public override string name
		{
			get { return ownerObject == null ? objectName : ownerObject.name; }
			set { ownerObject.name = value; }
		}

		public string tag
		{
			get { return ownerObject.tag; }
			set { ownerObject.tag = value; }
		}

		public bool CompareTag(string t)
		{
			return ownerObject.CompareTag(t);
		}

		public Component GetComponent(Type type)
		{
			return ownerObject.GetComponent(type);
		}

		public T GetComponent<T>()
		{
			return ownerObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return ownerObject.GetComponents<T>();
		}

		public Component GetComponentInChildren(Type t, bool includeInactive = false)
		{
			return ownerObject.GetComponentInChildren(t, includeInactive);
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return ownerObject.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return ownerObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName)
		{
			ownerObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			ownerObject.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			ownerObject.SendMessage(methodName, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			ownerObject.SendMessage(methodName, value, options);
		}

		public void BroadcastMessage(string methodName)
		{
			ownerObject.BroadcastMessage(methodName);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			ownerObject.BroadcastMessage(methodName, parameter);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			ownerObject.BroadcastMessage(methodName, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			ownerObject.BroadcastMessage(methodName, parameter, options);
		}

		public void SendMessageUpwards(string methodName)
		{
			ownerObject.SendMessageUpwards(methodName);
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			ownerObject.SendMessageUpwards(methodName, value);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			ownerObject.SendMessageUpwards(methodName, options);
		}
	}

	[Serializable]
	public class Behaviour : Component
	{
		[SerializeField] internal bool enabledFlag = true;
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;
		[NonSerialized] internal bool enableCalled;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag != value)
				{
					enabledFlag = value;
					Engine.Refresh(this);
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return enabledFlag && ownerObject != null && ownerObject.activeInHierarchy; }
		}
	}

	[Serializable]
	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Engine.CallMethod(this, methodName, value, false) as IEnumerator;
			return routine == null ? null : Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			// A repeatRate of zero or less makes the method run only once here. Unity rejects such
			// a rate with an exception.
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.CancelInvoke(this, methodName);
		}
	}
}
