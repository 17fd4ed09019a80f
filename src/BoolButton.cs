/// <summary>
/// Touch control whose isPressed is true while touched and returns to keepPressed on release and at
/// Awake.
/// </summary>
public class BoolButton : MultiTouchable {
	public bool isPressed;
	public bool keepPressed;
	private void Awake(){
		isPressed = keepPressed;
	}
	public override void OnTouchUp(){
		isPressed = keepPressed;
	}
	public override void OnTouchDown(UnityEngine.Vector2 touchPosition){
		isPressed = true;
	}
}
