/// <summary>
/// Race settings; each instance starts with its own new TrackInfo.
/// </summary>
public class RaceData {
	public TrackInfo trackInfo = new TrackInfo();
}
