/*
 * An empty behaviour that CarController keeps a reference to.
 */
using UnityEngine;

public class AICar : MonoBehaviour {
}
