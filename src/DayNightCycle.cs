/*
 * Steps the skybox tint and the water top color through the colors array.
 */
using UnityEngine;

public class DayNightCycle : MonoBehaviour {

	public Color[] colors;
	private int colorIndex = 0;
	public Material waterMaterial;
	// Use this for initialization
	void Start () {
	}
	
	public int changeTime(){
		RenderSettings.skybox.SetColor ("_Tint", colors [colorIndex]);
		waterMaterial.SetColor ("_TopColor", colors [colorIndex]);
		// Returns the next index, not the one just applied. With 3 colors, successive calls return
		// 1, 2, 0, 1, and so on.
		colorIndex = (colorIndex += 1) % colors.Length;
		return colorIndex;
	}
}
