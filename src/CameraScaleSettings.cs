/*
 * Sizes the attached tk2d camera: ScreenSize is initialized from the camera's target resolution
 * and its scale becomes the zoom, on enable and, outside Play mode, every editor frame.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dCamera))]
[ExecuteInEditMode]
public class CameraScaleSettings : MonoBehaviour
{
	tk2dCamera camera;

	public void Awake()
	{
		camera = this.gameObject.GetComponent<tk2dCamera>();
	}
	public void OnEnable() 
	{
		ScreenSize.init(camera.TargetResolution.x, camera.TargetResolution.y);
		ScreenSize.ppm = camera.CameraSettings.orthographicPixelsPerMeter;
		camera.ZoomFactor = ScreenSize.scale;
		camera.UpdateCameraMatrix();
		// Read after UpdateCameraMatrix so the stored extents reflect the new zoom.
		ScreenSize.screenExtents = camera.ScreenExtents;
	}
	
	public void LateUpdate()
	{
		if (Application.isEditor && !Application.isPlaying)
		{
			ScreenSize.init(camera.TargetResolution.x, camera.TargetResolution.y);
			ScreenSize.ppm = camera.CameraSettings.orthographicPixelsPerMeter;
			camera.ZoomFactor = ScreenSize.scale;
		}
	}
}
