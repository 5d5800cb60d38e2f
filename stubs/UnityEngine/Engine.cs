// Stand-in for the Unity player's loop: scenes, lifecycle messages, coroutines, invokes,
// triggers and the simulated clock. host/ drives it; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> sceneObjects = new List<GameObject> ();
		internal static readonly List<Object> pendingDestroy = new List<Object> ();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry> ();
		static readonly List<Coroutine> routines = new List<Coroutine> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<string, Func<GameObject>> prefabMakers = new Dictionary<string, Func<GameObject>> ();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		static readonly Dictionary<string, MethodInfo []> methodCache = new Dictionary<string, MethodInfo []> ();
		static readonly HashSet<long> touching = new HashSet<long> ();
		static readonly Dictionary<long, Collider []> touchingPairs = new Dictionary<long, Collider []> ();
		static string pendingScene;
		static AsyncOperation pendingOperation;
		static bool building;
		static int frame;

		/// <summary>The scene loaded last.</summary>
		public static string SceneName { get; private set; }
		/// <summary>Errors and exceptions logged since the last Reset.</summary>
		public static int ErrorCount { get; internal set; }
		/// <summary>Every line the scripts log goes here too (the console gets it as well).</summary>
		public static event Action<string> Logged;
		/// <summary>Length of one frame on the simulated clock.</summary>
		public static float FrameTime = 0.05f;

		internal static void Log (string line, bool error)
		{
			if (error)
				ErrorCount++;
			if (Logged != null)
				Logged (line);
			else
				Console.WriteLine (line);
		}

		public static void RegisterScene (string name, Action build) { scenes [name] = build; }

		/// <summary>Registers the prefab that Resources.Load gives for path; it is made on first use.</summary>
		public static void RegisterPrefab (string path, Func<GameObject> make) { prefabMakers [path] = make; }

		internal static GameObject Prefab (string path)
		{
			GameObject prefab;
			Func<GameObject> make;
			if (prefabs.TryGetValue (path, out prefab))
				return prefab;
			if (!prefabMakers.TryGetValue (path, out make))
				return null;
			bool was = building;
			building = true;
			int before = sceneObjects.Count;
			prefab = make ();
			building = was;
			// Assets live outside the scene: no lifecycle, no updates, no unloading.
			for (int i = sceneObjects.Count - 1; i >= before; i--) {
				sceneObjects [i].inScene = false;
				sceneObjects.RemoveAt (i);
			}
			prefabs [path] = prefab;
			return prefab;
		}

		/// <summary>Unloads the current scene and builds the named one, then wakes its objects.</summary>
		public static void LoadScene (string name)
		{
			Action build;
			if (!scenes.TryGetValue (name, out build)) {
				Log ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.", true);
				return;
			}
			foreach (GameObject go in sceneObjects.ToArray ())
				if (go.transform.parent == null && !go.keptOnLoad && !go.destroyed)
					DestroyNow (go);
			int before = sceneObjects.Count;
			building = true;
			try {
				build ();
			} finally {
				building = false;
			}
			SceneName = name;
			foreach (GameObject go in sceneObjects.GetRange (before, sceneObjects.Count - before))
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						Wake (c as MonoBehaviour);
		}

		internal static void RequestLoad (string name, AsyncOperation operation)
		{
			pendingScene = name;
			pendingOperation = operation;
		}

		/// <summary>Drops every object, tween, routine and invoke, and restarts the clock.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in sceneObjects.ToArray ())
				if (go.transform.parent == null && !go.destroyed)
					DestroyNow (go);
			sceneObjects.Clear ();
			pendingDestroy.Clear ();
			invokes.Clear ();
			routines.Clear ();
			touching.Clear ();
			touchingPairs.Clear ();
			prefabs.Clear ();
			pendingScene = null;
			Time.time = 0;
			Time.deltaTime = 0;
			frame = 0;
			ErrorCount = 0;
		}

		/// <summary>Runs frames on the simulated clock for the given number of seconds.</summary>
		public static void Run (float seconds)
		{
			int frames = Math.Max (1, (int)Math.Round (seconds / FrameTime));
			for (int i = 0; i < frames; i++)
				Step (FrameTime);
		}

		/// <summary>One frame: Start, Update, invokes, coroutines, triggers, destroys, scene load.</summary>
		public static void Step (float dt)
		{
			frame++;
			Time.deltaTime = dt;
			Time.time += dt;
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (GameObject go in sceneObjects.ToArray ())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
							live.Add ((MonoBehaviour)c);
			foreach (MonoBehaviour mb in live)
				if (!mb.started && Alive (mb)) {
					mb.started = true;
					object result;
					if (TryCall (mb, "Start", null, false, out result) && result is IEnumerator)
						StartRoutine (mb, "Start", (IEnumerator)result);
				}
			foreach (MonoBehaviour mb in live)
				if (Alive (mb)) {
					object result;
					TryCall (mb, "Update", null, false, out result);
				}
			foreach (InvokeEntry entry in invokes.ToArray ()) {
				if (Time.time + 1e-4f < entry.at || !invokes.Contains (entry))
					continue;
				if (entry.repeat >= 0)
					entry.at += Math.Max (entry.repeat, dt);
				else
					invokes.Remove (entry);
				if (entry.owner.destroyed)
					invokes.Remove (entry);
				else {
					object result;
					if (TryCall (entry.owner, entry.method, null, false, out result) && result is IEnumerator)
						StartRoutine (entry.owner, entry.method, (IEnumerator)result);
				}
			}
			foreach (Coroutine co in routines.ToArray ()) {
				if (co.done || co.owner.destroyed) {
					routines.Remove (co);
					continue;
				}
				if (co.waitingOn is AsyncOperation && !((AsyncOperation)co.waitingOn).isDone)
					continue;
				if (co.waitingOn is Coroutine && !((Coroutine)co.waitingOn).done)
					continue;
				if (co.waitingOn == null && (co.resumeFrame > frame || Time.time + 1e-4f < co.resumeAt))
					continue;
				Advance (co);
				if (co.done)
					routines.Remove (co);
			}
			// Trigger messages are sent here after Update, invokes and coroutines. Unity sends
			// them in its physics step, before Update.
			Physics.Triggers ();
			foreach (Object obj in pendingDestroy.ToArray ())
				DestroyNow (obj);
			pendingDestroy.Clear ();
			if (pendingScene != null) {
				string name = pendingScene;
				AsyncOperation op = pendingOperation;
				pendingScene = null;
				pendingOperation = null;
				LoadScene (name);
				if (op != null)
					op.isDone = true;
			}
		}

		static bool Alive (MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		// ---- lifecycle ----

		internal static void Added (Component c)
		{
			if (building || !c.gameObject.inScene || !c.gameObject.activeInHierarchy)
				return;
			Wake (c as MonoBehaviour);
		}

		static void Wake (MonoBehaviour mb)
		{
			if (mb == null || mb.destroyed)
				return;
			object result;
			if (!mb.awoken) {
				mb.awoken = true;
				TryCall (mb, "Awake", null, false, out result);
			}
			if (mb.enabled && !mb.onEnableCalled && mb.gameObject.activeInHierarchy) {
				mb.onEnableCalled = true;
				TryCall (mb, "OnEnable", null, false, out result);
			}
		}

		static void Sleep (MonoBehaviour mb)
		{
			if (mb == null || !mb.onEnableCalled)
				return;
			mb.onEnableCalled = false;
			object result;
			TryCall (mb, "OnDisable", null, false, out result);
		}

		internal static void ActiveChanged (GameObject go, bool active)
		{
			if (building || !go.inScene)
				return;
			foreach (Component c in go.components.ToArray ()) {
				if (active)
					Wake (c as MonoBehaviour);
				else if (c is MonoBehaviour) {
					Sleep ((MonoBehaviour)c);
					StopRoutines ((MonoBehaviour)c, null);
				}
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf)
					ActiveChanged (child.gameObject, active);
		}

		internal static void EnabledChanged (MonoBehaviour mb, bool enabled)
		{
			if (building)
				return;
			if (enabled)
				Wake (mb);
			else
				Sleep (mb);
		}

		internal static void DestroyNow (Object obj)
		{
			if (ReferenceEquals (obj, null) || obj.destroyed)
				return;
			if (obj is Component && !(obj is Transform)) {
				Component c = (Component)obj;
				Sleep (c as MonoBehaviour);
				object result;
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
					TryCall ((MonoBehaviour)c, "OnDestroy", null, false, out result);
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			// Destroying a Transform destroys its whole GameObject here. Unity refuses to destroy
			// a Transform and logs an error instead.
			GameObject go = obj is Transform ? ((Transform)obj).gameObject : (GameObject)obj;
			foreach (Transform child in go.transform)
				DestroyNow (child.gameObject);
			foreach (Component c in go.components.ToArray ()) {
				if (c is MonoBehaviour) {
					Sleep ((MonoBehaviour)c);
					object result;
					if (((MonoBehaviour)c).awoken)
						TryCall ((MonoBehaviour)c, "OnDestroy", null, false, out result);
				}
				c.destroyed = true;
			}
			if (go.transform.parent != null)
				go.transform.parent.Children.Remove (go.transform);
			go.destroyed = true;
			sceneObjects.Remove (go);
		}

		// ---- instantiation ----

		internal static GameObject Clone (GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object> ();
			bool was = building;
			building = true;
			List<GameObject> made = new List<GameObject> ();
			List<Component> sources = new List<Component> ();
			GameObject copy;
			try {
				copy = CopyTree (source, null, map, made, sources);
				foreach (Component c in sources)
					CopyFields (map, c, map [c]);
			} finally {
				building = was;
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!building)
				foreach (GameObject go in made)
					if (go.activeInHierarchy)
						foreach (Component c in go.components.ToArray ())
							Wake (c as MonoBehaviour);
			return copy;
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<object, object> map, List<GameObject> made, List<Component> sources)
		{
			GameObject go = new GameObject (source.name);
			made.Add (go);
			go.activeSelfFlag = source.activeSelfFlag;
			go.tag = source.tag;
			go.layer = source.layer;
			map [source] = go;
			map [source.transform] = go.transform;
			go.transform.CopyPose (source.transform);
			if (parent != null)
				parent.Attach (go.transform);
			for (int i = 1; i < source.components.Count; i++) {
				Component c = (Component)Activator.CreateInstance (source.components [i].GetType ());
				c.gameObject = go;
				go.components.Add (c);
				map [source.components [i]] = c;
				sources.Add (source.components [i]);
			}
			foreach (Transform child in source.transform.Children)
				CopyTree (child.gameObject, go.transform, map, made, sources);
			return go;
		}

		static void CopyFields (Dictionary<object, object> map, object from, object to)
		{
			for (Type t = from.GetType (); t != null && t != typeof (object); t = t.BaseType) {
				if (t == typeof (MonoBehaviour) || t == typeof (Behaviour) || t == typeof (Component) || t == typeof (Object) || t == typeof (Transform))
					continue;
				// Every field that is not readonly is copied, including private fields without
				// SerializeField and delegates, which are shared by reference. Unity's Instantiate
				// carries over only serialized fields, so other fields keep the values the new
				// component's initializers give.
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly)
						f.SetValue (to, CopyValue (map, f.GetValue (from)));
			}
		}

		static object CopyValue (Dictionary<object, object> map, object value)
		{
			if (value == null || value is string || value.GetType ().IsValueType || value is Delegate)
				return value;
			object mapped;
			if (map.TryGetValue (value, out mapped))
				return mapped;
			if (value is Object)
				return value;
			if (value is Array) {
				Array a = (Array)value;
				Array copy = Array.CreateInstance (a.GetType ().GetElementType (), a.Length);
				for (int i = 0; i < a.Length; i++)
					copy.SetValue (CopyValue (map, a.GetValue (i)), i);
				return copy;
			}
			if (value is IList && value.GetType ().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in (IList)value)
					copy.Add (CopyValue (map, item));
				return copy;
			}
			if (value.GetType ().IsSerializable) {
				object copy = Activator.CreateInstance (value.GetType ());
				map [value] = copy;
				CopyFields (map, value, copy);
				return copy;
			}
			return value;
		}

		// ---- messages ----

		static MethodInfo [] Methods (Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo [] found;
			if (methodCache.TryGetValue (key, out found))
				return found;
			List<MethodInfo> list = new List<MethodInfo> ();
			HashSet<string> seen = new HashSet<string> ();
			for (Type t = type; t != null && t != typeof (MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters ().Length <= 1) {
						// The most derived declaration wins, as a hidden or overridden one would.
						string signature = m.GetParameters ().Length == 0 ? "" : m.GetParameters () [0].ParameterType.FullName;
						if (seen.Add (signature))
							list.Add (m);
					}
			methodCache [key] = found = list.ToArray ();
			return found;
		}

		/// <summary>Calls name on mb; the overload is chosen by the value's type, else the one without parameters.</summary>
		internal static bool TryCall (MonoBehaviour mb, string name, object value, bool hasValue, out object result)
		{
			result = null;
			MethodInfo chosen = null;
			MethodInfo [] methods = Methods (mb.GetType (), name);
			if (hasValue)
				foreach (MethodInfo m in methods) {
					ParameterInfo [] ps = m.GetParameters ();
					if (ps.Length == 1 && (value == null ? !ps [0].ParameterType.IsValueType : ps [0].ParameterType.IsInstanceOfType (value))) {
						chosen = m;
						break;
					}
				}
			if (chosen == null)
				foreach (MethodInfo m in methods)
					if (m.GetParameters ().Length == 0) {
						chosen = m;
						break;
					}
			if (chosen == null)
				return false;
			try {
				result = chosen.Invoke (mb, chosen.GetParameters ().Length == 0 ? null : new object [] { value });
			} catch (TargetInvocationException e) {
				LogException (e.InnerException);
			}
			return true;
		}

		internal static object Call (MonoBehaviour mb, string name, object value, bool hasValue, bool required)
		{
			object result;
			if (!TryCall (mb, name, value, hasValue, out result) && required)
				Log ("Coroutine '" + name + "' couldn't be started!", true);
			return result;
		}

		internal static void LogException (Exception e)
		{
			Log (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace, true);
		}

		internal static bool Deliver (GameObject go, string name, object value, bool hasValue)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour mb = c as MonoBehaviour;
				object result;
				if (mb == null || mb.destroyed || !TryCall (mb, name, value, hasValue, out result))
					continue;
				found = true;
				if (result is IEnumerator)
					StartRoutine (mb, name, (IEnumerator)result);
			}
			return found;
		}

		internal static void Send (GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (!Deliver (go, name, value, hasValue) && options == SendMessageOptions.RequireReceiver)
				Log ("SendMessage " + name + " has no receiver!", true);
		}

		// ---- coroutines and invokes ----

		internal static Coroutine StartRoutine (MonoBehaviour owner, string name, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, name = name, routine = routine };
			Advance (co);
			if (!co.done)
				routines.Add (co);
			return co;
		}

		static void Advance (Coroutine co)
		{
			co.waitingOn = null;
			try {
				if (!co.routine.MoveNext ()) {
					co.done = true;
					return;
				}
			} catch (Exception e) {
				co.done = true;
				LogException (e);
				return;
			}
			object current = co.routine.Current;
			co.resumeFrame = frame + 1;
			co.resumeAt = 0;
			if (current is WaitForSeconds)
				co.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
			else if (current is AsyncOperation || current is Coroutine)
				co.waitingOn = current;
			else if (current is IEnumerator)
				co.waitingOn = StartRoutine (co.owner, null, (IEnumerator)current);
		}

		internal static void StopRoutines (MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in routines)
				if (co.owner == owner && (name == null || co.name == name))
					co.done = true;
		}

		internal static void AddInvoke (MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add (new InvokeEntry { owner = owner, method = method, at = Time.time + time, repeat = repeat });
		}

		internal class InvokeEntry
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float at, repeat;
		}

		// ---- triggers ----

		internal static void Touch (Collider a, Collider b, bool overlapping)
		{
			long key = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
			bool was = touching.Contains (key);
			string message = overlapping ? (was ? "OnTriggerStay" : "OnTriggerEnter") : (was ? "OnTriggerExit" : null);
			if (overlapping) {
				touching.Add (key);
				touchingPairs [key] = new Collider [] { a, b };
			} else {
				touching.Remove (key);
				touchingPairs.Remove (key);
			}
			if (message == null)
				return;
			Deliver (a.gameObject, message, b, true);
			Deliver (b.gameObject, message, a, true);
		}

		/// <summary>Pairs that touched last frame, to test again this frame.</summary>
		internal static List<Collider []> TouchingPairs ()
		{
			return new List<Collider []> (touchingPairs.Values);
		}

		/// <summary>The scene's root objects, in the order they were made.</summary>
		public static List<Transform> Roots ()
		{
			List<Transform> roots = new List<Transform> ();
			foreach (GameObject go in sceneObjects)
				if (!go.destroyed && go.transform.parent == null)
					roots.Add (go.transform);
			return roots;
		}

		/// <summary>The components of type T on active objects of the scene.</summary>
		public static IEnumerable<T> All<T> () where T : Component
		{
			foreach (GameObject go in sceneObjects.ToArray ())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						if (c is T)
							yield return (T)c;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}
}
