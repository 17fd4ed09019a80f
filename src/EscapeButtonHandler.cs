using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Escape key hides the last registered popup that is still shown.
/// </summary>
public class EscapeButtonHandler : MonoBehaviour {
	private static List<ResultPopup> popups = new List<ResultPopup>();
	public static void Register(ResultPopup popup){
		popups.Remove(popup);
		popups.Add(popup);
	}
	void Update(){
		if(!Input.GetKeyDown(KeyCode.Escape)){
			return;
		}
		for(int i = popups.Count - 1; i >= 0; i--){
			if(popups[i] && popups[i].gameObject.activeSelf){
				popups[i].gameObject.SetActive(false);
				return;
			}
		}
	}
}
