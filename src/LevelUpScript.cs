/*
 * Shows the reached XP level on enable, tweens the panel to position 0 and plays the level-up
 * sound; onContinuePressed tweens it to position 1.
 */
using UnityEngine;

public class LevelUpScript : MonoBehaviour {

	public TextMesh LevelText;
	public AnimateTweenUsingPositionArray tweenObject;
	public AudioSource LevelUpSound;
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable() {
		LevelText.text = PreferenceManager.getXpLevel().ToString();
		tweenObject.MoveToPostion(0, false, 0.1f);
		Methods.playSound(LevelUpSound);
	}
	
	void onContinuePressed() {
		tweenObject.MoveToPostion(1, false, 0.1f);
	}
}
