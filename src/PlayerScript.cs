/*
 * Holds the player's health, shield, hit effects and game-over sequence, and moves the player
 * between checkpoints. Health is loaded from preferences, and setDamage lowers it. At zero the
 * player is marked dead, controls are disabled, and the HUD is hidden before OnGameOver is raised
 * after gameOverdelay. Coroutines are started by name so that later StopCoroutine calls by name
 * can end them.
 */
using UnityEngine;
using System.Collections;
using SWS;
using MarchingBytes;
using System;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour {
	
	public Timer timer;
	public EnemySpawnManager spawnManager;
	public HudScript hudScript;
	public GameObject blast;
	public bool immortal;
	public GameObject guns;
	/// <summary>
	/// Raised when the timed shield ends.
	/// </summary>
	public static event System.Action OnShieldDisaled;
	/// <summary>
	/// Raised by showGameOver once the game-over delay has passed.
	/// </summary>
	public static event System.Action OnGameOver;
	public MouseLook controlScript;
	public GameObject shield;
	public GameObject HUDItems;
	public GameObject GameItems;

	public float dirNum;
	public bool isHit;
	public AudioSource completeSound;
	
	EnemyRocketScript hitRocket;
	Bullet hitMg;
	RWSP_Rocket samRocket;

	/// <summary>
	/// The shield lasts the stored invisibility level plus this many seconds.
	/// </summary>
	const float SHIELD_OFFSET_TIME = 5f;
	const float SHIELD_TWEEN_TIME = 2f;
	
	float shieldTime = SHIELD_OFFSET_TIME;
	const float MAX_HEALTH = 100f;
	float health ;
	/// <summary>
	/// Its sign flips every frame, so Update moves the player back and forth by one tiny step.
	/// </summary>
	float offsetForShake = -1f;
	bool isDead;

	public Transform movTransform;
	Vector3 startLocalPos;


	float hitTweenTime = 0.2f;
	NavMeshAgent self ;

	bool isShieldEnabled ;
	public tk2dSpriteAnimator BloodSplat;
	public GameObject ShieldCyclone,GreenShield;

	public CheckPointGuns[] GunsCheckPoint;
	public tk2dSprite hitSprite ; 

	bool isHitSpriteAnimating ;

	public CameraShake shake;
	public GameObject sharkMark;

	public float gameOverdelay;

	public ShipWobble wobble;
	public tk2dSprite bloodEffect;

	public AudioSource[] hitSounds;
	public AudioSource deathSound;
	public AudioSource heartBeatSound;
	void Start () {

		updateStartingHealth();
		self = GetComponent<NavMeshAgent>();
	}

	void OnEnable(){

	}

	void OnDisable(){

	
	}

	/// <summary>
	/// Called at Start and from updatePlayerDetails, so health resets to the stored value each
	/// time.
	/// </summary>
	void updateStartingHealth(){
		
		
		health = PreferenceManager.getPlayeHealth();
		hudScript.updateHealthBar(health);

	}

	public void onMovementComplete(){
		
	}

	void Update(){
		
		offsetForShake = offsetForShake * -1f;
		transform.Translate(0.000001f * offsetForShake, 0, 0);
	}
	public void CalculateEnemyDirection(Transform target ){
		BloodSplat.Play();
	}
	/// <summary>
	/// Returns the side of targetDir relative to fwd as 1, -1 or 0. For example, fwd (0,0,1),
	/// target (1,0,0) and up (0,1,0) give the cross product (0,1,0), the dot product 1 and the
	/// result 1.
	/// </summary>
	float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
	{
		Vector3 perp = Vector3.Cross(fwd, targetDir);
		float dir = Vector3.Dot(perp, up);
		
		if (dir > 0f)
		{
			return 1f;
		}
		else if (dir < 0f)
		{
			return -1f;
		}
		else
		{
			return 0f;
		}
	}

	/// <summary>
	/// Hides the enemy bars and HUD at once, then schedules the game-over event.
	/// </summary>
	void gameoverFunctionality(){
		hudScript.enemyhealthBarsVisible(false);
		hudScript.hudItems.SetActive(false);
		hudScript.gameItems.SetActive(false);
		Invoke("showGameOver", gameOverdelay);	
	}
	void ShowBlast(){

		blast.SetActive(true);
		Invoke("showGameOver", gameOverdelay);

	}

	void showGameOver(){
		sharkMark.SetActive(false);
		hitSprite.gameObject.SetActive(false);
		if(OnGameOver != null){
			OnGameOver.Invoke();
		}
	}

	void loadLoadingScene(){
		
		Application.LoadLevel("LoadingScene");
	}


	/// <summary>
	/// Only logs the damage of rockets, bullets and other rockets; health is not changed here. Each
	/// hit field is overwritten on every trigger.
	/// </summary>
	void OnTriggerEnter(Collider collider) {
		
		Debug.Log ("Trigger enter" + collider.name);

		hitRocket = collider.GetComponent<EnemyRocketScript>();
		if(hitRocket != null){
			Debug.Log("Rocket damage : " + hitRocket.getDamage());
			hitRocket.explode();
		}
		hitMg = collider.GetComponent<Bullet>();
		if(hitMg != null){
			Debug.Log("Mg damage : " + hitMg.getBulletDamage());
		}

		samRocket = collider.GetComponent<RWSP_Rocket>();
		if(samRocket != null){
			Debug.Log("Mg damage : " + samRocket.damage);
		}
	}
	/// <summary>
	/// Ignored once dead or while the shield is on.
	/// </summary>
	public void setDamage(float pDamage , bool isKilShot){

		if(isDead)
		return;
	
		if(!isShieldEnabled){
			// Damage is subtracted only after the tutorial has been shown, but the health bar is
			// updated either way.
			if(PreferenceManager.getGameTutorialShowin())
				health -= pDamage;
			
			hudScript.updateHealthBar(health);
			

			Constants.isGotHit = true;
			if(health <= 0){
				// An immortal player stays alive at zero or less health, and no hit effects are
				// played.
				if(!immortal){
					hitSprite.gameObject.SetActive(true);
					isDead = true;
					controlScript.disableFireControl();
					controlScript.isMovementDisabled = true;
					controlScript.disableAimIcon();
					bloodEffect.gameObject.SetActive(false);
					Methods.stopSound(heartBeatSound);
					Methods.playSound(deathSound);
					// A kill shot waits 2 seconds before the HUD is hidden.
					if(!isKilShot){
						gameoverFunctionality();
					}else{
						Invoke("gameoverFunctionality",2f);
					}
				}
			}else{
				
				// Below 30 health the heartbeat and blood overlay start.
				if(health < 30){
					Methods.playSound(heartBeatSound);
					bloodEffect.gameObject.SetActive(true);
				}
				// The int overload of Random.Range excludes the upper bound, so any index from 0
				// to Length-1 can be picked.
				Methods.playSound(hitSounds[UnityEngine.Random.Range(0,hitSounds.Length)]);
				animateHitEffect();
			}
		}
	}

	void wobbleShop(){
		shake.shakeCamera();
	}
	
	
	
	public bool isPlayerDead(){
		
		return isDead;
	}
	
	public void moveplayer(Transform moveTransForm ,EnemySpawnManager spawn ){
		
		Constants.isPlayerMoving = true;
		
		
		moveTransForm.gameObject.SetActive(true);
		moveToNewPosition(moveTransForm, spawn);
	}

	/// <summary>
	/// Starts play directly: logs the funnel events, shows the HUD, starts spawning, and shows the
	/// tutorial after 3 seconds if it has not been shown.
	/// </summary>
	public void directStart(){
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:LoadingStart:LoadingEnd:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Level" + PreferenceManager.getLevelNumber().ToString() + ":PlayButton:LoadingStart:LoadingEnd");
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:LoadingStart:LoadingEnd:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Level" + PreferenceManager.getLevelNumber().ToString() + ":PlayButton:LoadingStart:LoadingEnd:GamePlayScreen");
		
		
		Methods.stopSound(completeSound);
		
		Constants.isPlayerMoving = false;
		hudScript.onStoreClosed();
		hudScript.showHud();
		hudScript.startSpawning();
		StartCoroutine("totalUnitsShow");
		
		if(!PreferenceManager.getGameTutorialShowin()){
			Debug.Log("Show tutorial 1");
			StartCoroutine("startTutorial");
		}else{
			
		}

		
	}
	
	/// <summary>
	/// After 3 seconds, shows the unit count dialogue for levels below 6, but only when the
	/// tutorial has been shown.
	/// </summary>
	IEnumerator totalUnitsShow(){
		yield return new WaitForSeconds(3f);
		if(PreferenceManager.getLevelNumber() < 6  && PreferenceManager.getGameTutorialShowin()){
			hudScript.showTotalUnitsDialogue();
		}
	}
	IEnumerator startTutorial(){
		yield return new WaitForSeconds(3f);
		hudScript.TutorialPanel.SetActive(true);
		
	}
	/// <summary>
	/// Hides the checkpoint gun chosen from the target name, shows the tutorial or the store, and
	/// keeps the spawner.
	/// </summary>
	void moveToNewPosition(Transform targetTransform , EnemySpawnManager spawner){
		
		
		string nameOfTarget = targetTransform.name;
		// The last character of the target name must be a digit, for example "Point3" gives 3 and
		// index 2. A final 0 or 8 gives index 7, 9 gives 0, and a non-digit fails to parse.
		nameOfTarget = GetLast(nameOfTarget, 1);
		int lastDigit = System.Int32.Parse(nameOfTarget);
		GunsCheckPoint[(lastDigit + 7) % 8].HideCheckPointGun();
		
		
		
		
		controlScript.showGuns();
		
		
		Methods.stopSound(completeSound);
		
		Constants.isPlayerMoving = false;
		if(!PreferenceManager.getGameTutorialShowin()){
			Debug.Log("Show tutorial 1");
			hudScript.TutorialPanel.SetActive(true);
		}else{
			hudScript.showStore();
		}
		
		
		tempSpawner = spawner;
	}
	
	/// <summary>
	/// Returns the last tail_length characters, or the whole string if it is not longer:
	/// GetLast("Point3", 1) gives "3".
	/// </summary>
	public string GetLast(string source, int tail_length)
	{
		if(tail_length >= source.Length)
			return source;
		return source.Substring(source.Length - tail_length);
	}
	/// <summary>
	/// Drops the first head_length characters: GetIst("abcdef", 2) gives "cdef". A string no longer
	/// than head_length is returned whole.
	/// </summary>
	public string GetIst(string source, int head_length)
	{
		if(head_length >= source.Length)
			return source;
		return source.Substring(head_length);
	}
	
	EnemySpawnManager tempSpawner;
	
	public void updatePlayerDetails(){
		updateStartingHealth();
		controlScript.updateGunAndRate();
		showGuns();
	}
	
	
	
	/// <summary>
	/// Firing is disabled after 1 second, while the guns slide back to local z -2.13 over 3
	/// seconds.
	/// </summary>
	public void hideGuns(){
		
		Methods.stopSound(heartBeatSound);
		bloodEffect.gameObject.SetActive(false);
		
		HUDItems.SetActive(false);
		hudScript.gameItems.SetActive(false);
		Invoke("dFire",1f);
		LeanTween.moveLocalZ(guns, -2.13f, 3f);
	}
	
	void dFire(){
		controlScript.disableFireControl();
	}
	
	/// <summary>
	/// Fire control and the timer start only after the 2 second slide to z -0.028 completes.
	/// </summary>
	public void showGuns(){
		
		LeanTween.moveLocalZ(guns, -0.028f, 2f).setOnComplete(onShowGunComplete);
		
		transform.localEulerAngles = new Vector3(1f, 0.0f, 0.0f);
		guns.SetActive(true);
		
		
	}
	
	public void onShowGunComplete(){
		controlScript.enableFireControl();
		
		timer.startTime();
		
		
	}
	public void onShowHud(){
		hudScript.updateHUD();
		hudScript.disableEnableHudCamera();
		HUDItems.SetActive(true);
		
		GameItems.SetActive(true);
		if(PreferenceManager.getGameTutorialShowin())
			GameItems.SetActive(true);
		
		
		
	}
	
	/// <summary>
	/// The guard stops the shield from restarting or stacking its coroutines while it is active.
	/// </summary>
	public void  enableShield(){
		if(!isShieldEnabled){
			ShieldCyclone.SetActive(true);
			GreenShield.SetActive(true);
			isShieldEnabled = true;
			LeanTween.scale(shield, Vector3.one, SHIELD_TWEEN_TIME);
			StartCoroutine("disableShield");
			StartCoroutine("spinShield");
		}
	}
	
	/// <summary>
	/// Turns the shield 10 degrees per second around y until disableShield stops it by name.
	/// </summary>
	IEnumerator spinShield(){
		while(true){
			yield return new WaitForEndOfFrame();
			shield.transform.Rotate(0f, 10f *Time.deltaTime, 0f);
			yield return Methods._sync(this);
			
		}
		
	}
	
	/// <summary>
	/// With invisibility level 3 the shield lasts 8 seconds. It then shrinks over 2 seconds before
	/// its effects are turned off.
	/// </summary>
	IEnumerator disableShield(){
		
		yield return new WaitForSeconds(PreferenceManager.getInvisiabilityLevel()+SHIELD_OFFSET_TIME);
		isShieldEnabled = false;
		LeanTween.scale(shield, Vector3.zero, SHIELD_TWEEN_TIME);
		StopCoroutine("spinShield");
		StartCoroutine(disableShieldCyclone());
		
		if(OnShieldDisaled != null){
			OnShieldDisaled.Invoke();
		}
		
	}
	IEnumerator disableShieldCyclone(){
		
		yield return new WaitForSeconds(SHIELD_TWEEN_TIME);
		ShieldCyclone.SetActive(false);
		GreenShield.SetActive(false);
		
	}
	
	
	
	public void setHealth(float pValue){
		health = pValue;
	}
	
	public float getHealth(){
		return health;
	}
	/// <summary>
	/// A new hit during the effect restarts it, so the sprite stays on for 0.2 seconds after the
	/// latest hit.
	/// </summary>
	private void animateHitEffect() {
		
		if(!isHitSpriteAnimating){
			onHitStart();
		}else{
			StopCoroutine("hitEffectRoutine");
			hitSprite.gameObject.SetActive(false);
			onHitStart();
		}
	}
	void onHitStart(){
		isHitSpriteAnimating = true;
		hitSprite.gameObject.SetActive(true);
		StartCoroutine("hitEffectRoutine");	
	}
	IEnumerator hitEffectRoutine(){
		yield return new WaitForSeconds(hitTweenTime);
		hitSprite.gameObject.SetActive(false);
	
		isHitSpriteAnimating = false;
	}

	public void seeAtEnemy(){

	}

	/// <summary>
	/// Gives movement back to the player after the look rotations are reset.
	/// </summary>
	private void onSeeAtEnemyEnd(){
		controlScript.resetRotations();
		controlScript.isMovementDisabled = false;
	}
}
