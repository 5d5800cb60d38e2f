using UnityEngine;

namespace Pathfinding {

	/// <summary>
	/// The staff prefabs' walking script. The level-up icons disable it so the icon stays still.
	/// </summary>
	public class PathScript : MonoBehaviour {
	}
}
