/*
 * Turns a mouse press and release into overridable touch calls, using the mouse position's x and y
 * as the touch point.
 */
using UnityEngine;

public class MultiTouchable : MonoBehaviour {
	public virtual void OnTouchDown(Vector2 touchPosition){
	}
	public virtual void OnTouchUp(){
	}
	void OnMouseDown(){
		OnTouchDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
	}
	void OnMouseUp(){
		OnTouchUp();
	}
}
