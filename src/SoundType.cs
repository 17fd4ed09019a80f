/// <summary>
/// The two sound kinds that menu buttons and AudioControl.Play use.
/// </summary>
public enum SoundType {
	Button,
	CarSwap
}
