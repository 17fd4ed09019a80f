/*
 * Singleton that preloads and shows full-screen interstitials through MoPubUniversal. Init
 * subscribes to the ad events and requests the entry unit. After a close or a failed load, the
 * game unit is requested and used from then on. The show methods run the caller's callback at once
 * when nothing is shown; otherwise they keep it in onAdClose until the ad closes or fails to show.
 */
using UnityEngine;
using System;

public class AdManager : MonoBehaviour {
	public static AdManager instance;
	private  float timePassed = 0;
	private bool once;
	public static string entryInterstitial = "YOUR_ENTRY_INTERSTITIAL_AD_UNIT_ID";
	public static string gameInterstitial = "YOUR_GAME_INTERSTITIAL_AD_UNIT_ID";
	private float timeLimit = 5;
	private float timeInterstitialLimit = 3;
	public static string banner = string.Empty;
	public static string interstitialId;
	public static float entryInterstitialDelay = 0;
	public static float inGameInterstitialDelay = 1.3f;
	public static float interstitialDelay;
	public static bool adsDisabled;
	bool locked = false;
	void Awake(){
		instance = this;
		Init();
		
	}
	/// <summary>
	/// Switches to the game unit and preloads it right away, so the next show has an ad ready.
	/// </summary>
	private void InterstitialClosed(){
		interstitialDelay = inGameInterstitialDelay;
		interstitialId = gameInterstitial;

		MoPubUniversal.RequestInterstitial(gameInterstitial);

        if (onAdClose != null)
        {
            onAdClose();
		}
	}
	
	private void InterstitialReceiveFailed(){
		instance.RequestAgain();
	}
	
	private void InterstitialAdReceived(){
	}
	void Init(){
		DontDestroyOnLoad(gameObject);
		// A stored 1 under this key sets adsDisabled, which stops ads from showing and stops the
		// retry request.
		if(PlayerPrefs.GetInt("AdsEnabled", 0)==1){
			adsDisabled = true;
		}

		MoPubUniversal.Init();
		
		MoPubUniversal.InterstitialClosedEvent += InterstitialClosed;
		MoPubUniversal.InterstitialReceiveFailedEvent += InterstitialReceiveFailed;
		MoPubUniversal.InterstitialReceivedEvent += InterstitialAdReceived;
		MoPubUniversal.InterstitialShowFailedEvent += InterstitialShowFailed;
		MoPubUniversal.ConnectionAvailableStateEvent += HandleConnectionAvailableStateEvent;
		interstitialId = entryInterstitial;
		MoPubUniversal.RequestInterstitial(entryInterstitial);
		RatingAndroid.SetCallbackName(gameObject.name);


	}

    private void InterstitialShowFailed()
    {
        if (onAdClose != null){
            onAdClose();
		}
	}

	/// <summary>
	/// The event passes the connection state as text, and only the exact string "true" triggers a
	/// new request for the current unit.
	/// </summary>
	void HandleConnectionAvailableStateEvent (string obj)
	{
		if (obj == "true" ) {
			MoPubUniversal.RequestAgain( interstitialId );
		} else {
			MoPubUniversal.SetInterstitialNotReady();
		}
	}

	public static void CreateBanner(){
	}

	private Action onAdClose;
	
	public void ShowInterstitialAfterDelay(Action onClose){
        if (!adsDisabled && MoPubUniversal.IsInterstitialReady(interstitialId))
        {  
            // In a trial race with the loader inactive, no ad is shown and the callback runs at
            // once.
            if (MenuController.isTrialRace && !Loader.instance.gameObject.activeSelf)
            {
                if (onClose != null)
                    onClose();
                return;
            }
            onAdClose = onClose;
			MoPubUniversal.ShowInterstitial (interstitialId);
        }
		else
        {
            if (onClose != null)
                onClose();
        }
	}
	
	public void AppRated(){
		PlayerPrefs.SetInt("RaterShown", 1);
	}
	
	public void RequestAgain(){
		// The lock keeps one retry pending at a time, so several failures within 30 seconds lead
		// to a single request.
		if(locked){
			return;
		}
		locked = true;
		Invoke("Req", 30f);
	}
	
	private void Req(){
		interstitialId = gameInterstitial;
		if(!adsDisabled)
			MoPubUniversal.RequestInterstitial(gameInterstitial);
		locked = false;
	}
	
	public void EnteredMenu(Action onClose){
		if(!adsDisabled){
			if(MoPubUniversal.IsInterstitialReady(interstitialId)){
				ShowInterstitialAfterDelay(onClose);
			}else{
				if(onClose!=null) onClose ();
			}
		}else{
			if(onClose!=null) onClose ();
		}
	}

	/// <summary>
	/// Unlike EnteredMenu, this method does not call onClose when ads are off or none is ready.
	/// </summary>
	public void InGameAd(Action onClose)
	{
		if(!adsDisabled){
			if(MoPubUniversal.IsInterstitialReady(interstitialId)){
				ShowInterstitialAfterDelay(onClose);
			}
		}
	}

	public void EnteredShop(){
		if(!adsDisabled){
			MoPubUniversal.DestroyBanner();
		}
	}
	
	public void LeftShop(){
		if(!adsDisabled){
		}
	}
	
	public void EnteredGame(){
		if(!adsDisabled){
			MoPubUniversal.DestroyBanner();
		}
	}
}
