using UnityEngine;

/// <summary>
/// The torpedo button's cool-down: after a launch the button cannot be tapped (its collider is
/// off) and Available is false until the cool-down (game time) has passed.
/// </summary>
public class TorpedoLauncher : MonoBehaviour {

	float coolDownTime;
	float readyTime;
	bool isCoolingDown;
	GameObject button;

	public bool Available {
		get { return Time.time >= readyTime; }
	}

	public void initTorpedo(float cooldownSeconds, GameObject torpedoButton) {
		coolDownTime = cooldownSeconds;
		button = torpedoButton;
		readyTime = 0f;
	}

	public void launchTorpedo() {
		readyTime = Time.time + coolDownTime;
		isCoolingDown = true;
		setButtonEnabled(false);
	}

	void Update() {
		if (isCoolingDown && Available) {
			isCoolingDown = false;
			setButtonEnabled(true);
		}
	}

	void setButtonEnabled(bool on) {
		button.collider.enabled = on;
	}
}
