// Stand-in for 2D Toolkit: sprites and text meshes keep their sprite name, text, colour, scale and
// size; a button sends its message with its value to its target; the UI camera.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	/// <summary>The sprite shown, by name.</summary>
	public string spriteName;
	public void SetSprite (string name) { spriteName = name; }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2 (50, 50);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = string.Empty;
	/// <summary>Handed to the message's handler.</summary>
	public string value;

	/// <summary>A click: while enabled, sends the message with the value to the target.</summary>
	public void Click ()
	{
		if (!enabled || targetObject == null || messageName == string.Empty)
			return;
		if (value == null)
			targetObject.SendMessage (messageName);
		else
			targetObject.SendMessage (messageName, value);
	}
}

public class tk2dCamera : MonoBehaviour
{
	static tk2dCamera instance;
	public static tk2dCamera Instance { get { return instance; } }
	public Camera ScreenCamera { get { return GetComponent<Camera> (); } }
	void Awake () { instance = this; }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public float ContentLength;
}
