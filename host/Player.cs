// The stand-in for the Unity player: loads a scene and plays typed commands on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using TMPro;

/// <summary>
/// Drives a loaded scene from text commands in place of real input. Command splits a line into a
/// verb and its argument, resolves named targets through Find and Need, turns them into screen
/// points, calls Gesture and then advances Engine by whole frames, so a command's effects have run
/// before it returns. lastPress carries the last tap, hold or drag point between commands, and drag
/// starts from it. Show reports the scene name, the clock and the visible text. Boot resets Engine
/// and registers the scenes, so it runs before any scene is loaded.
/// </summary>
public static class Player
{
	/// <summary>
	/// Screen point of the last tap, hold or drag end; it is zero until one of those commands runs.
	/// </summary>
	static Vector2 lastPress;

	/// <summary>Starts afresh: no objects, the clock at zero, the scenes registered, prefs in folder.</summary>
	public static void Boot (string prefsFolder)
	{
		Engine.Reset ();
		PlayerPrefs.Folder = prefsFolder;
		Scenes.Register ();
	}

	/// <summary>An active object by name, or by a Parent/Child path.</summary>
	public static GameObject Find (string path)
	{
		// Splits at the first slash only, so "A/B/C" looks for a transform named A under which
		// Transform.Find resolves "B/C".
		string[] parts = path.Split (new[] { '/' }, 2);
		GameObject found = null;
		foreach (Transform t in AllTransforms ())
			if (t.name == parts [0] && (parts.Length == 1 || t.Find (parts [1]) != null)) {
				// An active match is returned at once; otherwise the first inactive match is kept
				// as a fallback, which Need then treats as missing.
				GameObject go = parts.Length == 1 ? t.gameObject : t.Find (parts [1]).gameObject;
				if (go.activeInHierarchy)
					return go;
				if (found == null)
					found = go;
			}
		return found;
	}

	static IEnumerable<Transform> AllTransforms ()
	{
		// A depth-first list of every transform under every root, with parents before their
		// children, built fresh on each call.
		List<Transform> all = new List<Transform> ();
		foreach (Transform t in Engine.Roots ())
			Walk (t, all);
		return all;
	}

	static void Walk (Transform t, List<Transform> into)
	{
		into.Add (t);
		foreach (Transform child in t)
			Walk (child, into);
	}

	/// <summary>Where the camera that draws go shows its centre: layer 5 is the UI camera's.</summary>
	public static Vector2 ScreenPoint (GameObject go)
	{
		// Objects on layer 5 are drawn by the UI camera and all others by the main camera; a
		// collider's centre is used when present, so the press lands on the box rather than on the
		// pivot.
		Camera cam = go.layer == 5 ? tk2dCamera.Instance.ScreenCamera : Camera.main;
		BoxCollider box = go.GetComponent<BoxCollider> ();
		Vector3 centre = box != null ? go.transform.TransformPoint (box.center) : go.transform.position;
		return cam.WorldToScreenPoint (centre);
	}

	static Vector2 WorldPoint (float x, float z)
	{
		// Projects a point on the ground plane, where y is 0, at the given x and z.
		return Camera.main.WorldToScreenPoint (new Vector3 (x, 0, z));
	}

