/*
 * Builds a car prefab whose Body, Wheel and BodyShadow children share one material, registers a
 * CarResourceManager prefab in Resources, and checks how SpawnCar dresses player and AI cars by
 * model and track.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests : Fresh {
	Texture2D[] skins = { new Texture2D(), new Texture2D() };
	Material original = new Material(), bmw = new Material(), porsche = new Material(), baseBody = new Material();
	Cubemap canyon = new Cubemap();
	CarResourceManager manager;

	public CarTests(){
		GameObject car = MenuScene.Prefab("Car");
		car.AddComponent<Car>();
		car.AddComponent<CarDynamics>();
		car.AddComponent<CarController>();
		foreach (string part in new[] { "Body", "Wheel", "BodyShadow" }) {
			GameObject child = new GameObject(part);
			child.transform.parent = car.transform;
			child.AddComponent<MeshRenderer>().material = original;
		}
		GameObject prefab = MenuScene.Prefab("CarResourceManager");
		CarResourceManager m = prefab.AddComponent<CarResourceManager>();
		// All four packs share one prefab and one skin array, so only the model decides how a car
		// is dressed.
		m.blaze = m.porsche911Gt3 = m.bmw328iE36 = m.fordMustangGT = new CarResourcePack { drivablePrefab = car, skins = skins };
		m.baseBodyMat = baseBody;
		m.baseWheelMat = new Material();
		m.bmwBaseBody = bmw;
		m.porscheBaseBody = porsche;
		m.canyonCubemap = canyon;
		m.basicSkidmarks = MenuScene.Prefab("Skidmarks");
		m.basicSkidmarks.AddComponent<Skidmarks>();
		// CarResourceManager.Create is expected to load its prefab from this path.
		Resources.prefabs["Cars/Prefabs/CarResourceManager"] = prefab;
		manager = CarResourceManager.Create(null);
	}

	Car Spawn(CarModel model, bool playerCar){
		// Every spawn uses id 3 and skin index 1, so skins[1] is the texture to expect.
		return manager.SpawnCar(3, new CarInfo { model = model, name = "Racer", skin = 1 }, playerCar);
	}

	static Material Part(Car car, string name){
		return car.gameObject.GetComponentsInChildren<MeshRenderer>().First(r => r.name == name).material;
	}

	[Fact]
	public void SpawnCarDressesAPlayerCarOnCanyonAndMakesAnAICar(){
		Global.raceData.trackInfo.track = TrackInfo.Track.Canyon;
		Car car = Spawn(CarModel.Blaze, true);
		Material body = Part(car, "Body");
		// baseBody stays untextured, so the Body gets a textured copy of it rather than the shared
		// material.
		Assert.Null(baseBody.mainTexture);
		Assert.Equal((skins[1], canyon), (body.mainTexture, body.GetTexture("_Cube")));
		Assert.Same(skins[1], Part(car, "Wheel").mainTexture);
		// Blaze is a Skin model; its BodyShadow keeps the prefab's own material.
		Assert.Same(original, Part(car, "BodyShadow"));
		Assert.NotNull(car.gameObject.GetComponent<CarDynamics>().skidmarks);
		Assert.False(car.gameObject.GetComponent<CarController>().aiCar);
		// An AI spawn is expected to set aiCar, add an AICar that aiCarScr points at, and add an
		// AISpeedLimitsSelector.
		CarController ai = Spawn(CarModel.Blaze, false).gameObject.GetComponent<CarController>();
		Assert.True(ai.aiCar);
		Assert.Same(ai.gameObject.GetComponent<AICar>(), ai.aiCarScr);
		Assert.NotNull(ai.gameObject.GetComponent<AISpeedLimitsSelector>());
	}

	[Fact]
	public void BMWAndPorscheKeepTheirOwnMaterialUntouched(){
		Texture2D own = new Texture2D();
		// The BMW and Porsche base materials get a texture first; each spawned Body must show it,
		// and both materials must stay unchanged.
		bmw.mainTexture = porsche.mainTexture = own;
		Assert.Same(own, Part(Spawn(CarModel.BMW328iE36, true), "Body").mainTexture);
		Assert.Same(own, Part(Spawn(CarModel.Porsche911GT3, true), "Body").mainTexture);
		Assert.Equal((own, own), (bmw.mainTexture, porsche.mainTexture));
	}

	[Fact]
	public void ThePaintedMustangGetsNoCanyonCubemapAndKeepsItsOtherMaterials(){
		Global.raceData.trackInfo.track = TrackInfo.Track.Canyon;
		Car car = Spawn(CarModel.FordMustangGT, true);
		// FordMustangGT is a Paint model, so even on Canyon its Body gets no _Cube texture and its
		// Wheel keeps the prefab material.
		Assert.Null(Part(car, "Body").GetTexture("_Cube"));
		Assert.Same(original, Part(car, "Wheel"));
	}
}
