using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene, a fresh engine and ad service, and the game's statics reset.
public abstract class Fresh {
	protected Fresh(){
		Host.Reset();
		foreach (var field in typeof(MoPubUniversal).GetFields())
			if (typeof(Delegate).IsAssignableFrom(field.FieldType)) field.SetValue(null, null);
		MoPubUniversal.readyInterstitials.Clear();
		MoPubUniversal.readyVideos.Clear();
		MoPubUniversal.Online = true;
		AdManager.adsDisabled = false;
		MenuController.isTrialRace = false;
		Options.SoundVolume = Options.MusicVolume = 1;
		Global.raceData.trackInfo.track = TrackInfo.Track.Monza;
	}

	protected static void Run(float seconds){
		for (float t = 0; t < seconds; t += 1 / 30f) Host.Frame(1 / 30f);
	}
}
