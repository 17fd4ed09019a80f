/*
 * Checks that Gas is pressed only between press and release unless keepPressed is set, that Click
 * plays the button sound, and that Music calls StartMusic by name.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : Fresh {
	[Fact]
	public void BoolButtonIsPressedWhileHeldAndTheOthersPlayAndCallByName(){
		MenuScene.Build();
		GameObject gas = GameObject.Find("Gas");
		gas.SendMessage("OnMouseDown");
		Assert.True(gas.GetComponent<BoolButton>().isPressed);
		gas.SendMessage("OnMouseUp");
		Assert.False(gas.GetComponent<BoolButton>().isPressed);
		Host.Tap(GameObject.Find("Click"));
		Assert.True(AudioControl.instance.buttonSound.isPlaying);
		Host.Tap(GameObject.Find("Music"));
		Run(0.1f);
		Assert.True(AudioControl.instance.music.isPlaying);
	}

	[Fact]
	public void AKeepPressedBoolButtonStaysPressed(){
		// keepPressed is set in setup, before the object is activated.
		BoolButton gas = MenuScene.Add<BoolButton>("Gas", b => b.keepPressed = true);
		Host.Tap(gas.gameObject);
		Assert.True(gas.isPressed);
	}
}
