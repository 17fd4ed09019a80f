/*
 * Turns a mouse press on the object into the overridable OnTouchDown.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public virtual void OnTouchDown(){
	}
	void OnMouseDown(){
		OnTouchDown();
	}
}
