/*
 * Clicking this object calls the method named methodToCall on control through Invoke.
 */
using UnityEngine;

public class ButtonNew : MonoBehaviour {

	public MonoBehaviour control;
	public string methodToCall;

	void OnMouseDown(){
		control.Invoke(methodToCall, 0f);
	}
}
