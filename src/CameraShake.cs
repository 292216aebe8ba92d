using UnityEngine;
using System.Collections;

/// <summary>
/// Shakes this object (the camera) for a moment and puts it back where it was.
/// </summary>
public class CameraShake : MonoBehaviour {

	public float duration = 0.3f;
	public float magnitude = 0.2f;

	bool isShaking;
	Vector3 restPosition;

	public void shakeCamera() {
		if (!gameObject.activeInHierarchy) {
			return;
		}
		if (!isShaking) {
			restPosition = transform.localPosition;
		}
		StopCoroutine("shakeRoutine");
		StartCoroutine("shakeRoutine");
	}

	IEnumerator shakeRoutine() {
		isShaking = true;
		float elapsed = 0f;
		while (elapsed < duration) {
			transform.localPosition = restPosition + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * magnitude;
			yield return null;
			elapsed += Time.deltaTime;
		}
		transform.localPosition = restPosition;
		isShaking = false;
	}
}
