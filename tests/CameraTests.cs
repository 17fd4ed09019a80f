/*
 * Checks that CameraRectAdjuster fits its camera's rect to the target's screen area.
 */
using UnityEngine;
using Xunit;

public class CameraTests : Fresh {
	[Fact]
	public void TheCameraRectIsTheTargetsScreenBoundsOverTheScreen(){
		Camera main = MenuScene.Add<Camera>("Main", null);
		GameObject target = new GameObject("Target");
		target.AddComponent<MeshRenderer>().bounds = new Bounds(new Vector3(-2.5f, 0, 0), new Vector3(5, 5, 0));
		CameraRectAdjuster adjuster = MenuScene.Add<CameraRectAdjuster>("Inset", a => {
			a.mainCamera = main;
			a.target = target;
		});
		Rect rect = adjuster.camera.rect;
		// The bounds span x from −5 to 0 and y from −2.5 to 2.5; at 800/(2×5) = 80 px per unit
		// around (500, 400), that is 100..500 by 200..600 of 1000×800.
		Assert.Equal((0.1f, 0.25f, 0.4f, 0.5f), (rect.x, rect.y, rect.width, rect.height));
	}
}
