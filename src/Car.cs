/*
 * Holds a car's id and display name, both set by Init.
 */
using UnityEngine;

public class Car : MonoBehaviour {
	public int carID;
	public string carName;
	public void Init(int carID, string name){
		this.carID = carID;
		carName = name;
	}
}
