using UnityEngine;

/// <summary>
/// Flies the player's helicopter to its target point at movementSpeed units a second; it holds its
/// place while it has no target.
/// </summary>
public class MoveHeli : MonoBehaviour {

	public float movementSpeed = 2f;
	public Transform target;

	void Update() {
		if (target != null) {
			transform.position = Vector3.MoveTowards(transform.position, target.position, movementSpeed * Time.deltaTime);
		}
	}
}
