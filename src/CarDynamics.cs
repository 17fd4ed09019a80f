/*
 * Keeps the car's reference to a Skidmarks component.
 */
using UnityEngine;

public class CarDynamics : MonoBehaviour {
	public Skidmarks skidmarks;
}
