/*
 * Returns Tables[Index] when the name is "Tables"; any other name gives null.
 */
using UnityEngine;

public class Stock : MonoBehaviour {

	public GameObject[] Tables;

	public GameObject GetThisEquipment(string EquipmentName, int Index)
	{
		switch (EquipmentName) {
		case "Tables":
			return Tables[Index];
		}
		return null;
	}
}
