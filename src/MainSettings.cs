/*
 * At Start, creates a new AdColonyManager object, adds MainBasic and initializes it from these
 * inspector fields. Only the Android ids are passed; the iOS ids are not read.
 */
using UnityEngine;

public class MainSettings : MonoBehaviour {

	public string version;
	public string iOS_appId;
	public string iOS_v4vcId;
	public string Android_appId;
	public string Android_v4vcId;
	public GameObject lockObj;
	public GameObject thanksObj;
	public GameObject noVideosObj;
	public GameObject v4vcObj;

	void Start(){
		GameObject manager = new GameObject("AdColonyManager");
		MainBasic mainScript = manager.AddComponent<MainBasic>();
		mainScript.Initialize(version, Android_appId, Android_v4vcId, lockObj, thanksObj, noVideosObj, v4vcObj);
	}
}
