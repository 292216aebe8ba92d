using UnityEngine;

/// <summary>
/// Rolls the ship gently from side to side on the water.
/// </summary>
public class ShipWobble : MonoBehaviour {

	// Degrees to each side, and full rolls per second.
	public float angle = 1f;
	public float speed = 0.5f;

	Quaternion restRotation;

	void Awake() {
		restRotation = transform.localRotation;
	}

	void Update() {
		float roll = Mathf.Sin(Time.time * speed * 2f * Mathf.PI) * angle;
		transform.localRotation = restRotation * Quaternion.Euler(0f, 0f, roll);
	}
}
