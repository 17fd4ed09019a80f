/*
 * Persistent singleton that plays the button, car-swap and music sources at volumes scaled by the
 * Options settings. Awake keeps the first instance and records each source's inspector volume as
 * its base. It then reapplies base times setting whenever Options reports a change, and later
 * copies destroy themselves.
 */
using System.Collections;
using UnityEngine;

public class AudioControl : MonoBehaviour 
{
  public static AudioControl instance;
  
  public AudioSource buttonSound;
  public AudioSource magicSound;
  public AudioSource music;
  
  private float savedListenerVolume;
  private float savedSoundVolume;

  private float musicBaseVolume;
  private float buttonBaseVolume;
  private float magicBaseVolume;
  
  void Awake() 
  {
    if (!instance) 
    {
      instance = this;
      DontDestroyOnLoad(this.gameObject);
      
      buttonBaseVolume = buttonSound.volume;
      magicBaseVolume = magicSound.volume;
      musicBaseVolume = music.volume;
      
      Options.SoundVolumeChanged += RefreshVolume;
      Options.MusicVolumeChanged += RefreshVolume;
      
      RefreshVolume();
    } 
    else 
    {
      Destroy(this.gameObject);
    }
  }
  
  /// <summary>
  /// A destroyed duplicate never subscribed, so for it these removals do nothing.
  /// </summary>
  void OnDestroy()
  {
    Options.SoundVolumeChanged -= RefreshVolume;
    Options.MusicVolumeChanged -= RefreshVolume;
  }
  
  private void RefreshVolume()
  {
    buttonSound.volume = buttonBaseVolume * Options.SoundVolume;
    magicSound.volume = magicBaseVolume * Options.SoundVolume;
    music.volume = musicBaseVolume * Options.MusicVolume;
  }
  
  public void Play(SoundType type)
  {
    switch(type)
    {
    case SoundType.Button:
      buttonSound.Play();
      break;
    case SoundType.CarSwap:
      magicSound.Play();
      break;
    }
  }
  
  public void StartMusic()
  {
    RefreshVolume();
    
    music.Play();
  }
  
  public void StopMusic()
  {
    this.StartCoroutine(MusicStopper());
  }
  
  private IEnumerator MusicStopper()
  {
    float time = 0.3f;
    // Fades linearly over 0.3 seconds: with base 0.8 and MusicVolume 1, 0.15 s left gives a volume
    // of 0.4.
    while((time -= Time.deltaTime) > 0.0f)
    {
      music.volume = musicBaseVolume * Options.MusicVolume * time / 0.3f;
      yield return null;
    }
    
    music.Stop();
  }
  
  public void Mute()
  {
    // Saves the listener volume for Unmute to restore.
    savedListenerVolume = AudioListener.volume;
    AudioListener.pause = true;
    AudioListener.volume = 0.0f;
  }
  
  public void Unmute()
  {
    AudioListener.pause = false;
    // savedListenerVolume starts at 0, so Unmute without an earlier Mute leaves the listener
    // silent.
    AudioListener.volume = savedListenerVolume;
  }
}
