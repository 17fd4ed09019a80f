/*
 * Button that also plays its SoundType through AudioControl on each touch down.
 */
using UnityEngine;

public class ButtonWithSound : Button
{
	public SoundType type;
	
	public override void OnTouchDown()
	{
		base.OnTouchDown();
		AudioControl.instance.Play(type);
	}
}
