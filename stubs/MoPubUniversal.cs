// Stand-in for the MoPub ad SDK's Unity wrapper (an ad service: not rebuilt). While the host says
// the device is online a requested unit loads at once; a shown ad closes at once, a shown video
// plays to its end. No banner is ever made.
using System;
using System.Collections.Generic;

public class MoPubUniversal {
	public static Action InterstitialReceivedEvent, InterstitialReceiveFailedEvent, InterstitialShowFailedEvent, InterstitialClosedEvent;
	public static Action VideoInterstitialReceivedEvent, VideoInterstitialReceiveFailedEvent, VideoInterstitialClosedEvent, ForceAdColonyRequestEvent;
	public static Action<string> ConnectionAvailableStateEvent, VideoAdFinishedEvent;
	public static HashSet<string> readyInterstitials = new HashSet<string>(), readyVideos = new HashSet<string>();
	static bool online = true;

	// The host's side: the device's connection.
	public static bool Online {
		get { return online; }
		set {
			online = value;
			ConnectionAvailableStateEvent?.Invoke(value ? "true" : "false");
			if (value) ForceAdColonyRequestEvent?.Invoke();
		}
	}

	public static void Init() { }
	public static void RequestInterstitial(string adUnitId) { Load(readyInterstitials, adUnitId, InterstitialReceivedEvent, InterstitialReceiveFailedEvent); }
	public static void RequestAgain(string adUnitId) { RequestInterstitial(adUnitId); }
	public static bool IsInterstitialReady(string adUnitId) { return readyInterstitials.Contains(adUnitId); }
	public static void SetInterstitialNotReady() { readyInterstitials.Clear(); }
	public static void ShowInterstitial(string adUnitId) {
		if (readyInterstitials.Remove(adUnitId)) InterstitialClosedEvent?.Invoke();
		else InterstitialShowFailedEvent?.Invoke();
	}

	public static void RequestVideoInterstitial(string adUnitId) { Load(readyVideos, adUnitId, VideoInterstitialReceivedEvent, VideoInterstitialReceiveFailedEvent); }
	public static bool IsVideoInterstitialReady(string adUnitId) { return readyVideos.Contains(adUnitId); }
	public static void ShowVideoInterstitial(string adUnitId) {
		if (!readyVideos.Remove(adUnitId)) return;
		VideoAdFinishedEvent?.Invoke(adUnitId);
		VideoInterstitialClosedEvent?.Invoke();
	}

	public static void DestroyBanner() { }

	static void Load(HashSet<string> ready, string adUnitId, Action received, Action failed) {
		if (online) {
			ready.Add(adUnitId);
			received?.Invoke();
		} else {
			failed?.Invoke();
		}
	}
}
