/// <summary>
/// Holds a static flag telling whether the current race is a trial.
/// </summary>
public class MenuController {
	public static bool isTrialRace;
}
