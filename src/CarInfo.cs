/// <summary>
/// Describes a car to spawn; SetupType ignores the model field and maps its argument: six listed
/// models, Blaze among them, give Skin, and any other, such as FordMustangGT, gives Paint.
/// </summary>
public class CarInfo {
	public CarModel model;
	public string name;
	public int skin;

	public CarBodyType SetupType(CarModel model){
		switch(model){
		case CarModel.Blaze:
		case CarModel.Bullet:
		case CarModel.R18:
		case CarModel.Sunstorm:
		case CarModel.Tsunami:
		case CarModel.Vice:
			return CarBodyType.Skin;
		default:
			return CarBodyType.Paint;
		}
	}
}
