/*
 * Draws a box centered on screen each frame and changes its label depending on whether cubePos's
 * screen position falls inside it.
 */
using UnityEngine;

public class RectScript : MonoBehaviour {
	private Rect aimRect;
	public float width;
	public float height;
	public GameObject cubePos;
	public Vector3 newPos;

	void Start() {
		aimRect = new Rect (Screen.width/2-width/2, Screen.height/2-height/2, width, height);
	}

	void OnGUI()
	{
		Vector3 pos = Camera.main.WorldToScreenPoint(cubePos.transform.position);
		// WorldToScreenPoint measures y from the bottom while GUI rects measure from the top, so y
		// is flipped before the test.
		pos.y = Screen.height - pos.y;
		
		if (aimRect.Contains(pos))
		{
			GUI.Box(aimRect, "Box In Rect");
		}
		else
		{
			GUI.Box(aimRect, "This is a title");
		}
	}
}
