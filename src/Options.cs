/*
 * Keeps the sound and music volumes, both starting at 1, and raises the matching event after every
 * set, even when the value is unchanged, so listeners can reapply the volume.
 */
using System;

public class Options {
	public static event Action SoundVolumeChanged;
	public static event Action MusicVolumeChanged;
	private static float soundVolume = 1;
	private static float musicVolume = 1;

	public static float SoundVolume {
		get { return soundVolume; }
		set {
			soundVolume = value;
			if (SoundVolumeChanged != null) SoundVolumeChanged();
		}
	}
	public static float MusicVolume {
		get { return musicVolume; }
		set {
			musicVolume = value;
			if (MusicVolumeChanged != null) MusicVolumeChanged();
		}
	}
}
