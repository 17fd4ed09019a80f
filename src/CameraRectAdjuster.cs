using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraRectAdjuster : MonoBehaviour 
{
	public Camera mainCamera;
	public GameObject target;
	public bool trackEnabled = true;	
	
    void Awake()
    {
		// Overrides the inspector value, so the rect fits once unless tracking is re-enabled.
		trackEnabled = false; 
        TrackPos();
    }

    void Update()
    {
      if (trackEnabled)
      {
        TrackPos();
      }
    }
	
	public void TrackPos()
	{
		Vector3 ScreenPos = mainCamera.WorldToScreenPoint(target.renderer.bounds.min);
		Vector3 ScreenPos2 = mainCamera.WorldToScreenPoint(target.renderer.bounds.max);
		
		// Screen bounds become a normalized viewport rect, e.g. min (100,200), max (500,600) on
		// 1000×800 gives (0.1, 0.25, 0.4, 0.5).
		float ScreenPos2X = ScreenPos.x / Screen.width;
		float ScreenPos2Y = ScreenPos.y / Screen.height;
		float ScreenPos4X = (ScreenPos2.x - ScreenPos.x) / Screen.width;
		
		float ScreenPos4Y = (ScreenPos2.y - ScreenPos.y) / Screen.height;
		
		camera.rect = new Rect(ScreenPos2X, ScreenPos2Y, ScreenPos4X, ScreenPos4Y);
	}
}
