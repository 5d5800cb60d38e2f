/*
 * Blocks placement and turns the shared indicator red while the trigger overlaps a DineTable
 * collider, and allows placement in green on exit.
 */
using UnityEngine;

public class Placement : MonoBehaviour
{
	void Start ()
	{
		
	}

	void OnTriggerStay (Collider coll)
	{
		if (coll.gameObject.CompareTag ("DineTable")) {
			Gameplay.Ref.CanPlaceObject = false;
			Gameplay.Ref.PlacementIndicator.color = Color.red;
		}
	}

	void OnTriggerExit (Collider coll)
	{
		if (coll.gameObject.CompareTag ("DineTable")) {
			Gameplay.Ref.CanPlaceObject = true;
			Gameplay.Ref.PlacementIndicator.color = Color.green;
		}
	}
}
