/// <summary>
/// Names a race's track; a new TrackInfo starts on Monza, the enum's default.
/// </summary>
public class TrackInfo {
	public enum Track {
		Monza,
		Canyon
	}
	public Track track;
}
