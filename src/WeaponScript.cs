/*
 * Fires an enemy weapon at the player. startFiring may start aiming the rotate object, then waits,
 * checking each frame, until the player is within startFireDistance. fireWeapon then starts the
 * coroutine for the Weapon type and records its name for stopFiring. Each routine waits fireRate
 * between shots, plays a sound and the firing animation, then either damages the player directly
 * or launches a pooled bullet, a rocket, or a turret rocket. After shotsPerRound shots it pauses
 * for coolDownTime, and it ends once the player is dead.
 */
using System.Collections;
using UnityEngine;

public class WeaponScript:MonoBehaviour{
	public SoldierAnimScript animScript;
	
	public Constants.WeaponType Weapon;
	public float startFireDistance;
	
	public float damage; 
	
	public int shotsPerRound;
	public float fireRate;
	public float coolDownTime;
	
	public Transform fireTransform;
	public Transform fireTransform2;

	public GameObject rotateObject;
    public bool rotateY;
    public RWSP_RocketTurret RocketScript;

	protected PlayerScript player;

	/// <summary>
	/// Holds the name of the fire coroutine started by fireWeapon, so stopFiring can stop it by
	/// name.
	/// </summary>
	protected string currentFiringRoutine;
	
	/// <summary>
	/// Counts shots in the current round; it is reset by fireWeapon and after each cool-down.
	/// </summary>
	private int counter;
	
	private float distance;
	
	public AudioSource tankFireSound;
	public AudioSource soldierRocketFireSound;
	public AudioSource soldierSmgFireSound;
	
	public bool isTank;
	
	/// <summary>
	/// Remembers the last muzzle used, which lets getFireTransform alternate between two muzzles.
	/// </summary>
	private Transform lastTransform;
	
	private void Awake(){
		// The player is looked up once in Awake and shared by every routine here.
		player=Methods.getPlayer().GetComponent<PlayerScript>();
	}
	
	private void reset(){
		counter=0;
	}
	
	public void startFiring(){
		if(rotateObject!=null && gameObject.activeSelf)
        {
		// Turn speed is tied to fire rate: fireRate 0.2 gives speed 1.
		lookAtPlayer(fireRate * 5f);
        }
        if (gameObject.activeSelf)
        {
            StartCoroutine("fireDistance");
        }
	}
	
	IEnumerator fireDistance(){
		// Distance is polled at the end of each frame; once it is within startFireDistance, firing
		// starts and aiming is started again.
		distance=Vector3.Distance(transform.position,player.transform.position);
		while(distance>startFireDistance){
			yield return new WaitForEndOfFrame();
			distance=Vector3.Distance(transform.position,player.transform.position);	
		}
        Debug.Log("Distance" + distance);
		fireWeapon();
		lookAtPlayer(fireRate * 5f);
	}
	
	private void lookAtPlayer(float speed){
        Debug.Log("Look At Started");
        Methods.lookAtTarget(this, rotateObject, player.gameObject, speed, rotateY);
    }
	
	public void fireWeapon(){
		
		reset();
		// A Weapon value with no case starts nothing and leaves currentFiringRoutine unchanged.
		switch(Weapon){
		case Constants.WeaponType.MachineGun:
			StartCoroutine("mgRoutine");
			currentFiringRoutine="mgRoutine";
			break;
		case Constants.WeaponType.StraightBigMachineGun:
			StartCoroutine("bigMgStraightRoutine");
			currentFiringRoutine="bigMgStraightRoutine";
			break;
		case Constants.WeaponType.FollowBigMachineGun:
			StartCoroutine("bigMgFollowRoutine");
			currentFiringRoutine="bigMgFollowRoutine";
			break;
		case Constants.WeaponType.StraightRocket:
			StartCoroutine("straightRocketRoutine");
			currentFiringRoutine="straightRocketRoutine";
			break;
		case Constants.WeaponType.FollowRocket:
			StartCoroutine("followRocketRoutine");
			currentFiringRoutine="followRocketRoutine";
			break;
		}
	}
	
	public void stopFiring(){
		StopCoroutine("fireDistance");
		StopCoroutine(currentFiringRoutine);
	}

