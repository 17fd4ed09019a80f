/*
 * Persistent object that runs rewarded video ads through MoPubUniversal and manages the popups
 * around them. Initialize stores the ids, subscribes to the video events, builds hidden copies of
 * the lock, thanks, no-video and V4VC popups under this object, and schedules the first load after
 * 0.5 seconds. PlayV4VC pauses time and silences the game before showing. The finish event grants
 * 500 gold, and the close event restores play and loads the next video.
 * AdColonyInstantVideo.instance is told whenever availability changes.
 */
using UnityEngine;

public class MainBasic : MonoBehaviour {

	private string version;
	private string appId;
	private string v4vcId;
	public static MainBasic instance;
	private GameObject lockObjInstance;
	public GameObject thanksObjInstance;
	public GameObject noVideosObjInstance;
	private GameObject v4vcPopupObjInstance;
	public bool adsAvailable;

	private int currGunSlot = int.MaxValue;
	private float musicVol, soundVol;
	private string _videoAdUnitId = "YOUR_VIDEO_AD_UNIT_ID";
	void Awake(){
		DontDestroyOnLoad(transform.gameObject);
	}
	public void Initialize(string version, string appId, string v4vcId, GameObject lockObj,
	                              	  GameObject thanksObj, GameObject noVideoObj, GameObject v4vcPopupObj){
		instance = this;
		this.version = version;
		this.appId = appId;
		this.v4vcId = v4vcId;
		SetListeners();
		SetLock(lockObj);
		SetThanksPopup(thanksObj);
		SetNoVideoPopup(noVideoObj);
		SetV4VCPopup(v4vcPopupObj);

		StartLoadVideo();
	}
	/// <summary>
	/// Needs Initialize to have set instance first; the half-second Invoke defers the first
	/// request.
	/// </summary>
	public static void StartLoadVideo(){
		instance.Invoke("LoadVideo", 0.5f);
	}

	public void LoadVideo(){
		MoPubUniversal.RequestVideoInterstitial(_videoAdUnitId);
	}
	private void SetListeners(){
		MoPubUniversal.VideoInterstitialReceivedEvent += VideoAdReceived;
		MoPubUniversal.VideoInterstitialClosedEvent += VideoInterstitialAdClosed;
		MoPubUniversal.VideoAdFinishedEvent += VideoAdFinished;
		MoPubUniversal.VideoInterstitialReceiveFailedEvent += VideoAdReceiveFailed;
		MoPubUniversal.ForceAdColonyRequestEvent += ForceAdColonyRequest;
	}

	void ForceAdColonyRequest ()
	{
		MoPubUniversal.RequestVideoInterstitial(_videoAdUnitId);
	}

	/// <summary>
	/// Marks no video as available and retries the load after 20 seconds, repeating for as long as
	/// loads keep failing.
	/// </summary>
	void VideoAdReceiveFailed ()
	{
		adsAvailable = false;
		
		AdColonyInstantVideo.instance.SetHasAd(false);
		Invoke("LoadVideo", 20f);
	}

	/// <summary>
	/// The reward is fixed at 500 gold. Outside scene index 1, the in-game popup shows and the
	/// camera controller is switched off; in scene 1, the thanks popup shows. Time stays paused
	/// here until VideoInterstitialAdClosed sets it back.
	/// </summary>
	void VideoAdFinished (string obj)
	{
		int amount = 500;
		AdColonyInstantVideo.instance.Hide(true);

		
		Options.MusicVolume = musicVol;
		Options.SoundVolume = soundVol;
		if (Application.loadedLevel!=1)
		{
			AdColonyInstantVideo.instance.inGameResultPopup.GetComponent<ResultPopup>().goldAmount.text = amount.ToString();
			AdColonyInstantVideo.instance.inGameResultPopup.SetActive(true);
			FindObjectOfType<MTouchSCamController>().enabled = false;
			EscapeButtonHandler.Register( AdColonyInstantVideo.instance.inGameResultPopup.GetComponent<ResultPopup>() );
		}
		else
		{
			thanksObjInstance.GetComponent<ResultPopup>().goldAmount.text = amount.ToString();
			thanksObjInstance.SetActive(true);
			EscapeButtonHandler.Register( thanksObjInstance.GetComponent<ResultPopup>() );
		}
		
		///reward
		Global.ChangeGoldCount(amount);
	}

	/// <summary>
	/// Closing restores the volumes, also for a video closed before its end, resumes play and at
	/// once requests the next video, so one is preloading after each view.
	/// </summary>
	void VideoInterstitialAdClosed(){
		Options.MusicVolume = musicVol;
		Options.SoundVolume = soundVol;
		Resume();
		ToggleLock(false);
		AdColonyInstantVideo.instance.SetHasAd(false);

		LoadVideo();
		AdColonyInstantVideo.instance.SetCanShow(true);
	}
	void VideoAdReceived(){
		adsAvailable = true;

		AdColonyInstantVideo.instance.SetHasAd(true);
	}
	
