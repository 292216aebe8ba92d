/*
 * Moves the fpc transform with on-screen tk2d buttons and shows its world position. Each button's
 * OnDown stores a keyId code. While that code stays set, Update translates fpc along the matching
 * axis at speed units per second, and any OnUp clears it to -1. The time button instead advances
 * the DayNightCycle and shows the index it returns.
 */
using UnityEngine;

public class DebugControls : MonoBehaviour {
	
	public Transform fpc;
	public tk2dUIItem btnForward;
	public tk2dUIItem btnBackward;
	public tk2dUIItem btnLeft;
	public tk2dUIItem btnRight;
	public tk2dUIItem btnUp;
	public tk2dUIItem btnDown;
	public tk2dUIItem btnTimeChange;
	public TextMesh txtTime;

	public DayNightCycle dnc;

	public TextMesh txtHeight;
	public TextMesh txtHorizontal;
	public TextMesh txtDepth;

	/// <summary>
	/// 0 or -1 means no movement, and 1 to 6 select forward, back, left, right, up and down. Only
	/// one direction is held at a time, so the latest press wins.
	/// </summary>
	int keyId = 0;

	float speed = 4f;

	void OnEnable() {
		btnForward.OnDown += btnForwardDown;
		btnBackward.OnDown += btnBackwardDown;
		btnLeft.OnDown += btnLeftDown;
		btnRight.OnDown += btnRightDown;
		btnUp.OnDown += btnUpDown;
		btnDown.OnDown += btnDownDown;
		btnTimeChange.OnDown += btnTimeChangeDown;
		btnForward.OnUp += OnUp;
		btnBackward.OnUp += OnUp;
		btnLeft.OnUp += OnUp;
		btnRight.OnUp += OnUp;
		btnUp.OnUp += OnUp;
		btnDown.OnUp += OnUp;
		btnTimeChange.OnUp += OnUp;
	}

	void OnDisable() {
		btnForward.OnDown -= btnForwardDown;
		btnBackward.OnDown -= btnBackwardDown;
		btnLeft.OnDown -= btnLeftDown;
		btnRight.OnDown -= btnRightDown;
		btnUp.OnDown -= btnUpDown;
		btnDown.OnDown -= btnDownDown;
		btnTimeChange.OnDown -= btnTimeChangeDown;
		btnForward.OnUp -= OnUp;
		btnBackward.OnUp -= OnUp;
		btnLeft.OnUp -= OnUp;
		btnRight.OnUp -= OnUp;
		btnUp.OnUp -= OnUp;
		btnDown.OnUp -= OnUp;
		btnTimeChange.OnUp -= OnUp;
	}

	#region EventHandler
	void btnForwardDown () {
		keyId = 1;
	}

	void btnBackwardDown () {
		keyId = 2;
	}

	void btnLeftDown () {
		keyId = 3;
	}

	void btnRightDown () {
		keyId = 4;
	}

	void btnUpDown () {
		keyId = 5;
	}
	
	void btnDownDown () {
		keyId = 6;
	}

	void OnUp() {
		keyId = -1;
	}
	#endregion

	// Update is called once per frame
	void Update () {
		if (keyId == 1) {
			// Translate uses fpc's own axes, so forward follows its rotation. The readouts below
			// show world position.
			fpc.Translate(0f, 0f, speed * Time.deltaTime);
		} else if (keyId == 2) {
			fpc.Translate(0f, 0f, -speed * Time.deltaTime);
		} else if (keyId == 3) {
			fpc.Translate(-speed * Time.deltaTime, 0, 0);
		} else if (keyId == 4) {
			fpc.Translate(speed * Time.deltaTime, 0, 0);
		} else if (keyId == 5) {
			fpc.Translate(0, speed * Time.deltaTime, 0);
		} else if (keyId == 6) {
			fpc.Translate(0, -speed * Time.deltaTime, 0);
		}

		txtHeight.text = "Height : " + fpc.position.y;
		txtHorizontal.text = "Horizontal : " + fpc.position.x;
		txtDepth.text = "Depth : " + fpc.position.z;
	}

	void btnTimeChangeDown () {
		txtTime.text = "Time : " + dnc.changeTime();
	}
}
