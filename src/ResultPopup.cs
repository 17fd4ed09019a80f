/*
 * A popup holding the TextMesh that shows a gold amount.
 */
using UnityEngine;

public class ResultPopup : MonoBehaviour {
	public TextMesh goldAmount;
}
