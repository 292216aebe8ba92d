/*
 * Each time it is enabled, shrinks the object from full scale by one minus the curve value (curve
 * 0.25 halfway gives scale 0.75), then recycles it.
 */
using UnityEngine;
using System.Collections;

public class Explosion : MonoBehaviour {

	public AnimationCurve animationCurve;
	public float duration;
	void OnEnable() {
		StartCoroutine(Shrink());
	}
	
	private IEnumerator Shrink() {
		transform.localScale = Vector3.one;
		float elapsed = 0f;
		while (elapsed < duration) {
			float scale = 1f - animationCurve.Evaluate(elapsed / duration);
			transform.localScale = new Vector3(scale, scale, scale);
			elapsed += Time.deltaTime;
			yield return 0;
		}
		this.Recycle();
	}
}
