/*
 * Moves the object each frame from the arrow keys. Left and right slide it diagonally, changing X
 * and Z together in opposite directions, and up and down change its height, all at camera_velocity
 * units per second.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	
	/// <summary>
	/// Cached in Start and written back as a whole vector on each key press, so any move made to
	/// the transform elsewhere is overwritten by the next press.
	/// </summary>
	float posX,posZ,posY;
	int camera_velocity = 10;
	
	void Start () {
		posX = transform.position.x;
		posY = transform.position.y;
		posZ = transform.position.z;
	}
	
	void Update () {
		
		if (Input.GetKey (KeyCode.LeftArrow))
		{
			posX -= camera_velocity * Time.deltaTime;
			posZ += camera_velocity * Time.deltaTime;
			transform.position = new Vector3(posX, posY, posZ);
		}
		
		if (Input.GetKey (KeyCode.RightArrow))
		{
			posX += camera_velocity * Time.deltaTime;
			posZ -= camera_velocity * Time.deltaTime;
			transform.position = new Vector3(posX, posY, posZ);
		}
		
		if (Input.GetKey (KeyCode.UpArrow))
		{
			posY += camera_velocity * Time.deltaTime;
			transform.position = new Vector3(posX, posY, posZ);
		}
		
		if (Input.GetKey (KeyCode.DownArrow))
		{
			posY -= camera_velocity * Time.deltaTime;
			transform.position = new Vector3(posX, posY, posZ);
		}
	}
	
}
