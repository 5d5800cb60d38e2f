// Stand-in for UnityEngine.Object, GameObject, Component, Behaviour and Transform: a plain object
// tree with components, active flags and parent-relative poses; no renderer.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Models Unity's object tree in plain C#: a GameObject holds a component list whose first
	/// entry is its Transform, Transforms keep parent-relative poses, and creation, activation,
	/// enabling, messages and destruction are passed to the static Engine.
	/// </summary>
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals (a, null) || a.destroyed;
			bool bNull = ReferenceEquals (b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject or a component can be copied here, since any other Object fails
			// this cast, while Unity's Instantiate also copies other Objects such as
			// ScriptableObjects.
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			if (source == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject copy = Engine.Clone (source, position, rotation);
			return original is Component ? (Object)copy.GetComponent (original.GetType ()) : copy;
		}

		public static void Destroy (Object obj)
		{
			if (obj != null)
				Engine.pendingDestroy.Add (obj);
		}

		public static void DestroyImmediate (Object obj, bool allowDestroyingAssets)
		{
			// The allowDestroyingAssets argument is ignored in this stub, whereas Unity uses it to
			// decide whether an asset may be destroyed.
			Engine.DestroyNow (obj);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : (GameObject)obj;
			go.transform.root.gameObject.keptOnLoad = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfFlag = true;
		internal bool inScene;
		internal bool keptOnLoad;
		string tagName = "Untagged";

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			inScene = true;
			AddComponent<Transform> ();
			Engine.sceneObjects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy {
			get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when the tag is not defined in
		/// the project's tag list.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }
		public bool CompareTag (string t) { return tagName == t; }

		public T AddComponent<T> () where T : Component, new ()
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			foreach (object attr in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (((RequireComponent)attr).type) == null)
					AddComponent (((RequireComponent)attr).type);
			Engine.Added (c);
			return c;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c))
					return c;
			return null;
		}
		public T GetComponentInChildren<T> ()
		{
			if (!activeInHierarchy)
				return default (T);
			T found = GetComponent<T> ();
			if (found != null)
				return found;
			foreach (Transform child in transform)
				if ((found = child.gameObject.GetComponentInChildren<T> ()) != null)
					return found;
			return default (T);
		}

		public void SetActive (bool value)
		{
			if (value == activeSelfFlag)
				return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			if (was != activeInHierarchy)
				Engine.ActiveChanged (this, !was);
		}

		public void SendMessage (string methodName) { Engine.Send (this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value) { Engine.Send (this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { Engine.Send (this, methodName, value, true, options); }
		public void SendMessageUpwards (string methodName, object value)
		{
			bool found = false;
			for (Transform t = transform; t != null; t = t.parent)
				found |= Engine.Deliver (t.gameObject, methodName, value, true);
			if (!found)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage (string methodName, SendMessageOptions options)
		{
			if (!Broadcast (this, methodName) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("BroadcastMessage " + methodName + " has no receiver!");
		}
		static bool Broadcast (GameObject go, string methodName)
		{
			bool found = Engine.Deliver (go, methodName, null, false);
			foreach (Transform child in go.transform)
				found |= Broadcast (child.gameObject, methodName);
			return found;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag (string t) { return owner.CompareTag (t); }
		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public Component GetComponent (Type type) { return owner.GetComponent (type); }
		public T GetComponentInChildren<T> () { return owner.GetComponentInChildren<T> (); }
		public void SendMessage (string methodName) { owner.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { owner.SendMessage (methodName, value); }
		public void SendMessageUpwards (string methodName, object value) { owner.SendMessageUpwards (methodName, value); }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled {
			get { return enabledFlag; }
			set {
				if (value == enabledFlag)
					return;
				enabledFlag = value;
				if (this is MonoBehaviour && gameObject.activeInHierarchy && gameObject.inScene)
					Engine.EnabledChanged ((MonoBehaviour)this, value);
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value, true); }
		}

		public void SetParent (Transform newParent, bool keepWorldPose)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scl = lossyScale;
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			if (keepWorldPose) {
				position = pos;
				rotation = rot;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				localScl = new Vector3 (Div (scl.x, ps.x), Div (scl.y, ps.y), Div (scl.z, ps.z));
			}
			if (was != gameObject.activeInHierarchy && gameObject.inScene)
				Engine.ActiveChanged (gameObject, !was);
		}
		static float Div (float a, float b) { return b == 0 ? a : a / b; }

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public IEnumerator GetEnumerator () { return new List<Transform> (children).GetEnumerator (); }

		/// <summary>A child by name, or a path of names separated by '/'.</summary>
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part) { next = c; break; }
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler (value); } }

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScl : Vector3.Scale (parentTransform.lossyScale, localScl); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint (localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
		public Vector3 right { get { return rotation * new Vector3 (1, 0, 0); } }
		public Vector3 up { get { return rotation * new Vector3 (0, 1, 0); } }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 local = Quaternion.Inverse (rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3 (Div (local.x, s.x), Div (local.y, s.y), Div (local.z, s.z));
		}

		/// <summary>Moves along the transform's own axes, as Unity's Space.Self.</summary>
		public void Translate (float x, float y, float z)
		{
			position = position + rotation * new Vector3 (x, y, z);
		}

		public void Rotate (Vector3 eulers)
		{
			localRot = localRot * Quaternion.Euler (eulers);
		}

		internal void DetachForClone () { parentTransform = null; children.Clear (); }
		internal void CopyPose (Transform from)
		{
			localPos = from.localPos; localRot = from.localRot; localScl = from.localScl;
		}
		internal List<Transform> Children { get { return children; } }
		internal void Attach (Transform child) { child.parentTransform = this; children.Add (child); }
	}
}
