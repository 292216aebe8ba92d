using UnityEngine;

/**
 * ScreenSize contains static properties of the game and device screen dimensions and resolution
 */
public class ScreenSize{
	public static float screenSize;     // diagonal size in inches
	public static float stageWidth;     // game width
	public static float stageHeight;    // game height
	public static float displayWidth;   // device width
	public static float displayHeight;  // device height
	public static float scale; // ratio of game dimensions to device dimensions
	public static float nativeWidth = 1280;  // 144 Dpi resolution width
	public static float nativeHeight = 800;  // 144 Dpi resolution height
	public static float coreWidth = 1280;    // 120 Dpi resolution width
	public static float coreHeight = 800;    // 120 Dpi resolution height
	public static float ppm;	// pixels per meter
	public static Vector2 stageCentre = new Vector2(); // stage X,Y position
	public static float dpi;	 // device dpi
	public static Rect screenExtents;

	/**
	 * Initialize ScreenSize with device width and height
	 */
	public static void init(float width, float height){

		//---FIND GAME DIMENSIONS
		stageWidth = Mathf.Max(width, height);
		// The longer side is always taken as the width, so the values hold in either orientation.
		stageHeight = Mathf.Min(width, height);

		//—-CALCULATE DEVICE SCREEN SIZE
		// some android smartphones report zero at times
		dpi = (Screen.dpi == 0)?326:Screen.dpi;
		// Diagonal in inches; dpi falls back to 326 when the device reports zero.
		screenSize = Mathf.Sqrt(width * width + height * height)/dpi;

		//---FIND RATIO OF GAME DIMENSIONS TO DEVICE DIMENSIONS
		scale = Mathf.Min(stageWidth/coreWidth, stageHeight/coreHeight);

		//---IF SCREEN IS BIG, LIMIT SCALE BY THE NATIVE SIZE
		if(screenSize > 5){
			// On screens over five inches, the scale is also capped by the larger native ratio.
			var s = Mathf.Max(stageWidth/nativeWidth, stageHeight/nativeHeight);
			scale = (s<scale)?s:scale;
		}
		
		//---USE DEVICE WIDTH/HEIGHT IF GAME SIZE IS GREATER THAN DEVICE SIZE
		displayWidth = (stageWidth <= nativeWidth * scale)? stageWidth : nativeWidth * scale;
		displayHeight = (stageHeight <= nativeHeight * scale) ? stageHeight : nativeHeight * scale;
	}
}
