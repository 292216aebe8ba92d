using UnityEngine;

/// <summary>
/// The ship under the player's gun (PlayerScript.wobble).
/// </summary>
public class ShipWobble : MonoBehaviour {
}
