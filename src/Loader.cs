/*
 * Exposes the most recently awakened Loader through a static field.
 */
using UnityEngine;

public class Loader : MonoBehaviour {
	public static Loader instance;
	void Awake(){
		instance = this;
	}
}
