/*
 * Fits this camera's viewport to the screen area that the target's renderer bounds cover in
 * mainCamera. Awake fits once with tracking off, and enabling trackEnabled refits every frame.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraRectAdjuster : MonoBehaviour 
{
	public Camera mainCamera;
	public GameObject target;
	public bool trackEnabled = true;	
	
    void Awake()
    {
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
		Vector3 screenMin = mainCamera.WorldToScreenPoint(target.renderer.bounds.min);
		Vector3 screenMax = mainCamera.WorldToScreenPoint(target.renderer.bounds.max);
		
		// E.g. corners at x 200 and 600 on an 800-wide screen give x 0.25 and width 0.5.
		float x = screenMin.x / Screen.width;
		float y = screenMin.y / Screen.height;
		float width = (screenMax.x - screenMin.x) / Screen.width;
		
		float height = (screenMax.y - screenMin.y) / Screen.height;
		
		camera.rect = new Rect(x, y, width, height);
	}
}
