using UnityEngine;
using Xunit;

public class AdManagerTests : Fresh {
	int closes;

	public AdManagerTests(){
		MoPubUniversal.InterstitialClosedEvent += () => closes++;
	}

	[Fact]
	public void EnteredMenuShowsTheEntryAdThenLaterAdsUseTheGameUnit(){
		MenuScene.Build();
		int continued = 0;
		AdManager.instance.EnteredMenu(() => continued++);
		Assert.Equal((1, 1), (closes, continued));
		Assert.Equal(AdManager.gameInterstitial, AdManager.interstitialId);
		AdManager.instance.InGameAd(() => continued++);
		Assert.Equal((2, 2), (closes, continued));
	}
}
