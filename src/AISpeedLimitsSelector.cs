/*
 * An empty behaviour; the tests expect one on AI-spawned cars.
 */
using UnityEngine;

public class AISpeedLimitsSelector : MonoBehaviour {
}
