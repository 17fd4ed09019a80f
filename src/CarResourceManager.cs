/*
 * Holds, per car model, the prefab and skin textures plus shared materials, and builds ready cars
 * from them. Create spawns the manager prefab and runs Init, which supplies a shader only when
 * none was set. SpawnCar resolves the model's pack, instantiates the drivable prefab and gives it
 * freshly cloned body and wheel materials textured with the chosen skin. It also adds skidmarks on
 * capable hardware and marks the car as player or AI.
 */
using System.Linq;
using UnityEngine;

[System.Serializable]
public class CarResourcePack
{
	/// <summary>
	/// skins is indexed by CarInfo.skin, so every skin number a CarInfo can hold needs an entry
	/// here.
	/// </summary>
	public Object drivablePrefab;
	public Object ghostPrefab;
	public Texture2D[] skins;
}

public class CarResourceManager : MonoBehaviour 
{	
	// Skins
	public CarResourcePack blaze;
	public CarResourcePack bullet;
	public CarResourcePack r18;
	public CarResourcePack sunstorm;
	public CarResourcePack tsunami;
	public CarResourcePack vice;
    
	public CarResourcePack fordFiesta;
	public CarResourcePack porsche911Gt3;
	public CarResourcePack bmw328iE36;
	public CarResourcePack astonMartinV12VantageGt3;
	public CarResourcePack dodgeViper;
	public CarResourcePack nissanSkyline;
	public CarResourcePack fordMustangGT;
	public CarResourcePack chevroletChevelleSS;
	public CarResourcePack plymouthCuda;
	public CarResourcePack audiR10_1;
	public CarResourcePack audiR10_2;
	
	public Shader defaultCarShader;
	
	public Cubemap monzaCubemap;
    public Cubemap canyonCubemap;
	public GameObject basicSkidmarks;
	
	public Material baseBodyMat; //of the car
	public Material bmwBaseBody;
	public Material porscheBaseBody;
	
	public Material baseWheelMat; //of tyre
	
	public Material fordMustangMat;
	
    public static CarResourceManager Create(Transform parent)
    {
        CarResourceManager instance = CreationHelper.SpawnLocal<CarResourceManager>("Cars/Prefabs/CarResourceManager", parent, Vector3.zero);
        instance.Init();
        return instance;
    }
	
	public void Init()
	{
		if(defaultCarShader == null)
		{
			defaultCarShader = Shader.Find("Mobile/Diffuse");
		}
	}

    public Car SpawnCar(int carID, CarInfo carInfo, bool playerCar)
    {
        CarResourcePack pack = GetResourcePackForModel(carInfo.model);
		GameObject instance = Instantiate(pack.drivablePrefab) as GameObject; // Spawn the gameobject

		Car carModelScript = instance.GetComponent<Car>();
		carModelScript.Init(carID, carInfo.name);
		// Materials are cloned per car, so setting the texture or cubemap changes only this car
		// and not the shared asset.
		Material bodyMat = Instantiate(baseBodyMat) as Material;
		
		// BMW and Porsche use a clone of their own material and skip the skin texture.
		if (carInfo.model == CarModel.BMW328iE36) {
			bodyMat = Instantiate(bmwBaseBody) as Material;
		} else if (carInfo.model == CarModel.Porsche911GT3) {
			bodyMat = Instantiate(porscheBaseBody) as Material;
		} else {
			bodyMat.mainTexture = pack.skins[carInfo.skin];
		}

		// On the Canyon track, every model except the Mustang gets the canyon cubemap in its _Cube
		// slot.
		if (Global.raceData.trackInfo.track == TrackInfo.Track.Canyon) {
          if(carInfo.model != CarModel.FordMustangGT)
				bodyMat.SetTexture("_Cube", canyonCubemap);
		}
		
		Material wheelMat = Instantiate(baseWheelMat) as Material;
		// The wheel material takes the skin texture for all models, BMW and Porsche included.
		wheelMat.mainTexture = pack.skins[carInfo.skin];
		Renderer[] renderers = instance.GetComponentsInChildren<MeshRenderer>();
		foreach (Renderer r in renderers) {
			// Renderers named with Body but not Shadow get the body material. Other non-shadow
			// renderers get the wheel material only for Skin-type models. Any name containing
			// Shadow, e.g. Body_Shadow, keeps its own material.
			if (r.name.Contains("Body") && !r.name.Contains("Shadow")) {
				r.material = bodyMat;
			} else if(carInfo.SetupType(carInfo.model) == CarBodyType.Skin && !r.name.Contains("Shadow")) {
				r.material = wheelMat;
			}
		}

		CarDynamics carDynamicsScript = instance.GetComponent<CarDynamics>();
		// Each qualifying car gets its own skidmarks object, and only when its prefab has none
		// assigned.
		if(carDynamicsScript != null && carDynamicsScript.skidmarks == null 
		&& Device.IsHardwareDecent())
		{
			carDynamicsScript.skidmarks = CreationHelper.SpawnLocal<Skidmarks>(basicSkidmarks, null, Vector3.zero);
		}

		// The AICar is added before aiCarScr is read, so the controller points at this car's new
		// AI component.
		if(!playerCar){
			instance.AddComponent<AICar>(); 
			instance.AddComponent<AISpeedLimitsSelector>();
			instance.GetComponent<CarController>().aiCar = true;
			instance.GetComponent<CarController>().aiCarScr = instance.GetComponent<AICar>();
        }
		else
		{
			instance.GetComponent<CarController>().aiCar = false;
		}

        return carModelScript;
    }

    CarResourcePack GetResourcePackForModel(CarModel model)
    {
        switch (model)
        {
        case CarModel.Blaze:
            return blaze;
        case CarModel.Bullet:
            return bullet;
        case CarModel.R18:
            return r18;
        case CarModel.Sunstorm:
            return sunstorm;
        case CarModel.Tsunami:
            return tsunami;
        case CarModel.Vice:
            return vice;
            
        case CarModel.FordFiesta:
            return fordFiesta;
		case CarModel.Porsche911GT3:
            return porsche911Gt3;
		case CarModel.BMW328iE36:
            return bmw328iE36;
		case CarModel.AstonMartinV12VantageGT3:
            return astonMartinV12VantageGt3;	
		case CarModel.DodgeViper:
            return dodgeViper;
		case CarModel.NissanSkyline:
            return nissanSkyline;
		case CarModel.FordMustangGT:
            return fordMustangGT;
		case CarModel.ChevroletChevelleSS:
            return chevroletChevelleSS;
		case CarModel.PlymouthCuda:
            return plymouthCuda;
		case CarModel.AudiR10_1:
            return audiR10_1;
		case CarModel.AudiR10_2:
            return audiR10_2;
        // Any model not listed falls back to the Bullet pack.
        default:
            return bullet;
        } 
    }
}
