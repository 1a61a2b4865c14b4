// Stand-in for the Unity engine: the frame loop, messages, coroutines, Invoke, Destroy and Instantiate.
// Written from the game's calls; not Unity's code. The host and the tests step it with Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<InvokeEntry> invokes = new List<InvokeEntry>();
		static List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
		static int loading;
		static float fixedAccumulator;

		/// <summary>Runs after each fixed step (the physics stand-in hooks in here).</summary>
		public static event Action<float> FixedStep;
		/// <summary>Runs once a frame after LateUpdate (tweens and animation stand-ins hook in here).</summary>
		public static event Action FrameEnd;
		/// <summary>Clears the other stand-ins' static state on Reset.</summary>
		public static event Action Resetting;

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
			public float repeat;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static List<GameObject> LiveObjects()
		{
			return objects.FindAll(o => !o.destroyed);
		}

		/// <summary>Every live scene object, in creation order.</summary>
		public static IEnumerable<GameObject> AllObjects()
		{
			return LiveObjects();
		}

		internal static List<Object> FindAll(Type type, bool includeInactive = false)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in LiveObjects())
			{
				if (!includeInactive && !go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component c in go.components)
				{
					// As in Unity, a disabled component on an active object is found too.
					if (type.IsInstanceOfType(c))
					{
						found.Add(c);
					}
				}
			}
			return found;
		}

		/// <summary>Makes a scene object an asset: it leaves the scene, runs nothing, and can be instantiated.</summary>
		public static T Prefab<T>(T obj) where T : Object
		{
			GameObject go = obj is Component ? ((Component)(Object)obj).gameObject : obj as GameObject;
			foreach (Transform t in Walk(go.transform))
			{
				t.gameObject.isPrefab = true;
				objects.Remove(t.gameObject);
			}
			return obj;
		}

		/// <summary>While a scene is built, Awake and OnEnable wait until it is complete, as in a scene load.</summary>
		public static void Build(Action builder)
		{
			loading++;
			try
			{
				builder();
			}
			finally
			{
				loading--;
			}
			if (loading == 0)
			{
				foreach (GameObject go in LiveObjects())
				{
					if (go.transform.parent == null)
					{
						Refresh(go);
					}
				}
			}
		}

		internal static List<Transform> Walk(Transform root)
		{
			List<Transform> all = new List<Transform>();
			all.Add(root);
			for (int i = 0; i < all.Count; i++)
			{
				all.AddRange(all[i].children);
			}
			return all;
		}

		internal static void Refresh(GameObject go)
		{
			if (loading > 0 || go.isPrefab)
			{
				return;
			}
			foreach (Transform t in Walk(go.transform))
			{
				foreach (Component c in t.gameObject.components.ToArray())
				{
					if (c is Behaviour)
					{
						Refresh((Behaviour)c);
					}
				}
			}
		}

		internal static void Refresh(Behaviour b)
		{
			if (loading > 0 || b.ownerObject == null || b.ownerObject.isPrefab || b.destroyed)
			{
				return;
			}
			bool active = b.ownerObject.activeInHierarchy;
			if (active && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			bool shouldRun = active && b.enabledFlag && b.awoken && !b.destroyed;
			if (shouldRun && !b.enableCalled)
			{
				b.enableCalled = true;
				Call(b, "OnEnable", null);
			}
			else if (!shouldRun && b.enableCalled)
			{
				b.enableCalled = false;
				Call(b, "OnDisable", null);
				if (!b.ownerObject.activeInHierarchy)
				{
					StopCoroutines(b as MonoBehaviour);
				}
			}
		}

		// ---- messages ----

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (!methodCache.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod && !list.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition()))
						{
							list.Add(m);
						}
					}
				}
				found = list.ToArray();
				methodCache[key] = found;
			}
			return found;
		}

		static object Convert(object value, Type to)
		{
			if (value == null)
			{
				return to.IsValueType ? Activator.CreateInstance(to) : null;
			}
			if (to.IsInstanceOfType(value))
			{
				return value;
			}
			if (value is IConvertible && (to.IsPrimitive || to.IsEnum))
			{
				try
				{
					return to.IsEnum ? Enum.ToObject(to, System.Convert.ToInt32(value)) : System.Convert.ChangeType(value, to);
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		static MethodInfo Pick(MethodInfo[] candidates, object value, out object[] args)
		{
			args = null;
			foreach (MethodInfo m in candidates)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && value != null && ps[0].ParameterType.IsInstanceOfType(value))
				{
					args = new object[] { value };
					return m;
				}
			}
			foreach (MethodInfo m in candidates)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0)
				{
					args = new object[0];
					return m;
				}
				object converted = Convert(value, ps[0].ParameterType);
				if (converted != null || value == null)
				{
					args = new object[] { converted };
					return m;
				}
			}
			return null;
		}

		/// <summary>Calls a method by name on one component; returns what it returned.</summary>
		internal static object CallMethod(Component c, string name, object value, bool runCoroutine)
		{
			object[] args;
			MethodInfo m = Pick(Methods(c.GetType(), name), value, out args);
			if (m == null)
			{
				return null;
			}
			object result = Invoke(c, m, args);
			if (runCoroutine && result is IEnumerator && c is MonoBehaviour)
			{
				StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
			}
			return result;
		}

		static object Invoke(Component c, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		static void Call(Component c, string name, object value)
		{
			if (Methods(c.GetType(), name).Length > 0)
			{
				CallMethod(c, name, value, true);
			}
		}

		/// <summary>Sends a message to every script on one object; true when one took it.</summary>
		public static bool Message(GameObject go, string name, object value, bool all)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed && Methods(c.GetType(), name).Length > 0)
				{
					received = true;
					CallMethod(c, name, value, true);
				}
			}
			return received;
		}

		internal static void CheckReceiver(bool received, string name, SendMessageOptions options)
		{
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + name + " has no receiver!");
			}
		}

		// ---- coroutines and invokes ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
			{
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner == (object)owner)
				{
					c.done = true;
					coroutines.Remove(c);
				}
			}
		}

		static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					more = false;
					c.stack.Clear();
				}
				if (!more)
				{
					if (c.stack.Count > 0)
					{
						c.stack.Pop();
					}
					if (c.stack.Count == 0)
					{
						c.done = true;
						coroutines.Remove(c);
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator && !(current is CustomYieldInstruction))
				{
					c.stack.Push((IEnumerator)current);
					continue;
				}
				c.wait = current;
				c.frame = Time.frameCount;
				if (current is WaitForSeconds)
				{
					c.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
				}
				else if (current is WaitForSecondsRealtime)
				{
					c.resumeAt = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)current).seconds;
				}
				return;
			}
		}

		static bool Ready(Coroutine c, string phase)
		{
			object w = c.wait;
			if (w is WaitForFixedUpdate)
			{
				return phase == "fixed";
			}
			if (w is WaitForEndOfFrame)
			{
				return phase == "end";
			}
			if (phase != "update" || c.frame >= Time.frameCount)
			{
				return false;
			}
			if (w is WaitForSeconds)
			{
				return Time.time >= c.resumeAt;
			}
			if (w is WaitForSecondsRealtime)
			{
				return Time.realtimeSinceStartup >= c.resumeAt;
			}
			if (w is AsyncOperation)
			{
				return ((AsyncOperation)w).isDone;
			}
			if (w is Coroutine)
			{
				return ((Coroutine)w).done;
			}
			if (w is CustomYieldInstruction)
			{
				return !((CustomYieldInstruction)w).keepWaiting;
			}
			return true;
		}

		static void RunCoroutines(string phase)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done)
				{
					continue;
				}
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
				{
					if (c.owner == null)
					{
						c.done = true;
						coroutines.Remove(c);
					}
					continue;
				}
				if (Ready(c, phase))
				{
					Advance(c);
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			InvokeEntry e = new InvokeEntry();
			e.owner = owner;
			e.method = method;
			e.due = Time.time + time;
			e.repeat = repeat;
			invokes.Add(e);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(e => e.owner == (object)owner && e.method == method);
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!invokes.Contains(e))
				{
					continue;
				}
				if (e.owner == null)
				{
					invokes.Remove(e);
					continue;
				}
				if (Time.time < e.due || !e.owner.gameObject.activeInHierarchy)
				{
					continue;
				}
				if (e.repeat > 0f)
				{
					e.due += e.repeat;
				}
				else
				{
					invokes.Remove(e);
				}
				CallMethod(e.owner, e.method, null, false);
			}
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float t)
		{
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<Transform> all = Walk(go.transform);
				go.activeSelfFlag = false;
				foreach (Transform t in all)
				{
					foreach (Component c in t.gameObject.components.ToArray())
					{
						EndComponent(c);
					}
				}
				if (go.transform.parent != null)
				{
					go.transform.parent.children.Remove(go.transform);
				}
				foreach (Transform t in all)
				{
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				return;
			}
			Component comp = obj as Component;
			// A Transform skips this branch and is only marked destroyed below. Unity refuses to
			// destroy a Transform and logs an error.
			if (comp != null && !(comp is Transform))
			{
				EndComponent(comp);
				comp.ownerObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void EndComponent(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null)
			{
				if (b.enableCalled)
				{
					b.enableCalled = false;
					Call(b, "OnDisable", null);
				}
				if (b.awoken)
				{
					Call(b, "OnDestroy", null);
				}
				StopCoroutines(b as MonoBehaviour);
				invokes.RemoveAll(e => e.owner == (object)b);
			}
			c.destroyed = true;
		}

		static void RunDestroys(bool all)
		{
			foreach (KeyValuePair<Object, float> p in pendingDestroys.ToArray())
			{
				if (all || Time.time >= p.Value)
				{
					pendingDestroys.Remove(p);
					if (!ReferenceEquals(p.Key, null) && !p.Key.destroyed)
					{
						DestroyNow(p.Key);
					}
				}
			}
		}

		// ---- instantiate ----

		internal static Object Clone(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation, bool worldStays)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject;
			if (source == null && original is Component)
			{
				source = ((Component)original).gameObject;
			}
			if (source == null)
			{
				Object copy = (Object)CopyObject(original, new Dictionary<object, object>());
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<Transform> all = Walk(source.transform);
			foreach (Transform t in all)
			{
				GameObject from = t.gameObject;
				GameObject to = new GameObject(from.name, true);
				to.isPrefab = false;
				map[from] = to;
				foreach (Component c in from.components)
				{
					Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
					map[c] = nc;
					to.Attach(nc);
				}
			}
			foreach (Transform t in all)
			{
				foreach (Component c in t.gameObject.components)
				{
					CopyFields(c, map[c], map);
				}
				GameObject to = (GameObject)map[t.gameObject];
				to.objectName = t.gameObject.objectName;
				to.activeSelfFlag = t.gameObject.activeSelfFlag;
				to.tagName = t.gameObject.tagName;
				to.layerIndex = t.gameObject.layerIndex;
				Transform nt = to.transform;
				nt.parentTransform = null;
				nt.children = new List<Transform>();
			}
			foreach (Transform t in all)
			{
				Transform nt = ((GameObject)map[t.gameObject]).transform;
				if (t != source.transform)
				{
					Transform np = ((GameObject)map[t.parent.gameObject]).transform;
					nt.parentTransform = np;
					np.children.Add(nt);
				}
				objects.Add(nt.gameObject);
			}
			GameObject root = (GameObject)map[source];
			root.objectName = source.name + "(Clone)";
			Vector3 worldPos = place ? position : source.transform.position;
			Quaternion worldRot = place ? rotation : source.transform.rotation;
			if (parent != null)
			{
				root.transform.parentTransform = parent;
				parent.children.Add(root.transform);
				if (place || worldStays)
				{
					root.transform.position = worldPos;
					root.transform.rotation = worldRot;
				}
			}
			else if (place)
			{
				root.transform.localPositionValue = position;
				root.transform.localRotationValue = rotation;
			}
			Refresh(root);
			return original is Component ? (Object)map[original] : root;
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
			{
				return false;
			}
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.DeclaringType.Assembly == typeof(Engine).Assembly;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.DeclaringType == typeof(Transform) && f.Name != "localPositionValue" && f.Name != "localRotationValue" && f.Name != "localScaleValue")
					{
						continue;
					}
					if (Serialized(f) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						f.SetValue(to, CopyValue(f.GetValue(from), map));
					}
				}
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
			{
				return value;
			}
			object mapped;
			if (map.TryGetValue(value, out mapped))
			{
				return mapped;
			}
			if (value is Object)
			{
				return value;
			}
			Type type = value.GetType();
			if (type.IsArray)
			{
				Array src = (Array)value;
				Array dst = Array.CreateInstance(type.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
				{
					dst.SetValue(CopyValue(src.GetValue(i), map), i);
				}
				return dst;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)value;
				IList dst = (IList)Activator.CreateInstance(type);
				foreach (object o in src)
				{
					dst.Add(CopyValue(o, map));
				}
				return dst;
			}
			if (type.IsValueType || type.IsDefined(typeof(SerializableAttribute), true))
			{
				return CopyObject(value, map);
			}
			// Any other class value, such as a Dictionary or a class without [Serializable], is
			// shared by the original and the copy. Unity does not serialize such a field, so its
			// clone keeps the value its own construction gives.
			return value;
		}

		static object CopyObject(object value, Dictionary<object, object> map)
		{
			Type type = value.GetType();
			object copy = type.IsValueType ? value : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			if (!type.IsValueType)
			{
				map[value] = copy;
			}
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsStatic)
					{
						object v = f.GetValue(value);
						f.SetValue(copy, value is Object ? v : CopyValue(v, map));
					}
				}
			}
			if (copy is Object)
			{
				((Object)copy).instanceId = new Object().instanceId;
			}
			return copy;
		}

		// ---- the frame ----

		static void ForEachBehaviour(string message)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enableCalled && b.started && !b.destroyed && go.activeInHierarchy && Methods(b.GetType(), message).Length > 0)
					{
						CallMethod(b, message, null, false);
					}
				}
			}
		}

		static void RunStarts()
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enableCalled && !b.started && !b.destroyed && go.activeInHierarchy)
					{
						b.started = true;
						Call(b, "Start", null);
					}
				}
			}
		}

		/// <summary>Sends a message to every active script in the scene (OnLevelWasLoaded and the like).</summary>
		public static void MessageAll(string message, object value)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					Message(go, message, value, true);
				}
			}
		}

		/// <summary>Runs one frame: Start, FixedUpdate and physics (Time.deltaTime is the fixed step there), Update, Invokes and coroutines, LateUpdate, OnGUI, end of frame.</summary>
		public static void Step()
		{
			Time.frameCount++;
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += Time.unscaledDeltaTime;
			Time.realtimeSinceStartup += Time.unscaledDeltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			RunStarts();
			float frameDeltaTime = Time.deltaTime;
			fixedAccumulator += Time.deltaTime;
			// Fixed steps have no cap per frame here, so a long frame runs as many as fit. Unity
			// limits the time a frame feeds them to Time.maximumDeltaTime.
			while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				ForEachBehaviour("FixedUpdate");
				if (FixedStep != null)
				{
					FixedStep(Time.fixedDeltaTime);
				}
				RunCoroutines("fixed");
			}
			Time.deltaTime = frameDeltaTime;
			ForEachBehaviour("Update");
			RunInvokes();
			RunCoroutines("update");
			ForEachBehaviour("LateUpdate");
			// OnGUI runs once a frame here, with no GUI event. Unity calls it once per GUI event,
			// with at least a layout and a repaint pass each frame.
			ForEachBehaviour("OnGUI");
			if (FrameEnd != null)
			{
				FrameEnd();
			}
			RunCoroutines("end");
			RunDestroys(false);
			SceneManagement.SceneManager.RunPendingLoad();
		}

		/// <summary>Runs n frames.</summary>
		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				Step();
			}
		}

		/// <summary>Runs frames until the given scaled seconds have passed.</summary>
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			int guard = 0;
			while (Time.time < end && guard++ < 1000000)
			{
				Step();
			}
		}

		/// <summary>Destroys everything, prefabs included, and sets time back to zero.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null)
				{
					DestroyNow(go);
				}
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroys.Clear();
			loading = 0;
			fixedAccumulator = 0f;
			Time.ResetClock();
			SceneManagement.SceneManager.Reset();
			if (Resetting != null)
			{
				Resetting();
			}
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int frame;
		internal float resumeAt;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		internal float seconds;

		public WaitForSecondsRealtime(float time)
		{
			seconds = time;
		}

		/// <summary>
		/// Always false here, because the engine loop times this wait through resumeAt. Unity's
		/// keepWaiting stays true until the realtime interval has passed.
		/// </summary>
		public override bool keepWaiting
		{
			get { return false; }
		}
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public void Reset()
		{
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		internal float progressValue;
		internal bool allowActivation = true;

		public bool isDone
		{
			get { return done; }
		}

		public float progress
		{
			get { return progressValue; }
		}

		public bool allowSceneActivation
		{
			get { return allowActivation; }
			set { allowActivation = value; }
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float unscaledTime;
		/// <summary>
		/// Every frame is taken to last this long, whatever the wall clock does. Step adds it to
		/// unscaledTime and realtimeSinceStartup, so this time is simulated, where Unity measures
		/// real elapsed time.
		/// </summary>
		public static float unscaledDeltaTime = 1f / 60f;
		public static float realtimeSinceStartup;
		public static float timeSinceLevelLoad;
		public static float fixedTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount;

		/// <summary>
		/// The same as deltaTime in this stub. Unity gives a smoothed average of recent frame
		/// times.
		/// </summary>
		public static float smoothDeltaTime
		{
			get { return deltaTime; }
		}

		internal static void ResetClock()
		{
			time = 0f;
			deltaTime = 0f;
			unscaledTime = 0f;
			realtimeSinceStartup = 0f;
			timeSinceLevelLoad = 0f;
			fixedTime = 0f;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
