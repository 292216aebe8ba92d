/*
 * Draws a health bar with OnGUI at the object's screen position while renderObject is visible, and
 * draws nothing once the game is over. setHealth stores the fill fraction and turns negative
 * values into 0.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour { 
	
	public Vector2 positionOffset;
	public float width = 28f; 		public float height = 4f;

	public Texture2D bgTexture;
	public Texture2D barTexture;
	private float health;
	
	public GameObject renderObject;
	
	void Start() {

	}
	
	void OnGUI() {
		if (Constants.isGameOver) {
			return;
		}

		// The bar is drawn 0.01 above the set offset.
		Vector2 offset = new Vector2(positionOffset.x, positionOffset.y - 0.01f);

		var healthOrigin = Camera.main.WorldToScreenPoint(transform.position);
		// WorldToScreenPoint measures y from the bottom and GUI measures from the top, so y is
		// flipped.
		healthOrigin.y = Screen.height - healthOrigin.y;
		
		if (renderObject.renderer != null && renderObject.renderer.isVisible) {
			GUI.DrawTexture(new Rect(healthOrigin.x + offset.x, healthOrigin.y + offset.y, width, height + 4f), bgTexture, ScaleMode.StretchToFill, true, 0);
			// The bar sits 2 pixels inside a background that is 4 pixels taller. For example,
			// health 0.5 with width 28 fills 14 pixels.
			GUI.DrawTexture(new Rect(healthOrigin.x + offset.x, healthOrigin.y + offset.y + 2f, width*health, height), barTexture, ScaleMode.StretchToFill, true, 0);
		}

	}
	
	public void setHealth(float pHealth) {
		health = (pHealth <= 0f) ? 0f : pHealth;
	}

}
