using UnityEngine;

/// <summary>
/// Only holds references to the DJ animation and its clips.
/// </summary>
public class DJBabu : MonoBehaviour {

	public Animation DJBabuAnim ;
	public AnimationClip[] DJBabuClips ;

	// Use this for initialization
	void Start () {
	
	}
}
