using UnityEngine;

/// <summary>
/// The player's helicopter. Its speed (units a second) is raised while the tutorial zooms in.
/// </summary>
public class MoveHeli : MonoBehaviour {

	public float movementSpeed = 2f;
}
