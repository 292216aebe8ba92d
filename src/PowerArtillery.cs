using UnityEngine;

/// <summary>
/// The HUD's air strike: fires a salvo of pooled ArtilleryFire shells that home in on the enemies
/// (each shell picks its own target) and blow up with their A_Explosion collider, which deals
/// Constants.AIRSTRIKE_DAMAGE.
/// </summary>
public class PowerArtillery : MonoBehaviour {

	public ArtilleryFire shellPrefab;
	// Where the shells leave from.
	public Transform firePoint;
	public int shellsPerStrike = 3;
	// Sideways distance between the shells of a salvo.
	public float shellSpacing = 2f;

	void Awake() {
		ObjectPool.CreatePool<ArtilleryFire>(shellPrefab, shellsPerStrike * 2);
	}

	/// <summary>
	/// The damage grows 5 per air strike level from 20.
	/// </summary>
	public void fireartillary() {
		Constants.AIRSTRIKE_DAMAGE = 20 + PreferenceManager.getAirStrikeLevel() * 5;
		for (int i = 0; i < shellsPerStrike; i++) {
			float offset = (i - (shellsPerStrike - 1) / 2f) * shellSpacing;
			ArtilleryFire shell = ObjectPool.Spawn<ArtilleryFire>(shellPrefab, firePoint.position + firePoint.right * offset, firePoint.rotation);
			shell.onSpawn();
			shell.FireAttillery();
		}
	}
}
