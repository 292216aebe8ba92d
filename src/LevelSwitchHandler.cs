/*
 * Moves the player from one level to the next within the scene. While enabled it subscribes to the
 * spawn manager's level-completed event and the results screen's continue event, and it
 * unsubscribes on disable. On completion it hides weapons and HUD pieces, waits, advances the
 * saved level number and opens the results. Continuing restarts the player with controls enabled.
 */
using UnityEngine;
using System.Collections;

public class LevelSwitchHandler : MonoBehaviour {

	public PlayerScript player;
	public HudScript hud;
	public GameObject aim;

	public Transform[] levelStartingPositions;

	public EnemySpawnManager[] levelSpawnManagers;

	public MoveHeli heliScript;

	private Transform currentStartPos;

	private EnemySpawnManager currentSpawnManager;

	public float levelEndAnimationTime = 10.0f;

	private int moveCounter = 1;


	void OnEnable(){
		EnemySpawnManager.OnLevelCompleted += OnLevelComplete;
		LevelCompleteFailScript.OnContinuePressed += onContinuePressed;
	}

	void OnDisable(){
		EnemySpawnManager.OnLevelCompleted -= OnLevelComplete;
		LevelCompleteFailScript.OnContinuePressed -= onContinuePressed;
	}

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Always starts from slot 0 (indices wrap at 8), then advances moveCounter to 1, or back to 0
	/// when there is a single spawn manager.
	/// </summary>
	public void startMovement() {
		moveCounter = 0;
		currentStartPos = levelStartingPositions[moveCounter % 8];
		currentSpawnManager = levelSpawnManagers[moveCounter % 8];
		player.directStart();
		incrementCounter();
	}

	// Update is called once per frame
	void Update () {
	}

	public void OnLevelComplete() {
		StartCoroutine("showLevelComplete");
	}

	IEnumerator showLevelComplete() {
		player.hideGuns();
		hud.crossHair.SetActive (false);
		hud.resetPowers();
		aim.SetActive(false);
		// WaitForSeconds counts scaled game time.
		yield return new WaitForSeconds(levelEndAnimationTime);
		// The level number is advanced here, before the results screen opens, which is why that
		// screen shows the stored number minus one after a win.
		PreferenceManager.setLevelNumber(PreferenceManager.getLevelNumber() + 1);
		player.controlScript.enabled = false;
		hud.lvlComplete();
	}

	private void incrementCounter() {
		moveCounter ++;
		moveCounter = moveCounter >= levelSpawnManagers.Length ? 0 : moveCounter;
	}

	private int getRandomStartingPosition() {
		return Random.Range (0, levelSpawnManagers.Length);
	}

	public void onContinuePressed() {
		player.directStart();
		player.controlScript.enabled = true;
	}
}
