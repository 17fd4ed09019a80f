/*
 * An empty behaviour that CarDynamics keeps a reference to.
 */
using UnityEngine;

public class Skidmarks : MonoBehaviour {
}
