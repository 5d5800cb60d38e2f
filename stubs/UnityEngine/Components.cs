// Stand-in for Unity's built-in components (camera, renderers, audio, particles, animation):
// each keeps its state; nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A plain camera, orthographic along its own forward axis: a screen point is an offset along
	/// the camera's right and up axes, in world units.
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// Only stored here: no call in this class reads it. In Unity it sets how widely a
		/// perspective camera's rays spread.
		/// </summary>
		public float fieldOfView = 60;
		/// <summary>Unity's old name for the field of view.</summary>
		public float fov { get { return fieldOfView; } set { fieldOfView = value; } }

		public static Camera main {
			get {
				foreach (Camera c in Engine.All<Camera> ())
					if (c.enabled && c.CompareTag ("MainCamera"))
						return c;
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			return new Ray (transform.position + transform.right * p.x + transform.up * p.y, transform.forward);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3 (Vector3.Dot (d, transform.right), Vector3.Dot (d, transform.up), Vector3.Dot (d, transform.forward));
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public int renderQueue = 2000;
		public Material () { }
		public Material (Material source) { name = source.name; color = source.color; mainTextureOffset = source.mainTextureOffset; renderQueue = source.renderQueue; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material [] sharedMaterials = new Material [0];
		Material [] instances;

		/// <summary>Per-renderer copies of the shared materials, made on first use.</summary>
		public Material [] materials {
			get {
				if (instances == null) {
					instances = new Material [sharedMaterials.Length];
					for (int i = 0; i < instances.Length; i++)
						instances [i] = new Material (sharedMaterials [i]);
				}
				return instances;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class AudioClip : Object { }
	public class Light : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>Clips played, newest last.</summary>
		public readonly List<AudioClip> played = new List<AudioClip> ();
		/// <summary>
		/// isPlaying stays true once set, because no clip ever ends here. In Unity it turns false
		/// when the clip finishes.
		/// </summary>
		public void Play () { isPlaying = true; played.Add (clip); }
		public void PlayOneShot (AudioClip shot) { played.Add (shot); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AnimationClip : Object { }

	[Serializable]
	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1;
		public string name { get { return clip.name; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		public List<AnimationState> states = new List<AnimationState> ();
		/// <summary>The state playing now.</summary>
		public string playing;

		/// <summary>Adds a state for clip, as the inspector's list of animations does.</summary>
		public void AddClip (AnimationClip clip, string newName)
		{
			// This renames the clip itself, and a state's name is read from its clip. So one clip
			// added under two names gives two states that both carry the later name. Unity keeps
			// each state's name apart from the clip.
			clip.name = newName;
			states.Add (new AnimationState { clip = clip });
		}

		public AnimationState this [string name] {
			get { return states.Find (s => s.name == name); }
		}

		public bool Play (string name)
		{
			if (this [name] == null) {
				Debug.LogWarning ("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			playing = name;
			return true;
		}

		/// <summary>
		/// Switches to the state at once, with no blend. Unity's CrossFade fades over a length that
		/// defaults to 0.3 seconds.
		/// </summary>
		public void CrossFade (string name) { Play (name); }

		public IEnumerator GetEnumerator () { return states.GetEnumerator (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Log (message == null ? "Null" : message.ToString (), false); }
		public static void LogWarning (object message) { Engine.Log ("Warning: " + message, false); }
		public static void LogError (object message) { Engine.Log ("Error: " + message, true); }
	}

	public static class Resources
	{
		public static Object Load (string path) { return Engine.Prefab (path); }
	}

	public static class Application
	{
		public static AsyncOperation LoadLevelAsync (string name)
		{
			AsyncOperation op = new AsyncOperation ();
			Engine.RequestLoad (name, op);
			return op;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	public class HelpURLAttribute : Attribute { public HelpURLAttribute (string url) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menu) { } }
	public class SerializeField : Attribute { }
	public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads the scene at the end of this frame, as Unity does.</summary>
		public static void LoadScene (string sceneName) { Engine.RequestLoad (sceneName, null); }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>> ();
		public void AddListener (UnityAction<T0> call) { listeners.Add (call); }
		public void RemoveListener (UnityAction<T0> call) { listeners.Remove (call); }
		public void Invoke (T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray ())
				call (arg0);
		}
	}
}

namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour { }
}
