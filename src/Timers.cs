/*
 * Every second, ticks cooking timers for slots 1 to 3 and tells the main camera when one reaches
 * zero; helpers save and read DateTime values in PlayerPrefs as binary strings.
 */
using UnityEngine;
using System;

public class Timers : MonoBehaviour {

	private int tm;
	// Use this for initialization
	void Start () {
		InvokeRepeating("CountdownTimers",0f,1f);
	}

	void CountdownTimers()
	{
		for(int i=1;i<4;i++){
			tm= GameConstants.GetOrderCookingTimer(i);
			// Decrements first: a timer at 1 becomes 0, is saved and fires CookingComplete with
			// the slot; an idle -1 becomes -2 and is not saved.
			if(--tm >=0){
				GameConstants.SetOrderCookingTimer(i,tm);
				if(tm == 0)
					Camera.main.SendMessage("CookingComplete",i);
			}
		}
	}



	DateTime ReadTimestamp(string key, DateTime defaultValue){
		long temp = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));//=0 for no key
		if(temp == 0)
			return defaultValue;
		return DateTime.FromBinary(temp);
	}
	void WriteTimestamp(string key, DateTime time){
		PlayerPrefs.SetString (key, time.ToBinary().ToString());
	}
}
