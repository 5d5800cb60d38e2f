// Helpers that make the blank placeholders a scene is built from.
using UnityEngine;

/// <summary>
/// Creates empty GameObjects and attaches components to them, so scenes and prefabs can be put
/// together in code without assets. Most helpers go through Obj, which parents the new object,
/// copies the parent's layer, sets the local position and then sets the active state. Add, Text,
/// Button by name, Particles, Objs and Adds build on Obj. Box, Button on an object and Animation
/// decorate an object that already exists.
/// </summary>
public static class Build
{
	/// <summary>A GameObject under parent (or at the root), on the parent's layer.</summary>
	public static GameObject Obj (string name, Transform parent, Vector3 local, bool active = true)
	{
		GameObject go = new GameObject (name);
		// With a null parent the object stays at the root on the default layer; the false passed
		// to SetParent keeps local coordinates, so the localPosition set below is measured from
		// the parent.
		if (parent != null) {
			go.transform.SetParent (parent, false);
			go.layer = parent.gameObject.layer;
		}
		go.transform.localPosition = local;
		// The active state is set last, so an inactive object still gets its parent, layer and
		// position.
		go.SetActive (active);
		return go;
	}

	public static GameObject Obj (string name, Transform parent) { return Obj (name, parent, Vector3.zero); }

	public static T Add<T> (string name, Transform parent, Vector3 local, bool active = true) where T : Component, new ()
	{
		return Obj (name, parent, local, active).AddComponent<T> ();
	}

	public static T Add<T> (string name, Transform parent) where T : Component, new ()
	{
		return Add<T> (name, parent, Vector3.zero);
	}

	public static tk2dTextMesh Text (string name, Transform parent, string text = "")
	{
		tk2dTextMesh t = Add<tk2dTextMesh> (name, parent);
		t.text = text;
		return t;
	}

	public static BoxCollider Box (GameObject go, Vector3 center, Vector3 size, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A tk2dButton on go that sends message with value to target.</summary>
	public static tk2dButton Button (GameObject go, GameObject target, string message, string value = null)
	{
		tk2dButton b = go.AddComponent<tk2dButton> ();
		b.targetObject = target;
		b.messageName = message;
		b.value = value;
		return b;
	}

	public static GameObject Button (string name, Transform parent, Vector3 local, GameObject target, string message, string value = null, bool active = true)
	{
		GameObject go = Obj (name, parent, local, active);
		// The sprite goes on before the button, so the returned object carries both; the message
		// value defaults to null.
		go.AddComponent<tk2dSprite> ();
		Button (go, target, message, value);
		return go;
	}

	public static ParticleSystem Particles (string name, Transform parent)
	{
		return Add<ParticleSystem> (name, parent);
	}

	public static GameObject[] Objs (string name, Transform parent, int count, bool active = true)
	{
		GameObject[] list = new GameObject[count];
		// Each object is named with its index appended and placed half a unit further along x: a
		// count of 3 named "L" gives L0 at 0, L1 at 0.5 and L2 at 1. A count of zero returns an
		// empty array.
		for (int i = 0; i < count; i++)
			list [i] = Obj (name + i, parent, new Vector3 (i * 0.5f, 0, 0), active);
		return list;
	}

	public static T[] Adds<T> (string name, Transform parent, int count) where T : Component, new ()
	{
		T[] list = new T[count];
		for (int i = 0; i < count; i++)
			list [i] = Add<T> (name + i, parent, new Vector3 (i * 0.5f, 0, 0));
		return list;
	}

	public static Animation Animation (GameObject go, params string[] states)
	{
		Animation anim = go.AddComponent<Animation> ();
		foreach (string s in states)
			anim.AddClip (new AnimationClip (), s);
		return anim;
	}

	/// <summary>The UI camera: layer 5, far above the club, looking along +z.</summary>
	public static tk2dCamera UICamera ()
	{
		GameObject go = new GameObject ("tk2dCamera");
		// Layer 5 is the layer Player.ScreenPoint checks to choose this camera; the object sits at
		// y 1000, well away from the scene.
		go.layer = 5;
		go.transform.position = new Vector3 (0, 1000, 0);
		go.AddComponent<Camera> ();
		return go.AddComponent<tk2dCamera> ();
	}
}
