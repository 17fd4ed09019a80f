/*
 * Flags whether a car is AI-driven and keeps a reference to its AICar.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	public bool aiCar;
	public AICar aiCarScr;
}
