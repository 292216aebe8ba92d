/*
 * Base enemy lifecycle: onSpawn resets health and state and starts movement, explosion triggers
 * and other callers reduce health through setDamage, and the first hit that drops health to zero
 * or below runs the death sequence once and recycles the object after recycleDelay. Subclasses
 * hook into firing through OnStartingFire and OnGunFired, and they replace the death visuals by
 * overriding playDeathAnimation. Kills are reported through two static events and the shared LMC
 * unit counter.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : MonoBehaviour
{
	
	private const float speed = 5f;
	private const float HEALTHBAR_SHOW_DELAY = 2f;
	private const float SCALE_TWEEN_TIME = 1f;
	
	public Constants.EnemyType enemyType;
	//used to instantiate blood particle when dead
	public ParticleSystem particlesE;
	
	private float MAX_HEALTH;
	private GameObject target;
	[HideInInspector]
	public float health;
	//used to receive hit and lose health
	private Bullet hitBullet;
	protected PlayerScript playerScript;
	private bool isFiring;
	private bool isAlive;
	public float recycleDelay;
	public AudioSource deathSound;
	[HideInInspector]
	public HudScript hud;
	private MouseLook MouseScript;
	private Vector3 spawnPosition;
	public HealthScript healthScript;
	private SPData posData;

	public  bool isBoss;

	public static event System.Action OnEnemyKilled;
	public static event System.Action<Constants.EnemyType> OnEnemyKilledSpawnManager;

	public float damage;
	private float offsetForShake = -1;

    public GenericMovement movementScript;

    private bool isFirstTime = true;

	// Use this for initialization
	void Start ()
	{

    }

	public void onSpawn(float pHealth)
	{
		// Both values start equal, so the health bar ratio begins at 1. For example, with pHealth
		// 50 a 20-damage hit leaves 30 and the bar shows 0.6.
		MAX_HEALTH = health = pHealth;
	    isAlive = true;
		isFiring = false;

		if (this.gameObject.collider != null) {
			this.gameObject.collider.enabled = true;
		}
		//set an access to the HudScript
		hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
        MouseScript = GameObject.FindWithTag("MainCamera").GetComponent<MouseLook>();

		//set enemy tag (must be enemy by default) 
		gameObject.tag = "enemy";

		Constants.totalSpawn++;
		
		// The player is looked up only on the first spawn of this instance and is kept for later
		// respawns.
		if (target == null)
		{
			target = GameObject.FindGameObjectWithTag("Player");
			playerScript = target.GetComponent<PlayerScript>();
		}
		
		if (enemyType != Constants.EnemyType.PARATROOPER)
		{
			// Non-paratroopers grow from zero to full size over SCALE_TWEEN_TIME; paratroopers
			// keep their current scale.
			transform.localScale = Vector3.zero;
			LeanTween.scale(gameObject, Vector3.one, SCALE_TWEEN_TIME).setUseEstimatedTime(true);
		}

        if (movementScript != null)
        {
            movementScript.startMovement();
        }
        else
        {
            Debug.Log("EmptyMovement");
        }
	}

	IEnumerator moveToTargetNavMesh()
	{
		float distance = 0;

		while (true)
		{
			yield return new WaitForEndOfFrame();
			// Flips the sign each frame, so the object moves a millionth of a unit back and forth
			// and nets zero over two frames.
			offsetForShake *= -1;
			transform.Translate(offsetForShake * 0.000001f, 0, 0);
			
			if (target != null)
			{
				if (!playerScript.isPlayerDead())
				{
                    Vector3 targetPos = playerScript.gameObject.transform.position;
					distance = Vector3.Distance(targetPos, transform.position);					
				}
				else if (isFiring)
				{
					stopFiring();
				}
			}

			yield return Methods._sync(this);
		}
	}

	void OnTriggerEnter(Collider collider)
	{
        if (collider.name.Equals("P_Explosion"))
        {
            Debug.Log("LaserDamage=======" + Constants.LASER_DAMAGE);
            setDamage(Constants.LASER_DAMAGE);
        }
        else if(collider.name.Equals("A_Explosion"))
        {
            Debug.Log("AirStrikeDamage=======" + Constants.AIRSTRIKE_DAMAGE);
            setDamage(Constants.AIRSTRIKE_DAMAGE);
        }
	}
 
    // Damages the incoming enemy
	public void setDamage(float damage)
	{
		health -= damage;
		
		// set health bar
		setHealthBar();
		
		// The isAlive check makes the death sequence run once. Further hits still lower health but
		// skip this block, and setHealthBar ignores them too.
		if (health <= 0 && isAlive)
		{
			if (posData != null)
			{
				posData.isFree = true;
			}
			
			//remove and clear health bar effect
			healthScript.enabled = false;
			
			// Decrementing only a nonzero count keeps the shared counter from going below zero.
			if (LMC.g_enemyUnitsRemaining != 0)
			{
				--LMC.g_enemyUnitsRemaining;
			}
			// if only 1 unit remaining
			if (LMC.g_enemyUnitsRemaining == 1)
			{
				// When one unit is left, setkillShot waits 0.3 seconds and rechecks before it
				// flags the kill shot, so a count that changes during the wait does not set the
				// flag.
				StartCoroutine("setkillShot");
			}
			
			if (OnEnemyKilled != null)
			{
				//kills enemy counter
				OnEnemyKilled();
			}
			
			if (OnEnemyKilledSpawnManager != null)
			{
				OnEnemyKilledSpawnManager(enemyType);
			}
			
			isAlive = false;
			
            // Here collider is the component's own collider, and disabling it stops this body from
            // receiving further trigger hits.
            if (collider != null)
            {
                collider.enabled = false;
            }
			stopMovement();
			playDeathAnimation();
			StartCoroutine("recycleSelf");
		}
	}

	IEnumerator setkillShot()
	{
		yield return new WaitForSeconds(0.3f);
		if (LMC.g_enemyUnitsRemaining == 1)
		{
			Constants.isKillShot = true;
		}
	}

    // Stops all states of movement of the enemy, usually called before killing the enemy
	public void stopMovement()
	{
		if (movementScript != null)
		{
			movementScript.StopAllCoroutines();
		}
	}

	//set health bar
	//call method in HealthScript.cs
	private void setHealthBar()
	{
		if (!isAlive)
		{
			return;
		}
		
		healthScript.enabled = true;
		
		healthScript.setHealth(health / MAX_HEALTH);
	}
	
	IEnumerator recycleSelf()
	{
		yield return new WaitForSeconds(recycleDelay);

		this.Recycle();
	}

    // Play the animation on kill - different for every enemy type
	public virtual void playDeathAnimation()
	{
        if (movementScript != null)
        {
            movementScript.stopMovementAndFire();
        }
        // A kinematic rigidbody stops physics from moving the body while the death animation
        // plays.
        rigidbody.isKinematic = true;
		MouseScript.SlowThenStopGuns();
		gameObject.tag = "dead";
		
		Methods.playSound(deathSound);
		
		if (enemyType == Constants.EnemyType.SOLDIER)
		{
			PreferenceManager.upgradeKillShots(1);

			int playerKillShots = PreferenceManager.getKillShots();

			// The exact-match cases unlock each achievement when the saved soldier kill count
			// reaches 1, 5, 10 or 50, and not on the kills in between.
			switch (playerKillShots)
			{
				case 1:
					PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_1");
					break;

				case 5:
					PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_2");
					break;

				case 10:
					PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_3");
					break;

				case 50:
					PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_4");
					break;
			}
		}
	}

	private void startFiring()
	{
		isFiring = true;
		
		OnStartingFire();
	}
	
	private void stopFiring()
	{
		isFiring = false;
	}
	
	public void setPlayerDemage()
	{
        playerScript.setDamage(damage, false);
	}

	public virtual void OnStartingFire()
	{
		//empty method
	}

	public virtual void OnGunFired()
	{
		//empty method
	}

	public void lookAtPlayer()
	{
		transform.LookAt(playerScript.transform.position);
		// Keeping only the y angle leaves the enemy upright, turning it about the vertical axis to
		// face the player.
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
	}

	public GameObject getTarget()
	{
		return target;
	}
}
