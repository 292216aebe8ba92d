using UnityEngine;
using System.Collections;
/// <summary>
/// Rotates the transform based on the mouse delta.
/// Minimum and Maximum values can be used to constrain the possible rotation
/// </summary>
[AddComponentMenu("Camera/Simple Smooth Mouse Look ")]
public class SimpleSmoothMouseLook : MonoBehaviour
{
	/// <summary>
	/// Minimum seconds between shots while the button is held, so at most two shots per second.
	/// </summary>
	private const float	FIRE_RATE	= 0.5f;

	Vector2 _mouseAbsolute;
	Vector2 _smoothMouse;

	public Vector2 clampInDegrees = new Vector2(360, 180);
	public Vector2 sensitivity = new Vector2(2, 2);
	public Vector2 smoothing = new Vector2(3, 3);
	public Vector2 targetDirection;
	public Vector2 targetCharacterDirection;
public Bullet bulletPrefab;
	
	bool missFrame;
	bool canFire	= true;

	
	void Start ()
	{
		// Set target direction to the camera's initial orientation.
		targetDirection = transform.localRotation.eulerAngles;

	}

	void Update ()
	{
		{
			// Holding the button fires repeatedly. canFire blocks further shots until enableFire
			// runs after FIRE_RATE.
			if (Input.GetMouseButton(0) && canFire)
			{
				ObjectPoolExtensions.Spawn<Bullet>(bulletPrefab,transform.position,transform.rotation);
				// Skips the rotation update on the frame a bullet spawns, so the shot leaves along
				// the aim it had when fired.
				missFrame	= true;
				canFire		= false;
				StartCoroutine("enableFire");

				
			}
		}
		
		
		// Allow the script to clamp based on a desired target value.
		Quaternion targetOrientation = Quaternion.Euler(targetDirection);
		Quaternion targetCharacterOrientation = Quaternion.Euler(targetCharacterDirection);
		
		// Get raw mouse input for a cleaner reading on more sensitive mice.
		Vector2 mouseDelta = new Vector2(Input.GetAxisRaw("Mouse X"),Input.GetAxisRaw("Mouse Y"));
		
		// Scale input against the sensitivity setting and multiply that against the smoothing value.
		mouseDelta = Vector2.Scale(mouseDelta, new Vector2(sensitivity.x * smoothing.x, sensitivity.y * smoothing.y));
		
		// Interpolate mouse movement over time to apply smoothing delta.
		_smoothMouse.x = Mathf.Lerp(_smoothMouse.x, mouseDelta.x, 1f / smoothing.x);
		// With smoothing 3, each frame moves a third of the way toward the scaled delta.
		_smoothMouse.y = Mathf.Lerp(_smoothMouse.y, mouseDelta.y, 1f / smoothing.y);
		
		// Find the absolute mouse movement value from point zero.
		_mouseAbsolute += _smoothMouse;
		
		// Clamp and apply the local x value first, so as not to be affected by world transforms.
		if (clampInDegrees.x < 360)
			_mouseAbsolute.x = Mathf.Clamp(_mouseAbsolute.x, -clampInDegrees.x * 0.5f, clampInDegrees.x * 0.5f);
		
		// The pitch is built from the y value before it is clamped this frame, so the clamp only
		// takes effect on the next frame.
		Quaternion xRotation = Quaternion.AngleAxis(-_mouseAbsolute.y, targetOrientation * Vector3.right);
		if (!missFrame)
		transform.localRotation = xRotation;
		
		// Then clamp and apply the global y value.
		if (clampInDegrees.y < 360)
			_mouseAbsolute.y = Mathf.Clamp(_mouseAbsolute.y, -clampInDegrees.y * 0.5f, clampInDegrees.y * 0.5f);
		
		if (!missFrame)
		transform.localRotation *= targetOrientation;	
		
		Quaternion yRotation = Quaternion.AngleAxis(_mouseAbsolute.x, transform.InverseTransformDirection(Vector3.up));
		if (!missFrame)
		transform.localRotation *= yRotation;
		
		// Cleared every frame, so exactly one rotation update is skipped for each shot.
		missFrame	= false;
		
	}
	
	IEnumerator enableFire()
	{
		yield return new WaitForSeconds(FIRE_RATE);
		canFire = true;
	}

}
