/*
 * Rewarded video tests for the menu. Each test builds the menu scene and advances 30 fps frames
 * with Run, then drives the button, a popup or MainBasic.instance. It checks volumes, time scale,
 * PlayerPrefs gold and which objects exist. Fresh clears every MoPubUniversal delegate first, so
 * handlers added here don't leak between tests.
 */
using UnityEngine;
using Xunit;

public class RewardedVideoTests : Fresh {
	[Fact]
	public void TappingTheVideoButtonPlaysItMutedAndPaysGoldWithTheThanksPopup(){
		Options.MusicVolume = 0.7f;
		Options.SoundVolume = 0.4f;
		float[] during = null;
		// The handler records volume and time scale while the finished event fires, so the test
		// can tell that playback was muted and paused.
		MoPubUniversal.VideoAdFinishedEvent += id => during = new[] { Options.MusicVolume, Options.SoundVolume, Time.timeScale };
		MenuScene.Build();
		Run(1);
		GameObject video = GameObject.Find("Video");
		Assert.InRange(video.renderer.material.GetFloat("_Progress"), 0.1f, 1.4f);
		Host.Tap(video);
		Assert.Equal(new[] { 0f, 0f, 0f }, during);
		Assert.Equal(500, PlayerPrefs.GetInt("Gold"));
		Assert.Equal("500", GameObject.Find("Thanks").GetComponent<ResultPopup>().goldAmount.text);
		Assert.Equal((0.7f, 0.4f, 1f), (Options.MusicVolume, Options.SoundVolume, Time.timeScale));
		Assert.True(video.activeSelf);
		Host.Press(KeyCode.Escape);
		Run(0.1f);
		Assert.Null(GameObject.Find("Thanks"));
	}

	[Fact]
	public void AVideoClosedBeforeItsEndRestoresVolumeAndTimeAndPaysNothing(){
		Options.MusicVolume = 0.7f;
		MenuScene.Build();
		Run(1);
		// The player closes the video before its end, so the SDK sends no finished event.
		MoPubUniversal.VideoAdFinishedEvent = null;
		Host.Tap(GameObject.Find("Video"));
		Assert.Equal((0.7f, 1f, 1f, 0), (Options.MusicVolume, Options.SoundVolume, Time.timeScale, PlayerPrefs.GetInt("Gold", 0)));
	}

	[Fact]
	public void WithNoVideoTheNoVideoPopupShowsAndAFailedLoadIsRetried20sLater(){
		int failures = 0;
		MoPubUniversal.VideoInterstitialReceiveFailedEvent += () => failures++;
		MoPubUniversal.Online = false;
		MenuScene.Build();
		Run(1);
		MainBasic.instance.PlayV4VC();
		Assert.NotNull(GameObject.Find("NoVideo"));
		// Nineteen more seconds are still short of the 20 s retry, so only the first failed load
		// is counted until the next second passes.
		Run(19);
		Assert.Equal(1, failures);
		Run(1);
		Assert.Equal(2, failures);
	}

	[Fact]
	public void OnAnotherLevelTheInGamePopupShowsAndTheCameraControlStops(){
		MenuScene.Build();
		Run(1);
		// Loading level 2 takes the in-game path, so the video button goes on InGamePopup and the
		// added camera controller should be disabled.
		Application.LoadLevel(2);
		MTouchSCamController control = MenuScene.Add<MTouchSCamController>("Camera", null);
		MenuScene.VideoButton(MenuScene.Popup("InGamePopup"));
		MainBasic.instance.PlayV4VC();
		Assert.Equal("500", GameObject.Find("InGamePopup").GetComponent<ResultPopup>().goldAmount.text);
		Assert.False(control.enabled);
	}

	[Fact]
	public void MainSettingsBuildsTheV4VCPopupAndTheLock(){
		MenuScene.Build();
		Run(0.1f);
		MainBasic.instance.ToggleV4VCPopup(true);
		MainBasic.instance.ToggleLock(true);
		Assert.NotNull(GameObject.Find("V4VC"));
		Assert.NotNull(GameObject.Find("Lock"));
	}
}