	/// <summary>
	/// Parses with the invariant culture, so "0.5" reads the same under any locale.
	/// </summary>
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command line; returns what it prints (the scripts' log goes to the console).</summary>
	public static string Command (string line)
	{
		// At most two parts, the verb and the rest of the line; a blank line prints nothing.
		string[] words = line.Trim ().Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return string.Empty;
		string arg = words.Length > 1 ? words [1].Trim () : string.Empty;
		GameObject go;
		switch (words [0]) {
		case "wait":
			Engine.Run (Number (arg));
			return string.Empty;
		case "tap": {
				string[] xz = arg.Split (' ');
				float x, z;
				// Two numeric words with a main camera present mean a ground point; anything else
				// is taken as an object path, so "tap Seat" goes through Need.
				if (xz.Length == 2 && Camera.main != null && float.TryParse (xz [0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					&& float.TryParse (xz [1], NumberStyles.Float, CultureInfo.InvariantCulture, out z))
					lastPress = WorldPoint (x, z);
				else if ((go = Need (arg)) == null)
					return "no object " + arg;
				else
					lastPress = ScreenPoint (go);
			}
			Gesture.ShortTap (lastPress);
			// One frame step after the gesture lets scripts react before the next command.
			Engine.Step (Engine.FrameTime);
			return string.Empty;
		case "hold":
			if ((go = Need (arg)) == null)
				return "no object " + arg;
			lastPress = ScreenPoint (go);
			Gesture.ChargeStart (lastPress);
			// Charging is reported at 0.25, 0.5, 0.75 and 1, one frame apart, so a hold spans four
			// frames.
			for (int i = 1; i <= 4; i++) {
				Gesture.Charging (lastPress, i / 4f);
				Engine.Step (Engine.FrameTime);
			}
			return string.Empty;
		case "drag": {
				if (Camera.main == null)
					return "no main camera in " + Engine.SceneName;
				string[] xz = arg.Split (' ');
				Vector2 to = WorldPoint (Number (xz [0]), Number (xz [1]));
				// The drag starts at lastPress and ends at the ground point given; a third word
				// "flick" ends it as a flick.
				bool flick = xz.Length > 2 && xz [2] == "flick";
				Gesture.DraggingStart (lastPress);
				Engine.Step (Engine.FrameTime);
				// The delta is the whole distance from start to end: a press at (100, 200) dragged
				// to (160, 260) reports (60, 60) while dragging and at the end.
				Gesture.Dragging (to, to - lastPress);
				for (int i = 0; i < 3; i++)
					Engine.Step (Engine.FrameTime);
				Gesture.DraggingEnd (to, to - lastPress, flick);
				Engine.Step (Engine.FrameTime);
				// The drag end becomes the next start, so drags can be chained.
				lastPress = to;
				return string.Empty;
			}
		case "pinch":
			Gesture.Pinch (Number (arg));
			Engine.Step (Engine.FrameTime);
			return string.Empty;
		case "press":
			if ((go = Need (arg)) == null || go.GetComponent<tk2dButton> () == null)
				return "no button " + arg;
			go.GetComponent<tk2dButton> ().Click ();
			Engine.Step (Engine.FrameTime);
			return string.Empty;
		case "send": {
				// The first word is the object path, the second the message name, and the rest,
				// spaces kept, one string argument.
				string[] parts = arg.Split (new[] { ' ' }, 3);
				if ((go = Need (parts [0])) == null)
					return "no object " + parts [0];
				if (parts.Length > 2)
					go.SendMessage (parts [1], parts [2]);
				else
					go.SendMessage (parts [1]);
				Engine.Step (Engine.FrameTime);
				return string.Empty;
			}
		case "type":
			// The loop returns inside its first pass, so only the first field Engine.All yields
			// gets the text; if it yields none, the error text is printed.
			foreach (TMP_InputField field in Engine.All<TMP_InputField> ()) {
				field.text = arg;
				try {
					field.Submit ();
				} catch (Exception e) {
					Debug.LogError (e.GetType ().Name + ": " + e.Message);
				}
				Engine.Step (Engine.FrameTime);
				return string.Empty;
			}
			return "no active input field";
		case "show":
			return Show ();
		default:
			return "unknown command " + words [0];
		}
	}

	static GameObject Need (string path)
	{
		GameObject go = Find (path);
		// An inactive match counts as missing, so commands only reach objects that are active in
		// the hierarchy.
		return go != null && go.activeInHierarchy ? go : null;
	}

	/// <summary>The scene, the simulated time and the text of every active text object.</summary>
	public static string Show ()
	{
		StringBuilder sb = new StringBuilder ();
		sb.AppendLine ("scene " + Engine.SceneName + " at " + Time.time.ToString ("F2", CultureInfo.InvariantCulture) + " s");
		foreach (Transform t in AllTransforms ()) {
			if (!t.gameObject.activeInHierarchy)
				continue;
			tk2dTextMesh mesh = t.GetComponent<tk2dTextMesh> ();
			TMP_Text tmp = t.GetComponent<TMP_Text> ();
			// A tk2dTextMesh is preferred when an object has both kinds of text.
			string text = mesh != null ? mesh.text : tmp != null ? tmp.text : null;
			// Text that is only whitespace is skipped, and line breaks become " | " so each object
			// stays on one output line.
			if (!string.IsNullOrEmpty (text) && text.Trim ().Length > 0)
				sb.AppendLine ("  " + t.name + ": " + text.Replace ("\n", " | "));
		}
		// TrimEnd drops the newline after the last entry.
		return sb.ToString ().TrimEnd ();
	}
}
