/*
 * Drives a first-person gun view from touch input. Start builds the object pools and loads the
 * selected gun through updateGun. Each frame Update turns the view from touchpad axes, and while
 * canFire is set it raycasts forward and calls OnTap while the fire button is held. OnTap deals
 * damage, clears canFire and starts enableFire, which sets canFire again after FIRE_RATE, so that
 * coroutine paces the shots. onDown and onUp track the button, and several coroutines move the
 * barrel animators' State between 0, 1 and 2. A lethal long-range hit can instead run a slowed
 * kill-shot sequence that applies its damage only when the bullet tween ends.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TouchControlsKit;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {
	
	private const float BLOODSPLAT_DISABLE_TIME = 0.2f;
	/// <summary>
	/// Seconds enableFire waits before the next shot is allowed; setGunsFiringRate writes it.
	/// </summary>
	private float FIRE_RATE;
	public Bullet bulletPrefab;
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2}
	
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivity = 250f;
	
	public bool isZoomed = false;
	public float zoomFOV = 25f;
	[Range(0f,1f)]
	public float zoomLevel = 0.1f;
	public float defaultFOV =60f;
	
	
	[Range(0f,1f)]
	public float Stability = 0.5f;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	public float MinRotationX = - 120f;
	public float maxRotationX = 120f;
	/// <summary>
	/// OnTouchPadMove clamps accumulated pitch to this range, and the applied X angle is its
	/// negation, so rotationY 90 gives X -90 and the view tilts up.
	/// </summary>
	public float MinRotationY = - 20;
	public float maxRotationY = 90f;
	
	float rotationY = 0F;
	
	bool isDown = false;
	
	/// <summary>
	/// Gates every shot: Update raycasts only while it is true, OnTap clears it and enableFire sets
	/// it again. It starts false, so the first shot needs enableFireControl first.
	/// </summary>
	bool canFire = false;
	
	bool isTouchOver = true;
	bool HitYes = false;
	
	
	public GameObject Player;
	
	public Canon Gun;
	
	int mGrenadeLauncherReLoadingTime = 0;
	int mGrenadeLauncherTotalDelay = 0;
	FingerGestures.SwipeDirection direction;
	
	/// <summary>
	/// Accumulated yaw in degrees, zeroed on the first touchpad frame.
	/// </summary>
	float rotationX;
	float tempX,tempY;
	/// <summary>
	/// Barrel animators of the active gun; the firing coroutines set their integer State to 0, 1 or
	/// 2, and the code treats 2 as spinning.
	/// </summary>
	Animator Left,Right;
	
	public GameObject Gun1,Gun2,Gun3,Gun4,Gun5,Gun6,Gun7,Gun8;
	public Animator Gun1Left, Gun1Right;
	public Animator Gun2Left, Gun2Right;
	public Animator Gun3Left, Gun3Right;
	public Animator Gun4Left, Gun4Right;
	public Animator Gun5Anim;
	public Animator Gun6anim;
	public Animator Gun7anim;
	public Animator Gun8anim;
	
	RaycastHit hit;
	RaycastHit hit1,hit2,hit3,hit4;
	public Transform bulletCastPoint;
	public Transform bulletCastPointLeft;
	public Transform bulletCastPointRight;
	public Transform bulletCastPointUp;
	public Transform bulletCastPointDown;
	
	float mBulletDamage=0;
	GameObject MuzzleFlashLeft,MuzzleFlashRight;
	public GameObject Gun1MuzzleLeft,Gun1MuzzleRight;
	public GameObject Gun2MuzzleLeft,Gun2MuzzleRight;
	public GameObject Gun3MuzzleLeft,Gun3MuzzleRight;
	public GameObject Gun4MuzzleLeft,Gun4MuzzleRight;
	public GameObject Gun5MuzzleLeft,Gun5MuzzleRight;
	public GameObject Gun6MuzzleLeft,Gun6MuzzleRight;
	public GameObject Gun7MuzzleLeft,Gun7MuzzleRight;
	public GameObject Gun8MuzzleLeft,Gun8MuzzleRight;
	public GameObject BloodSplat;
	
	
	/// <summary>
	/// Rest scales of each gun's left muzzle flash, captured before any tween shrinks them to zero;
	/// animateMuzzle restores MuzzleScale before every flash.
	/// </summary>
	Vector3 MuzzleScale, MuzzleScale1, MuzzleScale2, MuzzleScale3, MuzzleScale4, MuzzleScale5, MuzzleScale6, MuzzleScale7, MuzzleScale8;
	
	public bool isEnabled;


	int CurrentGun;
	public bool isMovementDisabled = false;
	public AudioSource[] gunSounds;
	public AudioSource[] gunSecondarySounds;
	private AudioSource cg1Sound,cg2Sound;
	public AudioSource shellSound;
	HudScript hud;
	
	float AirGunCapacity,AirGunReloadtime;

	public Texture2D emptyProgressBar;
	public Texture2D fullProgressBar;

	/// <summary>
	/// Number of bullet icons drawNow has shown; updateGun and reloadBullets reset it to 0.
	/// </summary>
	int Count = 0;
	private float progress = 0f;
	/// <summary>
	/// True while reloadBullets is waiting, which stops OnTap from starting a second reload.
	/// </summary>
	bool loading = false;
	
	/// <summary>
	/// Bullet icons; drawNow indexes 0 to 4, so it needs at least five entries.
	/// </summary>
	public GameObject[] bullets;

	public LevelSwitchHandler LevelSwitcher;
	
	public static event Action OnZoomPressed;

	public static event Action OnZoomUPPressed;

	public static event Action OnFirePressed;

	public GameObject Guns;

	public Texture FrontBlue;
	public Texture SideBlue;

	public Texture FrontGreen;
	public Texture SideGreen;

	public Texture FrontRed;
	public Texture SideRed;

	public Texture FrontViolet;
	public Texture SideViolet;

	public Texture FrontFire;
	public Texture SideFire;

	public GameObject MuzzleFront;
	public GameObject MuzzleSide;
	public GameObject MuzzleSide2;

	/// <summary>
	/// True between onDown and onUp; OnTap is only called while it is true.
	/// </summary>
	bool isPressed = false; 

	public tk2dSprite FireButton;

	public GameObject reloadText;

	public Transform[] firePoints;

	/// <summary>
	/// Incremented for each fire effect and taken modulo 2, so shots alternate between firePoints 0
	/// and 1, and that array needs two entries.
	/// </summary>
	int firePtIndex = 0;

	int fireMaterialId;

    public GameObject killShotBullet;
	/// <summary>
	/// Picks which flash fires next; animateMuzzle flips it right after starting a tween, and
	/// onMuzzleComplete reads the flipped value.
	/// </summary>
	bool SwitchMuzzle = true;

	public HudAnimations hudAnim;

    float b2width = 80, b2height = 40;

    public MoveHeli heliMove;
	bool firstTap=false;

	/// <summary>
	/// killShot yields every frame while this is true; killShotAnimFinish clears it.
	/// </summary>
	bool waiting = true;

	/// <summary>
	/// Target and damage from the latest OnTap; killShotAnimFinish applies d to enemy later, so a
	/// newer tap before then replaces both.
	/// </summary>
	EnemyScript enemy;
	float d;
	bool found;

    Vector3 origPos;


    /// <summary>
    /// Order matters: the pools exist before any Bullet or Explosion is requested, and all eight
    /// MuzzleScale values are captured before updateGun copies one into MuzzleScale.
    /// </summary>
    void Start () {
		LevelSwitcher.startMovement ();
		hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
        ObjectPoolExtensions.CreatePool<Bullet>(bulletPrefab);
        ObjectPoolExtensions.CreatePool<Explosion>(bulletPrefab.explosionPrefab);

		setGunsFiringRate();
		if (rigidbody) {			
			rigidbody.freezeRotation=true;
		}
		Left=Gun1Left;
		Right = Gun1Right;

		// Provisional values; updateGun below replaces both.
		AirGunCapacity = PreferenceManager.getGunCapacity (PreferenceManager.getSelectedGun ());
		AirGunReloadtime = PreferenceManager.getAirGunReloadTime1 ();

		MuzzleFlashLeft = Gun1MuzzleLeft;		
		MuzzleFlashRight = Gun1MuzzleRight;		

		MuzzleScale = MuzzleFlashLeft.transform.localScale;
		
		MuzzleScale1 = Gun1MuzzleLeft.transform.localScale;	
		MuzzleScale2 = Gun2MuzzleLeft.transform.localScale;	
		MuzzleScale3 = Gun3MuzzleLeft.transform.localScale;	
		MuzzleScale4 = Gun4MuzzleLeft.transform.localScale;	


		MuzzleScale5 = Gun5MuzzleLeft.transform.localScale;	
		MuzzleScale6 = Gun6MuzzleLeft.transform.localScale;	
		MuzzleScale7 = Gun7MuzzleLeft.transform.localScale;	
		MuzzleScale8 = Gun8MuzzleLeft.transform.localScale;	

		updateGun ();

		}

	/// <summary>
	/// Loads the gun whose id PreferenceManager reports. It resets the shot counter and icon count,
	/// shows only that gun's object, and picks its animators, muzzles and sounds. setSound indexes
	/// the sound arrays with id minus one, so the id must be at least 1. An id above 8 matches no
	/// case and keeps the previous gun's objects.
	/// </summary>
	void updateGun()
	{
		CurrentGun = PreferenceManager.getSelectedGun ();
		fireMaterialId = 1;
		Constants.Bullet_Fired = 0;
		Count = 0;
		setSound (CurrentGun);
		switch(CurrentGun)
		{
		case 1:
			setAllGunsFalse();
			Gun1.SetActive(true);
			Left=Gun1Left;
			Right = Gun1Right;
			if(PreferenceManager.getLevelNumber() ==1)
			{
				AirGunCapacity =20;
			}
			else{
				AirGunCapacity = PreferenceManager.getGunCapacity(1);
			}
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime1();

			MuzzleFlashLeft = Gun1MuzzleLeft;		
			MuzzleFlashRight = Gun1MuzzleRight;		
			MuzzleScale = MuzzleScale1;
			break;
		case 2: 
			setAllGunsFalse();
			Gun2.SetActive(true);
			Left=Gun2Left;
			Right = Gun2Right;

			AirGunCapacity = PreferenceManager.getGunCapacity(2);
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime2();

			MuzzleFlashLeft = Gun2MuzzleLeft;		
			MuzzleFlashRight = Gun2MuzzleRight;		
			MuzzleScale = MuzzleScale2;

			break;
		case 3: 
			setAllGunsFalse();
			Gun3.SetActive(true);
			Left=Gun3Left;
			Right = Gun3Right;

			AirGunCapacity = PreferenceManager.getGunCapacity(3);
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime3();

			MuzzleFlashLeft = Gun3MuzzleLeft;		
			MuzzleFlashRight = Gun3MuzzleRight;		
			MuzzleScale = MuzzleScale3;

			break;
		case 4: 
			setAllGunsFalse();
			Gun4.SetActive(true);
			Left=Gun4Left;
			Right = Gun4Right;


			AirGunCapacity = PreferenceManager.getGunCapacity(4);
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();

			MuzzleFlashLeft = Gun4MuzzleLeft;		
			MuzzleFlashRight = Gun4MuzzleRight;		
			MuzzleScale = MuzzleScale4;
			break;
		// Guns 5 to 8 each have one animator and reuse Gun4Right on the right side; they also read
		// gun 4's capacity and reload time, which the lines after the switch replace.
		case 5: 
			setAllGunsFalse();
			Gun5.SetActive(true);
			Left=Gun5Anim;
			Right = Gun4Right;
			
			
			AirGunCapacity = PreferenceManager.getGunCapacity(4);
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();
			
			MuzzleFlashLeft = Gun5MuzzleLeft;		
			MuzzleFlashRight = Gun5MuzzleRight;		
			MuzzleScale = MuzzleScale5;


			break;
		case 6: 
			setAllGunsFalse();
			Gun6.SetActive(true);
			Left=Gun6anim;
			Right = Gun4Right;
			
			
			AirGunCapacity = PreferenceManager.getGunCapacity(4);
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();
			
			MuzzleFlashLeft = Gun6MuzzleLeft;		
			MuzzleFlashRight = Gun6MuzzleRight;		
			MuzzleScale = MuzzleScale6;
			break;
		case 7: 
			setAllGunsFalse();
			Gun7.SetActive(true);
			Left=Gun7anim;
			Right = Gun4Right;
			
			
			AirGunCapacity = PreferenceManager.getGunCapacity(4);
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();
			
			MuzzleFlashLeft = Gun7MuzzleLeft;		
			MuzzleFlashRight = Gun7MuzzleRight;		
			MuzzleScale = MuzzleScale7;
			break;
		case 8: 
			setAllGunsFalse();
			Gun8.SetActive(true);
			Left=Gun8anim;
			Right = Gun4Right;
			
			
			AirGunCapacity = PreferenceManager.getGunCapacity(4);
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();
			
			MuzzleFlashLeft = Gun8MuzzleLeft;		
			MuzzleFlashRight = Gun8MuzzleRight;		
			MuzzleScale = MuzzleScale8;
			break;
			
		}
        // Replaces whatever the switch chose, so every gun reloads in 0.5 s, which drawNow spreads
        // over five icons at 0.1 s each.
        AirGunReloadtime = 0.5f;
		mBulletDamage = PreferenceManager.getGunDamage(CurrentGun);
		setGunsFiringRate ();

		// Level 1 gets 250 rounds whatever the gun, replacing the 20 set in case 1; other levels
		// use the stored capacity of CurrentGun.
		if(PreferenceManager.getLevelNumber()==1)
		{
			AirGunCapacity=250;
		}
		else{
			AirGunCapacity = PreferenceManager.getGunCapacity(CurrentGun);
		}
	}
	void setAllGunsFalse()
	{
		Gun1.SetActive (false);
		
		Gun2.SetActive(false);
		
		Gun3.SetActive(false);
		
		Gun4.SetActive(false);
		
		Gun5.SetActive(false);
		
		Gun6.SetActive(false);
		
		Gun7.SetActive(false);
		
		Gun8.SetActive(false);
		

	}

	/// <summary>
	/// Public entry point; the fire rate is refreshed too, because updateGun calls
	/// setGunsFiringRate.
	/// </summary>
	public void updateGunAndRate()
	{
		updateGun ();

	} 

	void Update () {
		// Pause and disabled movement skip the frame only while the button is held; otherwise
		// OnTouchPadMove does its own checks.
		if(isPressed){

			if(Methods.isPaused())
				{
				return;
				}
				if(isMovementDisabled){
					return;
				}
		}
		float pX = InputManager.GetAxis( "Touchpad", "Horizontal");
		float pY = InputManager.GetAxis( "Touchpad", "Vertical");
        if (!isMovementDisabled)
        {
            OnTouchPadMove(pX, pY);
        }

		if (canFire) {
			// Casts up to 5000 units along the view from bulletCastPoint, and the result decides
			// the target. A collider named Head counts as a head shot; every other hit, tagged
			// enemy or not, goes to OnTap without the bonus.
			if (Physics.Raycast (bulletCastPoint.position, transform.forward, out hit, 5000)) {
				Debug.DrawRay (bulletCastPoint.position, transform.forward*500, Color.red);
				if(Constants.isContinousFire &&isPressed)
				{
					if (hit.collider.gameObject.name.Equals ("Head")) {
						Debug.Log("******HEAD-SHOT" + hit.transform.name);
						OnTap(hit.transform.gameObject,true,hit);
					}
					else if(hit.transform.tag.Equals("enemy")){
						OnTap(hit.transform.gameObject,false,hit);
					}else
					{
						OnTap(hit.transform.gameObject,false,hit);
					}
				}else if(!Constants.isContinousFire && isPressed)
				{
					if(hit.transform.tag.Equals("enemy"))
					{
					}
					else{
					Debug.Log(hit.transform.name);
					}
				}
			}
		} else {
			if (Left.GetInteger ("State") != 0) {
				
			}
			
		}
		// Z only presses the button; only onUp releases it.
		if(Input.GetKeyDown(KeyCode.Z))
		{
			onDown();
		}
	}
	/// <summary>
	/// If the barrels are spinning (State 2), they drop to 1 after 0.2 s and to 0 after 0.5 s;
	/// otherwise only the stop to 0 runs.
	/// </summary>
	public void SlowThenStopGuns(){
		if (Left.GetInteger ("State") == 2) {
			StartCoroutine("SlowBarrel");
			StartCoroutine("StopBarrel");
		} else {
			StartCoroutine("StopBarrel");
		}
	}

	/// <summary>
	/// The guard applies only while the button is already held, so a first press always goes
	/// through, sets the pressed sprite and raises OnFirePressed.
	/// </summary>
	public void onDown () {
		
		if(isPressed){
			if(Methods.isPaused())
					{
						return;
					}
					if(isMovementDisabled){
						return;
					}
		}
		isPressed = true;
		FireButton.SetSprite(17);
		if(OnFirePressed!=null)
		{
			OnFirePressed();
		}

	}
	/// <summary>
	/// Schedules State 1 after 0.2 s and State 0 after 0.5 s. A pending enableFire can still set 2
	/// in between, because the last write wins.
	/// </summary>
	public void onUp () {
		 
		if(Constants.IsFirstTime)
		{

		}	

		StartCoroutine(SlowBarrel ());
		StartCoroutine(StopBarrel ());
		
		if (Left.GetInteger ("State") != 0) {
			
		}
		FireButton.SetSprite(18);
		isTouchOver = true;
		
		isPressed = false;


	}

	/// <summary>
	/// Whatever the gun's rate, FIRE_RATE ends up 0.2 s. For example, a rate of 30 would give 0.7,
	/// but the last assignment then replaces it.
	/// </summary>
	void setGunsFiringRate()
	{
		float rate = getAirgunRate (CurrentGun);
		
		if(rate <90){
			FIRE_RATE = 1.0f - (float)(rate *0.01);
		}else{
			FIRE_RATE = 0.1f;
		}
		FIRE_RATE = 0.2f;
	}
	
	/// <summary>
	/// At a time scale of exactly 0.1 the wait is divided by ten, so 0.2 s becomes 0.02 scaled
	/// seconds, still 0.2 s in real time. No other time scale is adjusted.
	/// </summary>
	IEnumerator enableFire()
	{
		float fireRate = FIRE_RATE;
		
		if(Time.timeScale == 0.1f)
		{
			fireRate /=10f;
		}
		yield return new WaitForSeconds(fireRate);
		
		canFire = true;
		animateMuzzle();
		if(AirGunCapacity < Constants.Bullet_Fired)
		{
			isTouchOver = true; 
			StartCoroutine("SlowBarrel");
			StartCoroutine("StopBarrel");
			StopCoroutine("enableFire");
		}
		
		// The barrels are set to State 2 after every shot, whether or not the button is still
		// held.
		Left.SetInteger("State",2);
		Right.SetInteger("State",2);
		
		if(isPressed)
		{
			Left.SetInteger("State",2);
			Right.SetInteger("State",2);
		}
	}

	/// <summary>
	/// Zooming in lowers the guns to -2 over 0.1 s, narrows the view to zoomFOV, swaps the HUD aim
	/// for the scope and raises OnZoomPressed. Zooming out reverses this over 0.2 s, returns to
	/// defaultFOV and raises OnZoomUPPressed. Only zooming in sets Constants.ZoomPressed.
	/// </summary>
	public void ToggleZoom()
	{
		if (isZoomed) 
		{
			LeanTween.moveLocalY(Guns,-0.3336f,0.2f);
			sensitivity=15;
			isZoomed=false;
			Constants.isZoom=false;
			camera.fieldOfView =defaultFOV;
			hud.hudItems.SetActive(true);
			hud.aim.SetActive(true);
			hud.zoomScope.SetActive(false);
			hudAnim.moveHuditems();
			if(OnZoomUPPressed!=null)
		   {
				OnZoomUPPressed();
			}


		} else {
			LeanTween.moveLocalY(Guns,-2f,0.1f);
			sensitivity=5f;
			isZoomed=true;
			Constants.ZoomPressed =true;
			Constants.isZoom =true;
			if(!PreferenceManager.getGameTutorialShowin())
			{
				heliMove.movementSpeed=10f;
			}
			
			camera.fieldOfView =zoomFOV;
			   
			hud.hudItems.SetActive(false);
			hud.aim.SetActive(false);
			hud.zoomScope.SetActive(true);
            if (OnZoomPressed != null) { 
                OnZoomPressed();
            }
		}
	}

	/// <summary>
	/// After 3 s, turns toward the first object tagged enemy and keeps only the yaw, so the view
	/// stays level.
	/// </summary>
	IEnumerator lookatNow()
	{
		yield return new WaitForSeconds (3f);
		GameObject enemy = GameObject.FindGameObjectWithTag ("enemy");
		if (enemy != null) {
						transform.LookAt (enemy.transform.position);
						transform.eulerAngles =  new Vector3( 0f, transform.eulerAngles.y , 0);
				}
	} 

	/// <summary>
	/// Hides all five icons, then after 0.1 s reveals one per reloadTime/5. With 0.5 s the fifth
	/// appears at 0.5 s. It continues from the current Count, so icons already counted stay hidden.
	/// </summary>
	IEnumerator drawNow()
	{
		float reloadTime = AirGunReloadtime;
		
		float bulletDelay = 0.1f ;
		if(Time.timeScale == 0.1f)
		{
			reloadTime /=10f ;
			bulletDelay /=10f;
		}
		for(int i=0;i<5;i++)
		{
			bullets[i].gameObject.SetActive(false);
		}

		yield return new WaitForSeconds (bulletDelay);
		while (Count<5) 
        {
            bullets[Count++].gameObject.SetActive(true);
			if(Count ==5)
			{
				yield return true;
			}
			else{
				yield return new WaitForSeconds (reloadTime/5f);
			}
		}
	}

	/// <summary>
	/// Blinks the reload text every 0.2 s with no end; it stops only when reloadBullets stops it by
	/// name.
	/// </summary>
	IEnumerator reloadEffectRoutine()
	{
		
		float txtEffectTime = 0.2F;
		if(Time.timeScale == 0.1f)
		{
			txtEffectTime /=10f;
		}
		while (true) {
						yield return new WaitForSeconds(txtEffectTime);
						reloadText.SetActive(!reloadText.activeSelf);
				}
	}

	/// <summary>
	/// Blinks the reload text and sets loading for the reload time, then zeroes the fired count and
	/// icon count. On level 1 it also resumes the tutorial's enemy spawning.
	/// </summary>
	IEnumerator reloadBullets()
	{
		float reloadTime = AirGunReloadtime;
		if(Time.timeScale == 0.1f)
		{
			reloadTime /=10f ;
		}
		Methods.playSound(shellSound);
		StartCoroutine ("reloadEffectRoutine");
		loading = true;
		yield return new WaitForSeconds (reloadTime);
		Constants.Bullet_Fired = 0;
		loading = false;
		Count = 0;
		StopCoroutine ("reloadEffectRoutine");
		reloadText.SetActive (false);
		if (PreferenceManager.getLevelNumber () == 1) {
						Constants.isTutorialSpawningPaused = false;
				}
		
	}

	public void OnTap(GameObject enemyPlane,bool isHeadSHot,RaycastHit hit)
	{
		// Every call sets the capacity to 100, replacing what updateGun loaded.
		AirGunCapacity = 100;
		if (canFire) {
			isDown=true;
			canFire = false;
			// Start-up sounds and State 1 play only when the barrels are not already spinning.
			if(Left.GetInteger("State")!=2){
				if(Constants.IsFirstTime)
				{
					Constants.IsFirstTime =false; 
					
				}	
				Left.SetInteger("State",1);
				Right.SetInteger("State",1);
				
				Methods.playSound(cg1Sound);
				Methods.playSound(cg2Sound);
			}

			if(enemyPlane.gameObject.name.Contains("Soldier"))
			{
                if (!Constants.isKillShot) { 
					animateBloodSplat(hit.point);
				}
			}
			StartCoroutine("enableFire"); 
           
            // Example: damage 40 plus a head-shot bonus of 60 gives d = 100 for a Head hit and 40
            // otherwise.
            d = mBulletDamage +(isHeadSHot?Constants.HeadShotDamage: 0);
			enemy = enemyPlane.GetComponent<EnemyScript> ();

			if(enemy!=null)
			{
                // A kill shot needs a lethal hit, a level that is not a multiple of 5 (level 10
                // never qualifies) and a distance above 15 units. Its damage waits for
                // killShotAnimFinish, while at 15 units or less the damage lands at once.
                if (Constants.isKillShot && enemy.health < d && PreferenceManager.getLevelNumber() % 5 != 0)
                {
                    float distance = Vector3.Distance(enemy.gameObject.transform.position, transform.position);
                    if (distance > 15f)
                    {
                        PlayKillShot(hit);
                        enemy.healthScript.enabled = false;
                        hud.crossHair.SetActive(false);
                    }
                    else
                    {
                        enemy.setDamage(d);
                        animateBloodSplat(hit.point);
                    }
				}else{
					// A head shot is counted only when this hit kills, that is, when health is
					// above 0 and below d.
					if(isHeadSHot && enemy.health<d && enemy.health >0 )
					{
						Constants.HeadShots++;
					}

                    enemy.setDamage(d);
					FireEffectParticleScript fe = PoolHandler.Instance.getFireEffect(firePoints[firePtIndex++ % 2].position);
						fe.fire(transform.eulerAngles,fireMaterialId);

				}
			}else{
				Debug.Log("Empty"+enemyPlane.name);
			}

			HitYes=true;

			// Reload starts only on level 1 and only when the fired count exactly equals the
			// capacity, which the line above set to 100.
			if(PreferenceManager.getLevelNumber() ==1 && AirGunCapacity == Constants.Bullet_Fired && !loading)
			{	
				StartCoroutine("SlowBarrel");
				StartCoroutine("StopBarrel");
				StartCoroutine(drawNow());
				StartCoroutine("reloadBullets");
			}
		}
	}

	/// <summary>
	/// Alternates between the right and left flash, restores its rest scale and shrinks it to zero
	/// over 0.3 s.
	/// </summary>
	void animateMuzzle()
	{
		Methods.playSound (shellSound);
		if (CurrentGun > 4) {
				} else {
				}
		if(SwitchMuzzle)
		{
			MuzzleFlashRight.SetActive(true);
			MuzzleFlashRight.transform.localScale = MuzzleScale;
			LeanTween.scale(MuzzleFlashRight,Vector3.zero,0.3f).setOnComplete(onMuzzleComplete);
			SwitchMuzzle=false;
			Methods.playSound(cg1Sound);
			Methods.playSound(cg2Sound);
		}else{
			MuzzleFlashLeft.SetActive(true);
			MuzzleFlashLeft.transform.localScale = MuzzleScale;
			LeanTween.scale(MuzzleFlashLeft,Vector3.zero,0.3f).setOnComplete(onMuzzleComplete);
			SwitchMuzzle=true;
			Methods.playSound(cg2Sound);
			Methods.playSound(cg1Sound);
		}

	}

	void onMuzzleComplete()
	{
		if(SwitchMuzzle)
		{
			MuzzleFlashRight.SetActive(false);
		}else
		{
			MuzzleFlashLeft.SetActive(false);
		}
			
	}

	public void showGuns()
	{
		Guns.SetActive (true);
	}


	/// <summary>
	/// A single shared splat object is moved and shown, then hidden 0.2 s later. A second splat
	/// within that time reuses it, and the earlier timer may hide it sooner.
	/// </summary>
	void animateBloodSplat(Vector3 pos)
	{
		BloodSplat.transform.position = pos;
		BloodSplat.SetActive (true);
		StartCoroutine ("disableBloodSplat");
	}

	IEnumerator disableBloodSplat()
	{
		yield return new WaitForSeconds (BLOODSPLAT_DISABLE_TIME);
		BloodSplat.SetActive (false);
		    
	}
	
	IEnumerator StopBarrel(){
		
		yield return new WaitForSeconds (0.5f);		
		
		Left.SetInteger ("State", 0);
		Right.SetInteger ("State", 0);
	}
	
	IEnumerator SlowBarrel(){
		
		yield return new WaitForSeconds (0.2f);		
		Left.SetInteger ("State", 1);
		Right.SetInteger ("State", 1);
	}

    /// <summary>
    /// Hides every object tagged bullet and locks movement until killShot finishes.
    /// </summary>
    public void PlayKillShot(RaycastHit hit)
    {
        GameObject[] GO = GameObject.FindGameObjectsWithTag("bullet");
        isMovementDisabled = true;
        for (int i = 0, length = GO.Length; i < length; i++)
        {
            GO[i].SetActive(false);
        }
        StartCoroutine(killShot(hit));
    }

    /// <summary>
    /// Unzooms first so the HUD and view are in their default state. It then drops time to 1% while
    /// the bullet tweens to the hit point and waits for killShotAnimFinish. Because Time.deltaTime
    /// is scaled, the ramp back to normal speed starts slowly and speeds up as the time scale
    /// grows.
    /// </summary>
    IEnumerator killShot(RaycastHit hit)
    {
        if (isZoomed)
        {
            ToggleZoom();
        }
        hud.hudItems.SetActive(false);
        hud.gameItems.SetActive(false);
        Vector3 pos = hit.point;
        origPos = killShotBullet.transform.position;
        killShotBullet.SetActive(true);
        Time.timeScale = 0.01f;
        waiting = true;
        
        LeanTween.move(killShotBullet, pos, 0.07f).setOnComplete(killShotAnimFinish);
        while (waiting)
        {
            yield return null;
        }
        
        while (Time.timeScale < 1f)
        {
            Time.timeScale += Time.deltaTime * 5f;
            yield return null;
        }
        Time.timeScale = 1f;
        isMovementDisabled = false;
        
    }
   

	/// <summary>
	/// Applies the deferred damage, but places the blood splat at the hit field last written by
	/// Update's raycast, not at the kill shot's hit. It then puts the bullet back and restores the
	/// HUD.
	/// </summary>
	void  killShotAnimFinish()
	{
		if(enemy!=null)
		{
			enemy.setDamage(d);
			if (enemy.gameObject.name.Contains ("Soldier")) {
					animateBloodSplat (hit.point);
			}
		}
        waiting = false;


		killShotBullet.transform.position = origPos;
		killShotBullet.SetActive (false);
		hud.crossHair.SetActive (true);
		hud.hudItems.SetActive (true);
		hud.gameItems.SetActive (true);
	}

	/// <summary>
	/// The axis values are added directly each frame as degrees. For example, pitch input totalling
	/// 100 is clamped to maxRotationY 90. Yaw is not clamped, and roll is always 0.
	/// </summary>
	void OnTouchPadMove(float pX, float pY)
	{
		if(Methods.isPaused())
		{
			return;
		}
		if(isMovementDisabled){
			return;
		}
		if(!firstTap)
		{
			firstTap=true;
			rotationX =0f;
		}
		isTouchOver = false;
		if (axes == RotationAxes.MouseXAndY) {
			
			float timeDiff = Time.deltaTime;
			if(Time.timeScale == 0.1f)
			{
				timeDiff *=10f;
			}
			
			tempX = pX;
			tempY = pY;
			
			rotationX += tempX;
			if(rotationX <MinRotationX)
			{
			
			}else if(rotationX > maxRotationX){
			}
			
			rotationY +=tempY;
			
			if(rotationY <MinRotationY)
			{
				rotationY = MinRotationY;
			}else if(rotationY > maxRotationY)
			{
				rotationY = maxRotationY;
			}
			
			transform.localEulerAngles = new Vector3(-rotationY,rotationX,0);

		}
	}
	
	public void disableFireControl()
	{
		canFire=false;
	}

	public void disableAimIcon()
	{
		hud.aim.SetActive (false);
		hud.crossHair.SetActive (false);
	}

	public void enableFireControl()
	{
		canFire=true;
	}
	
	/// <summary>
	/// Returns -1 for any id other than 1 to 4.
	/// </summary>
	public int getAirgunRate(int id)
	{
		if(id==1)
		{
			return PreferenceManager.getAirGunRate1();
			
		}else if(id == 2){
			return PreferenceManager.getAirGunRate2();
			
		}else if(id ==3)
		{
			return PreferenceManager.getAirGunRate3();
		}
		
		else if(id ==4)
		{
			return PreferenceManager.getAirGunRate4();
		}
		return -1;
	}

	/// <summary>
	/// firstTap stays true, so the next touchpad move continues from these zeroed angles.
	/// </summary>
	public void resetRotations()
	{
		rotationX = rotationY = 0f; 
	}

	/// <summary>
	/// Converts the 1-based gun id to an array index, so gun 3 uses element 2 of each sound array.
	/// </summary>
	public void setSound(int selectedGun)
	{
		selectedGun--;
		cg1Sound = gunSounds [selectedGun];
		cg2Sound = gunSecondarySounds[selectedGun];
	}
		
}
