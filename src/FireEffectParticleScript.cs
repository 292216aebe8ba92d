using UnityEngine;
using System.Collections;

/// <summary>
/// The pooled hit effect of the player's gun: faces the camera's direction, shows the look of its
/// material id and plays, then returns to its pool after lifeTime seconds.
/// </summary>
public class FireEffectParticleScript : MonoBehaviour {

	public ParticleSystem effect;
	// One look per material id (the id picks the entry, the last one for a larger id).
	public GameObject[] variants;
	public float lifeTime = 0.3f;

	public void fire(Vector3 eulerAngles, int materialId) {
		transform.eulerAngles = eulerAngles;
		int shown = Mathf.Clamp(materialId, 0, variants.Length - 1);
		for (int i = 0; i < variants.Length; i++) {
			variants[i].SetActive(i == shown);
		}
		Methods.playParticles(effect, true);
		StopCoroutine("recycleRoutine");
		StartCoroutine("recycleRoutine");
	}

	IEnumerator recycleRoutine() {
		yield return new WaitForSeconds(lifeTime);
		Methods.playParticles(effect, false);
		this.Recycle();
	}
}