	IEnumerator mgRoutine(){
		while(!player.isPlayerDead()){
			// Because the wait comes first, the opening shot lands fireRate seconds in. For
			// example, fireRate 0.5, 4 shots and coolDownTime 2 fire at 0.5, 1, 1.5 and 2 s, then
			// the next shot comes at 4.5 s.
			yield return new WaitForSeconds(fireRate);
			fireAnim();
			// Machine-gun damage is applied instantly, with no projectile.
			player.setDamage(damage,false);
			counter++;
			if(counter>=shotsPerRound){
				counter=0;
				idleAnim();
				yield return new WaitForSeconds(coolDownTime);
			}
		}
	}
	
	IEnumerator bigMgStraightRoutine(){
		while(!player.isPlayerDead()){
			yield return new WaitForSeconds(fireRate);
			fireAnim();
			EnemyBigMgBulletScript mg=PoolHandler.Instance.getEnemyMgBullet(getFireTransform().position);
			mg.straightFire(damage);
			counter++;
			if(counter>=shotsPerRound){
				counter=0;
				idleAnim();
				yield return new WaitForSeconds(coolDownTime);
			}
		}
	}
	
	IEnumerator bigMgFollowRoutine(){
		while(!player.isPlayerDead()){
			yield return new WaitForSeconds(fireRate);
			fireAnim();
			EnemyBigMgBulletScript mg=PoolHandler.Instance.getEnemyMgBullet(getFireTransform().position);
			mg.followFire(damage);
			counter++;
			if(counter>=shotsPerRound){
				counter=0;
				idleAnim();
				yield return new WaitForSeconds(coolDownTime);
			}
		}
	}
	
	IEnumerator straightRocketRoutine(){
		while(!player.isPlayerDead()){
			yield return new WaitForSeconds(fireRate);
			fireAnim();
			EnemyRocketScript rocket=PoolHandler.Instance.getEnemyRocket(getFireTransform().position);
			rocket.straightFire(damage);
			counter++;
			if(counter>=shotsPerRound){
				counter=0;
				idleAnim();
				yield return new WaitForSeconds(coolDownTime);
			}
		}
	}
	
	IEnumerator followRocketRoutine(){
		while(!player.isPlayerDead()){
			yield return new WaitForSeconds(fireRate);
			fireAnim();
	        // With a turret script assigned, the turret is aimed at the player and fired instead
	        // of a pooled rocket.
	        if (RocketScript != null)
	        {
                Debug.Log("Firing");
                RocketScript.Target = Methods.getPlayer().transform;
                RocketScript.AimingAtTarget = true;
                RocketScript.damage = damage;
                RocketScript.FireRocketTurret();
	        } else {
	        EnemyRocketScript rocket=PoolHandler.Instance.getEnemyRocket(getFireTransform().position);
			rocket.followFire(damage);
	        }
			counter++;
			if(counter>=shotsPerRound){
				counter=0;
				idleAnim();
				yield return new WaitForSeconds(coolDownTime);
			}
		}
	}
	
	/// <summary>
	/// With one muzzle, fireTransform is always returned; with two, the muzzles alternate starting
	/// with fireTransform: 1, 2, 1, 2.
	/// </summary>
	public Transform getFireTransform(){
		Transform muzzle=null;
		if(fireTransform2 == null){
			muzzle=fireTransform;
		}
		else if(lastTransform == null){
			muzzle=fireTransform;
		}
		else if(lastTransform == fireTransform){
			muzzle=fireTransform2;
		}
		else{
			muzzle=fireTransform;
		}
		lastTransform=muzzle;
		return muzzle;
	}
	
	private void fireAnim(){
		// The tank sound takes priority over weapon type; otherwise rockets use the rocket sound
		// and everything else uses the SMG sound.
		if(isTank){
			Methods.playSound(tankFireSound);
		}
		else if(Weapon==Constants.WeaponType.StraightRocket || Weapon==Constants.WeaponType.FollowRocket){
			Methods.playSound(soldierRocketFireSound);
		}
		else{
			Methods.playSound(soldierSmgFireSound);
		}
		// animScript may be null, in which case only the sound plays.
		if(animScript != null){
			animScript.setAnimState(4);
		}
	}
	
	private void idleAnim(){
		
	}
}
