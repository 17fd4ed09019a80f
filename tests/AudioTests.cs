/*
 * Checks AudioControl in the built menu scene: volumes scaled by Options, sounds played by type,
 * music fade-out, muting, and surviving a level load.
 */
using UnityEngine;
using Xunit;

public class AudioTests : Fresh {
	AudioControl audio;

	public AudioTests(){
		MenuScene.Build();
		audio = AudioControl.instance;
	}

	[Fact]
	public void VolumesFollowTheOptionsAndSoundsPlayByType(){
		Options.SoundVolume = 0.5f;
		Options.MusicVolume = 0.5f;
		// Each source's base volume from MenuScene is scaled by 0.5: 0.8 gives 0.4, 0.6 gives 0.3
		// and 0.5 gives 0.25.
		Assert.Equal((0.4f, 0.3f, 0.25f), (audio.buttonSound.volume, audio.magicSound.volume, audio.music.volume));
		audio.Play(SoundType.CarSwap);
		Assert.Equal((false, true), (audio.buttonSound.isPlaying, audio.magicSound.isPlaying));
	}

	[Fact]
	public void StopMusicFadesOutAndStopsAfter03sOfGameTime(){
		audio.StartMusic();
		audio.StopMusic();
		Run(0.1f);
		// After 0.1 s of the 0.3 s fade, the volume should sit between 0.1 and 0.45 with the music
		// still playing.
		Assert.InRange(audio.music.volume, 0.1f, 0.45f);
		Assert.True(audio.music.isPlaying);
		Run(0.25f);
		Assert.False(audio.music.isPlaying);
	}

	[Fact]
	public void MuteSilencesTheListenerAndUnmuteRestoresIt(){
		AudioListener.volume = 0.7f;
		audio.Mute();
		Assert.Equal((true, 0f), (AudioListener.pause, AudioListener.volume));
		audio.Unmute();
		Assert.Equal((false, 0.7f), (AudioListener.pause, AudioListener.volume));
	}

	[Fact]
	public void AfterALevelLoadASecondAudioControlDestroysItselfAndTheFirstStays(){
		Application.LoadLevel(2);
		AudioControl second = MenuScene.Add<AudioControl>("AudioControl", null);
		// The second AudioControl is expected to destroy itself in Awake, so it converts to false,
		// while the first keeps following MusicVolume.
		Assert.False(second);
		Assert.Same(audio, AudioControl.instance);
		Options.MusicVolume = 0.5f;
		Assert.Equal(0.25f, audio.music.volume);
	}
}
