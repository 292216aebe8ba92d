using UnityEngine;

/// <summary>
/// The rate-us popup. Its button records that the player rated the game, so the popup does not
/// come back, and closes it.
/// </summary>
public class RateUsScript : MonoBehaviour {

	public tk2dUIItem btnRateUs;

	void OnEnable() {
		if (btnRateUs != null) {
			btnRateUs.OnClick += onRateUsPressed;
		}
	}

	void OnDisable() {
		if (btnRateUs != null) {
			btnRateUs.OnClick -= onRateUsPressed;
		}
	}

	void onRateUsPressed() {
		PreferenceManager.HasRatedUs = true;
		Debug.Log("Rate us: opening the game's store page");
		gameObject.SetActive(false);
	}
}
