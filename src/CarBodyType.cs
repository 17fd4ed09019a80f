/// <summary>
/// The two body kinds that CarInfo.SetupType chooses between for a car model.
/// </summary>
public enum CarBodyType {
	Skin,
	Paint
}
