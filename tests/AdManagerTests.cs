/*
 * Checks AdManager's interstitials through MoPubUniversal by counting closed ads and the
 * continuations passed to AdManager, compared as (closes, continued) pairs.
 */
using UnityEngine;
using Xunit;

public class AdManagerTests : Fresh {
	int closes, continued;

	public AdManagerTests(){
		// Each test instance subscribes its own counter, so closes counts only the ads closed
		// after that test is constructed.
		MoPubUniversal.InterstitialClosedEvent += () => closes++;
	}

	[Fact]
	public void EnteredMenuShowsTheEntryAdThenLaterAdsUseTheGameUnit(){
		MenuScene.Build();
		AdManager.instance.EnteredMenu(() => continued++);
		// The entry ad closes, then the continuation runs; after that, the current unit is
		// expected to be the game unit.
		Assert.Equal((1, 1), (closes, continued));
		Assert.Equal(AdManager.gameInterstitial, AdManager.interstitialId);
		AdManager.instance.InGameAd(() => continued++);
		Assert.Equal((2, 2), (closes, continued));
	}

	[Fact]
	public void StoredAdRemovalTurnsAdsOff(){
		// With AdsEnabled stored as 1, no ad closes and only one of the two continuations is
		// counted.
		PlayerPrefs.SetInt("AdsEnabled", 1);
		MenuScene.Build();
		AdManager.instance.EnteredMenu(() => continued++);
		AdManager.instance.InGameAd(() => continued++);
		Assert.Equal((0, 1), (closes, continued));
	}

	[Fact]
	public void ATrialRaceWithTheLoaderHiddenSkipsTheAd(){
		MenuScene.Build();
		MenuController.isTrialRace = true;
		// Add activates the Loader first, so its Awake sets Loader.instance, and only then is it
		// hidden.
		MenuScene.Add<Loader>("Loader", null).gameObject.SetActive(false);
		AdManager.instance.EnteredMenu(() => continued++);
		Assert.Equal((0, 1), (closes, continued));
	}

	[Fact]
	public void OfflineAFailedLoadIsRetriedOnce30sLater(){
		int failures = 0;
		MoPubUniversal.InterstitialReceiveFailedEvent += () => failures++;
		MoPubUniversal.Online = false;
		MenuScene.Build();
		Run(15);
		AdManager.instance.RequestAgain();
		Run(14);
		// Offline, the first load fails once; after RequestAgain, no second failure is expected
		// within Run(14), one within Run(2) more, and none in Run(30) after that.
		Assert.Equal(1, failures);
		Run(2);
		Assert.Equal(2, failures);
		Run(30);
		Assert.Equal(2, failures);
	}

	[Fact]
	public void LosingTheConnectionMarksTheAdNotReadySoEnteredMenuJustContinuesAndRegainingItRequestsIt(){
		MenuScene.Build();
		// Going offline raises ConnectionAvailableStateEvent with "false", and the ready entry ad
		// is expected to be dropped.
		MoPubUniversal.Online = false;
		Assert.False(MoPubUniversal.IsInterstitialReady(AdManager.entryInterstitial));
		AdManager.instance.EnteredMenu(() => continued++);
		Assert.Equal((0, 1), (closes, continued));
		// Going online also raises ForceAdColonyRequestEvent, and the entry ad is expected to be
		// requested and ready at once.
		MoPubUniversal.Online = true;
		Assert.True(MoPubUniversal.IsInterstitialReady(AdManager.entryInterstitial));
	}

	[Fact]
	public void RatingTheAppStoresRaterShown(){
		MenuScene.Build();
		// Rated sends AppRated to the object named through SetCallbackName.
		RatingAndroid.Rated();
		Assert.Equal(1, PlayerPrefs.GetInt("RaterShown"));
	}
}
