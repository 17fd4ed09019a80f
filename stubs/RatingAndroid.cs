// Stand-in for the Android rate-the-app plugin; Rated() is the host's "the player rated the app",
// which the plugin sends as AppRated to the object it was given.
using UnityEngine;

public class RatingAndroid {
	static string callbackName;
	public static void SetCallbackName(string name) { callbackName = name; }
	public static void Rated() { GameObject.Find(callbackName).SendMessage("AppRated"); }
}
