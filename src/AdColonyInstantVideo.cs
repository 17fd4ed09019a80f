/*
 * Shows the video button only while an ad is ready and showing is allowed, starting or stopping
 * its ShineAdColony whenever that visibility flips; a touch calls MainBasic.instance.PlayV4VC.
 */
using UnityEngine;

/// <summary>
/// The watch-a-video-for-gold button: shown only while a video is ready and it may show.
/// </summary>
public class AdColonyInstantVideo : Button {
	public static AdColonyInstantVideo instance;
	public GameObject inGameResultPopup;
	private bool hasAd;
	private bool canShow = true;
	void Awake(){
		instance = this;
		// hasAd starts false, so this first Refresh hides the button.
		Refresh();
	}
	public void SetHasAd(bool hasAd){
		this.hasAd = hasAd;
		Refresh();
	}
	public void SetCanShow(bool canShow){
		this.canShow = canShow;
		Refresh();
	}
	public void Hide(bool hide){
		SetCanShow(!hide);
	}
	private void Refresh(){
		bool show = hasAd && canShow;
		// Returning early when nothing changes avoids repeated start or stop shining calls.
		if(show == gameObject.activeSelf){
			return;
		}
		gameObject.SetActive(show);
		if(show){
			gameObject.GetComponent<ShineAdColony>().StartShining();
		}else{
			gameObject.GetComponent<ShineAdColony>().StopShining();
		}
	}
	public override void OnTouchDown(){
		MainBasic.instance.PlayV4VC();
	}
}
