/*
 * Holds shared race data and adds an amount, negative ones included, to the stored Gold count.
 */
using UnityEngine;

public class Global {
	public static RaceData raceData = new RaceData();
	public static void ChangeGoldCount(int amount){
		PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold", 0) + amount);
	}
}
