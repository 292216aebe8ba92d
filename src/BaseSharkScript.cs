/*
 * Drives a shark enemy from spawn to death. onSpawn resets health, the "enemy" tag and colliders,
 * finds the player, HUD and camera look script, and starts movement. setDamage lowers health and
 * updates the bar. On the hit that first takes health to zero or below, it raises OnEnemyKilled,
 * runs the death sequence and starts recycleSelf. Subclasses add kill bonuses and effects by
 * overriding playDeathAnimation.
 */
using UnityEngine;
using System.Collections;
using System;

public class BaseSharkScript : MonoBehaviour 
{
	private const float speed = 5;
	
	public SharkAnimScript	anim;	
	
	private float offsetForShake = -1;
	public ParticleSystem particles;
	
	/// <summary>
	/// Raised from setDamage only once per life, by the hit that first brings health to zero while
	/// the shark is alive.
	/// </summary>
	public static event Action OnEnemyKilled;
	
	/// <summary>
	/// Health at spawn. setHealthBar divides by it, so onSpawn needs a positive pHealth.
	/// </summary>
	private float MAX_HEALTH;

	private GameObject target;
	private float health			= 0;
	private Bullet	hitBullet		= null;
	private PlayerScript playerScript;
	private Transform targetTransform;
	public float recycleDelay 	= 0;
	public AudioSource deathSound;
	private HudScript hud;
	private MouseLook MouseScript;
	private Vector3 spawnPosition;
	public HealthScript healthScript;
	
	public AudioSource flyBySound;
	
	bool isAlive;
	
	public SharkMovementScript movement;
	
	public BoxCollider bodyCollider;
	public BoxCollider headCollider;
	public GameObject targetSprite;
	public AudioSource biteSound;
	public AudioSource swimSound;
	private bool firstTime = true;

	// Use this for initialization
	void Start () {
		
	}
	
	public void playBiteSound()
	{
		Methods.playSound(biteSound);
	}
	
	public void  onSpawn( float pHealth, bool isKillShot ) {
		this.gameObject.tag		= "enemy";
		Constants.totalSpawn++;
		
		Methods.playSound(swimSound)	;
		
		if(particles != null)
		{
			particles.gameObject.SetActive(false);
		}
		
		// The player lookup runs only while target is unset, so a reused shark keeps its
		// reference.
		if(target == null)
		{
			target = GameObject.FindGameObjectWithTag("Player");
			playerScript = target.GetComponent<PlayerScript>();
			
		}
		
		// Current and maximum health both start at pHealth, so the bar begins at a fraction of 1.
		MAX_HEALTH 				= health = pHealth;
		isAlive					= true;
		
		bodyCollider.enabled	= true;
		// Only the body takes hits until enableHeadcollider swaps the two.
		headCollider.enabled	= false;
		
		hud						= GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
		MouseScript				= GameObject.FindWithTag("MainCamera").GetComponent<MouseLook>();
		
		// Kept so resetEnemySettings can move the shark back to where it spawned.
		spawnPosition			= transform.position;
		movement.startMovement(isKillShot);
		
	}
	
	private void playFlyBySound()
	{
		Methods.playSound(flyBySound);
	}
	
	void OnTriggerEnter( Collider collider )
	{
	}
	
	public void  resetEnemySettings() {
		
		transform.position	= spawnPosition;
		
	}

	public void  setDamage( float damage ) {
		// During the tutorial kill shot, no damage is applied and the health bar is left
		// untouched.
		if(Constants.isTutorialKillShot)
		{
			return;
		}
		health			-= damage;
		
		setHealthBar();
		
		
		// The isAlive check counts a kill only once. With health 10 and hits of 8 and 5, the
		// second hit leaves -3, runs this block and clears isAlive, so any further hit skips it.
		if ( health <= 0 && isAlive ) {
			
			// Hides the bar. setHealthBar would show it again, but it returns early once isAlive
			// is false.
			healthScript.enabled	= false;
			
			LMC.g_enemyUnitsRemaining--;
			if(OnEnemyKilled != null)
			{
				OnEnemyKilled();
			}
			
			isAlive					= false;
			
			collider.enabled		= false;
			float distance = Vector3.Distance(playerScript.gameObject.transform.position, gameObject.transform.position);
			
			playDeathAnimation();
			

			
			StartCoroutine("recycleSelf");
		}
	}

	public bool sharkAlive(){
		return isAlive;
	}
	
	void setHealthBar()
	{
		// After death the bar stays hidden, even if more damage arrives.
		if(!isAlive)
		return;
		healthScript.enabled	= true;
		// For example, 30 health left of 120 shows 0.25.
		healthScript.setHealth( health / MAX_HEALTH );
	}
	IEnumerator  recycleSelf() {
		// recycle shark
		yield return new WaitForSeconds(recycleDelay);
		// After a boss death the flag is cleared before the spawn manager reports the level
		// complete. Both branches recycle the shark.
		if(Constants.isBoss)
		{	
			EnemySpawnManager spawnManager			= GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
			Constants.isBoss 		= false;
			spawnManager.tutorialLevelComplete();
			this.Recycle();
		}else{
		
		this.Recycle();
		}
		
	}
	
	public void instantRecycle(){
		// Puts time back to normal before recycling right away, skipping recycleDelay.
		Time.timeScale		= 1;
		this.Recycle();
		
	}
	
	public virtual void playDeathAnimation()
	{
		// Only an exact 0.1 time scale is restored to 1; any other value is left as it is.
		if(Time.timeScale == 0.1F)
		{
			Time.timeScale		= 1;
		}
		Methods.stopSound(swimSound);
		
		Vector3 pos		= transform.position;
		// Sink target is 10 units down and 3 forward in world z. It is used only when the shark
		// dies during an attack.
		Vector3 newPos	= new Vector3(pos.x, pos.y - 10, pos.z + 3);
		movement.stopMovement();
		
		if(anim.getCurrentAnim() == SharkAnimScript.AnimState.ATTACK)
		{
			LeanTween.move( gameObject, newPos, 1.0f);	
		}
		
		anim.playAnimation( SharkAnimScript.AnimState.DEATH, false);
		
		// Stops the marker's ping-pong pulse and resets its scale, so the next spawn starts at
		// normal size.
		LeanTween.cancel(targetSprite);
		targetSprite.SetActive(false);
		targetSprite.transform.localScale = Vector3.one;
				
		MouseScript.SlowThenStopGuns();
		
		// Replaces the "enemy" tag set in onSpawn.
		this.gameObject.tag = "dead";
		Methods.playSound(deathSound);
	}
	
	public virtual void OnStartingFire(){}
	
	public virtual void OnGunFired(){}

	public void enableHeadcollider() {
		headCollider.enabled	= true;
		bodyCollider.enabled	= false;
		
		targetSprite.SetActive(true);
		
		// The marker pulses between its scale and 1.2, using estimated time rather than scaled
		// frame time.
		LeanTween.scale(targetSprite, new Vector3(1.2f, 1.2f, 1.2f), 0.25f).setLoopPingPong().setUseEstimatedTime(true);
	}
	
	public void lookAtPlayer(){
		GameObject target				= GameObject.FindGameObjectWithTag("Player");
		
		transform.LookAt(target.gameObject.transform.position);
		// Keeps only the yaw, so the shark turns toward the player without pitching or rolling.
		transform.eulerAngles			= new Vector3(0, transform.eulerAngles.y, 0);
	}

	public GameObject getTarget()
	{
		return target;
	}
}
