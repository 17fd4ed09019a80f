// The engine's part for the menu scene (level 1): its objects, built as the scene file would.
using System;
using UnityEngine;

public static class MenuScene {
	public static void Build(){
		Application.LoadLevel(1);
		AudioControl audio = Add<AudioControl>("AudioControl", a => {
			a.buttonSound = Source(a, 0.8f);
			a.magicSound = Source(a, 0.6f);
			a.music = Source(a, 0.5f);
		});
		Add<AdManager>("AdManager", null);
		Add<MainSettings>("MainSettings", s => {
			s.thanksObj = Popup("Thanks");
			s.noVideosObj = Prefab("NoVideo");
			s.lockObj = Prefab("Lock");
			s.v4vcObj = Prefab("V4VC");
		});
		VideoButton(null);
		Add<EscapeButtonHandler>("EscapeButtonHandler", null);
		Add<ButtonWithSound>("Click", b => b.type = SoundType.Button);
		Add<ButtonWithSound>("Swap", b => b.type = SoundType.CarSwap);
		Add<BoolButton>("Gas", null);
		Add<ButtonNew>("Music", b => {
			b.control = audio;
			b.methodToCall = "StartMusic";
		});
	}

	// Inspector values are set before the object wakes, as a scene file does.
	public static T Add<T>(string name, Action<T> setup) where T : Component {
		GameObject obj = Prefab(name);
		T component = obj.AddComponent<T>();
		if (setup != null) setup(component);
		obj.SetActive(true);
		return component;
	}

	// A prefab is an object the host keeps inactive.
	public static GameObject Prefab(string name){
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}

	public static GameObject Popup(string name){
		GameObject obj = Prefab(name);
		obj.AddComponent<ResultPopup>().goldAmount = obj.AddComponent<TextMesh>();
		return obj;
	}

	// The video button; a level other than the menu gives it the in-game popup.
	public static AdColonyInstantVideo VideoButton(GameObject inGameResultPopup){
		return Add<AdColonyInstantVideo>("Video", v => {
			v.inGameResultPopup = inGameResultPopup;
			v.gameObject.AddComponent<ShineAdColony>().shineTime = 1;
			v.gameObject.AddComponent<MeshRenderer>().material = new Material();
		});
	}

	static AudioSource Source(Component owner, float volume){
		AudioSource source = owner.gameObject.AddComponent<AudioSource>();
		source.volume = volume;
		return source;
	}
}