	/// <summary>
	/// Each Set method instantiates a copy of the given prefab as a child of this persistent object
	/// and hides it, so the Toggle methods work on these copies.
	/// </summary>
	private void SetV4VCPopup(GameObject v4vcObj){
		GameObject instObj = Instantiate(v4vcObj) as GameObject;
		instObj.transform.parent = this.gameObject.transform;
		instObj.transform.localPosition = new Vector3(-0.0321f, -12.39f, 0.5358f);
		
		v4vcPopupObjInstance = instObj;
		ToggleV4VCPopup(false);
	}
	private void SetThanksPopup(GameObject thanksObj){
		GameObject instObj = Instantiate(thanksObj) as GameObject;
		instObj.transform.parent = this.gameObject.transform;
		instObj.transform.localPosition = new Vector3(2410.278f, 22.68674f, -129.1625f);
		
		thanksObjInstance = instObj;
		ToggleThanksPopup(false);
	}
	private void SetNoVideoPopup(GameObject noVideoObj){
		GameObject instObj = Instantiate(noVideoObj) as GameObject;
		instObj.transform.parent = this.gameObject.transform;
		instObj.transform.localPosition = new Vector3(2410.278f, 22.68674f, -129.1625f);
		
		noVideosObjInstance = instObj;
		ToggleNoVideoPopup(false);
	}
	private void SetLock(GameObject lockObj){
		GameObject instObj = Instantiate(lockObj) as GameObject;
		instObj.transform.parent = this.gameObject.transform;
		instObj.transform.localPosition = new Vector3(0f, -12.22f, 0.623f);
		
		lockObjInstance = instObj;
		ToggleLock(false);
	}
	/// <summary>
	/// Unlike ToggleLock, these Toggle methods have no null check and need Initialize to have built
	/// their popup.
	/// </summary>
	public void ToggleV4VCPopup(bool enabled){
		v4vcPopupObjInstance.SetActive(enabled);
	}
	public void ToggleThanksPopup(bool enabled){
		thanksObjInstance.SetActive(enabled);
	}
	public void ToggleNoVideoPopup(bool enabled){
		noVideosObjInstance.SetActive(enabled);
	}
	public void ToggleLock(bool enabled){
		// lockObjInstance is null until Initialize has built the lock.
		if(lockObjInstance != null){
			lockObjInstance.SetActive(enabled);
		}
	}

	public void PlayVideo(){
		// Saves the current volumes so VideoAdFinished and VideoInterstitialAdClosed can restore them.
		musicVol = Options.MusicVolume;
		soundVol = Options.SoundVolume;
		Options.MusicVolume = 0;
		Options.SoundVolume = 0;

		MoPubUniversal.ShowVideoInterstitial(_videoAdUnitId);
	}
	public void PlayV4VC(){
		// When no video is ready, the no-video popup shows instead and time is not paused.
		if (MoPubUniversal.IsVideoInterstitialReady(_videoAdUnitId)){
			Pause();
			PlayVideo();
		}
		else{
			ToggleNoVideoPopup(true);
		}
	}
	public void Pause(){
		Time.timeScale = 0f;
	}
	public void Resume(){
		// Back to normal time after an ad paused the game.
		Time.timeScale = 1f;
	}
	private void OnVideoStarted(){
		Pause();
	}
	/// <summary>
	/// Resumes time; the lock is hidden only when no ad was shown.
	/// </summary>
	private void OnVideoFinished(bool ad_was_shown){
		Resume();

		if (!ad_was_shown)
		{
			ToggleLock(false);
		}
	}

	/// <summary>
	/// Returns false before Initialize has set instance, so callers need no null check of their
	/// own.
	/// </summary>
	public static bool CanShowAd(){
		if (instance == null) {
			return false;
		}
		return MoPubUniversal.IsVideoInterstitialReady(instance._videoAdUnitId);
	}
	/// <summary>
	/// Calls Hide and restores the volumes whatever the outcome. The result popup and gold follow
	/// only on success, using the amount passed in.
	/// </summary>
	private void OnV4VCResult(bool success, string name, int amount){
		AdColonyInstantVideo.instance.Hide(true);
		Options.MusicVolume = musicVol;
		Options.SoundVolume = soundVol;
		if (success){
			if (Application.loadedLevel!=1)
			{
				AdColonyInstantVideo.instance.inGameResultPopup.GetComponent<ResultPopup>().goldAmount.text = amount.ToString();
				AdColonyInstantVideo.instance.inGameResultPopup.SetActive(true);
				FindObjectOfType<MTouchSCamController>().enabled = false;
			}
			else
			{
				thanksObjInstance.GetComponent<ResultPopup>().goldAmount.text = amount.ToString();
				thanksObjInstance.SetActive(true);
			}

			///reward
			Global.ChangeGoldCount(amount);
		}
	}
	
	/// <summary>
	/// Copies the availability flag into adsAvailable and into AdColonyInstantVideo; zone_id is not
	/// read.
	/// </summary>
	private void OnAdAvailabilityChange(bool avail, string zone_id){
		adsAvailable = avail;
		AdColonyInstantVideo.instance.SetHasAd(avail);
	}
}
