/*
 * Tests how ShineAdColony sweeps _Progress on a shared material, with shineTime set to 1 s.
 * Starting sets 1.4, and the value falls to -0.4 about a second later. The sweep then repeats
 * after a pause unless stop is set or StopShining is called.
 */
using UnityEngine;
using Xunit;

public class ShineTests : Fresh {
	Material material = new Material();
	ShineAdColony shine;

	public ShineTests(){
		shine = MenuScene.Add<ShineAdColony>("Shine", s => {
			s.shineTime = 1;
			s.gameObject.AddComponent<MeshRenderer>().material = material;
		});
	}

	float Progress { get { return material.GetFloat("_Progress"); } }

	[Fact]
	public void AShineSweepsFrom14DownToMinus04AndAgain3sLater(){
		shine.StartShining();
		Assert.Equal(1.4f, Progress);
		Run(0.5f);
		Assert.InRange(Progress, 0.6f, 0.8f);
		Run(0.6f);
		Assert.Equal(-0.4f, Progress);
		Run(3.2f);
		// After 4.3 s in total a new sweep has begun, so the value is back inside its range.
		Assert.InRange(Progress, 0f, 1.4f);
	}

	[Fact]
	public void AStoppedShineDoesNotRepeat(){
		shine.stop = true;
		shine.StartShining();
		Run(5);
		Assert.Equal(-0.4f, Progress);
		shine.stop = false;
		shine.StartShining();
		Run(1.1f);
		shine.StopShining();
		Run(3.2f);
		Assert.Equal(-0.4f, Progress);
		shine.StartShining();
		Run(0.5f);
		shine.StopShining();
		float stoppedAt = Progress;
		Run(5);
		Assert.Equal(stoppedAt, Progress);
	}
}
