// The gameplay scene "BattleShipScene", where every level is played, built in code:
// the player and his camera at the origin, the HUD, the spawn manager with its points and enemy
// prefabs, the powers, the first-level tutorial and the result screen with the level map, store,
// top-up panel and top bar it leads to.
// Roots are built inactive and switched on at the end; the Player is made first, as the spawn
// manager's Awake and every pooled enemy look him up by tag.
using UnityEngine;

public static partial class Scenes
{
	public static void BattleShipScene()
	{
		BattleShip scene = new BattleShip();
		scene.Build();
	}
}

/// <summary>
/// Builds and wires one BattleShipScene. Prefab templates are in BattleShipPrefabs.cs.
/// </summary>
public partial class BattleShip
{
	// The HUD and the result screen sit with the other UI, far from the sea.
	static readonly Vector3 HudPosition = Parts.UiPosition + new Vector3(0f, -2000f, 0f);
	static readonly Vector3 ResultPosition = Parts.UiPosition + new Vector3(0f, -4000f, 0f);

	GameObject playerRoot, cameraRoot, hudRoot, resultRoot, spawnRoot, dropperRoot, switcherRoot, poolRoot, powersRoot, airStrikeRoot;

	PlayerScript player;
	MouseLook look;
	HudScript hud;
	EnemySpawnManager spawner;
	ParatrooperDropper dropper;
	LevelSwitchHandler switcher;
	LevelCompleteFailScript result;
	TutorialScript tutorial;
	MoveHeli heli;
	HudAnimations hudAnimations;

	tk2dUIItem btnFire, btnZoom, btnShield, btnAirStrike, btnLaser, btnTorpedo, btnHealth, btnPower;

	public void Build()
	{
		playerRoot = Parts.Root("Player");
		cameraRoot = Parts.Root("MainCamera");
		hudRoot = Parts.Root("Hud");
		resultRoot = Parts.Panel(Parts.Root("ResultScreen"));
		spawnRoot = Parts.Root("SpawnManager");
		dropperRoot = Parts.Root("ParatrooperDropper");
		switcherRoot = Parts.Root("LevelSwitcher");
		poolRoot = Parts.Root("PoolHandler");
		powersRoot = Parts.Root("Powers");
		airStrikeRoot = Parts.Root("StrikeGroup");

		player = playerRoot.AddComponent<PlayerScript>();
		look = cameraRoot.AddComponent<MouseLook>();
		hud = hudRoot.AddComponent<HudScript>();
		spawner = spawnRoot.AddComponent<EnemySpawnManager>();
		dropper = dropperRoot.AddComponent<ParatrooperDropper>();
		switcher = switcherRoot.AddComponent<LevelSwitchHandler>();
		result = resultRoot.AddComponent<LevelCompleteFailScript>();

		BuildPlayer();
		BuildCamera();
		BuildHud();
		BuildTutorial();
		BuildResult();
		BuildSpawner();
		BuildPowers();
		BuildSwitcher();

		// Unity's scene load: every object exists and is wired, then the active roots wake up.
		Parts.Activate(playerRoot, cameraRoot, hudRoot, spawnRoot, dropperRoot, poolRoot, powersRoot, airStrikeRoot, switcherRoot);
	}

	// ---- small builders ----

	static GameObject Child(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = Parts.Obj(name, parent);
		go.transform.localPosition = localPosition;
		return go;
	}

	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	// A body that only the scripts move.
	static Rigidbody Body(GameObject go)
	{
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = true;
		return body;
	}

	static MeshRenderer Art(string name, Transform parent)
	{
		return Parts.Obj(name, parent).AddComponent<MeshRenderer>();
	}

	static ParticleSystem Particles(string name, Transform parent)
	{
		return Parts.Obj(name, parent).AddComponent<ParticleSystem>();
	}

	static AudioSource[] Sounds(string name, Transform parent, int count)
	{
		AudioSource[] sounds = new AudioSource[count];
		for (int i = 0; i < count; i++)
			sounds[i] = Parts.Sound(name + (i + 1), parent);
		return sounds;
	}

	// ---- the player: health, shield, game over ----

	void BuildPlayer()
	{
		GameObject p = playerRoot;
		Transform t = p.transform;
		p.tag = "Player";
		Box(p, new Vector3(2f, 2f, 2f), false);
		Body(p);

		player.timer = p.AddComponent<Timer>();
		player.wobble = p.AddComponent<ShipWobble>();
		heli = p.AddComponent<MoveHeli>();
		player.blast = Parts.Inactive("Blast", t);
		player.shield = Child("Shield", t, Vector3.zero);
		player.shield.transform.localScale = Vector3.zero;
		player.ShieldCyclone = Parts.Inactive("ShieldCyclone", t);
		player.GreenShield = Parts.Inactive("GreenShield", t);
		player.sharkMark = Parts.Inactive("SharkMark", t);
		player.GunsCheckPoint = new CheckPointGuns[0];
		player.gameOverdelay = 2f;
		player.completeSound = Parts.Sound("CompleteSound", t);
		player.deathSound = Parts.Sound("DeathSound", t);
		player.heartBeatSound = Parts.Sound("HeartBeatSound", t);
		player.hitSounds = Sounds("HitSound", t, 3);
		player.controlScript = look;
		player.hudScript = hud;
		player.spawnManager = spawner;
	}

	// ---- the camera: aim, fire, zoom, the guns ----

	void BuildCamera()
	{
		GameObject c = cameraRoot;
		Transform t = c.transform;
		c.tag = "MainCamera";
		t.position = new Vector3(0f, 2f, 0f);
		Camera cam = c.AddComponent<Camera>();
		cam.fieldOfView = 60f;
		player.shake = c.AddComponent<CameraShake>();

		look.LevelSwitcher = switcher;
		look.heliMove = heli;
		look.Player = playerRoot;
		look.bulletPrefab = BulletPrefab();
		look.bulletCastPoint = Child("BulletCastPoint", t, new Vector3(0f, 0f, 0.5f)).transform;
		look.firePoints = new Transform[] {
			Child("FirePointLeft", t, new Vector3(-0.6f, -0.5f, 2f)).transform,
			Child("FirePointRight", t, new Vector3(0.6f, -0.5f, 2f)).transform
		};
		look.BloodSplat = Parts.Inactive("BloodSplat", t);
		look.killShotBullet = Parts.Inactive("KillShotBullet", t);
		look.gunSounds = Sounds("GunSound", t, 8);
		look.gunSecondarySounds = Sounds("GunSecondarySound", t, 8);
		look.shellSound = Parts.Sound("ShellSound", t);

		// The guns hang below the view; the player slides them in (local z) when a level starts
		// and the zoom lowers them (local y).
		GameObject holder = Child("GunsHolder", t, new Vector3(0f, 0f, -2.13f));
		player.guns = holder;
		GameObject guns = Child("Guns", holder.transform, new Vector3(0f, -0.3336f, 0f));
		look.Guns = guns;
		Transform g = guns.transform;
		look.Gun1 = Gun(1, g, out look.Gun1Left, out look.Gun1Right, out look.Gun1MuzzleLeft, out look.Gun1MuzzleRight);
		look.Gun2 = Gun(2, g, out look.Gun2Left, out look.Gun2Right, out look.Gun2MuzzleLeft, out look.Gun2MuzzleRight);
		look.Gun3 = Gun(3, g, out look.Gun3Left, out look.Gun3Right, out look.Gun3MuzzleLeft, out look.Gun3MuzzleRight);
		look.Gun4 = Gun(4, g, out look.Gun4Left, out look.Gun4Right, out look.Gun4MuzzleLeft, out look.Gun4MuzzleRight);
		Animator unused;
		look.Gun5 = Gun(5, g, out look.Gun5Anim, out unused, out look.Gun5MuzzleLeft, out look.Gun5MuzzleRight);
		look.Gun6 = Gun(6, g, out look.Gun6anim, out unused, out look.Gun6MuzzleLeft, out look.Gun6MuzzleRight);
		look.Gun7 = Gun(7, g, out look.Gun7anim, out unused, out look.Gun7MuzzleLeft, out look.Gun7MuzzleRight);
		look.Gun8 = Gun(8, g, out look.Gun8anim, out unused, out look.Gun8MuzzleLeft, out look.Gun8MuzzleRight);
	}

	// A gun model with its two barrel animators (int parameter "State") and muzzle flashes.
	static GameObject Gun(int id, Transform parent, out Animator left, out Animator right, out GameObject muzzleLeft, out GameObject muzzleRight)
	{
		GameObject gun = Parts.Obj("Gun" + id, parent);
		Transform t = gun.transform;
		left = Child("BarrelLeft", t, new Vector3(-0.3f, 0f, 0f)).AddComponent<Animator>();
		right = Child("BarrelRight", t, new Vector3(0.3f, 0f, 0f)).AddComponent<Animator>();
		muzzleLeft = Parts.Inactive("MuzzleLeft", t);
		muzzleLeft.transform.localPosition = new Vector3(-0.3f, 0f, 1f);
		muzzleRight = Parts.Inactive("MuzzleRight", t);
		muzzleRight.transform.localPosition = new Vector3(0.3f, 0f, 1f);
		if (id > 1)
			gun.SetActive(false);
		return gun;
	}

	// ---- the HUD ----

	void BuildHud()
	{
		GameObject h = hudRoot;
		Transform t = h.transform;
		h.tag = "Hud";
		t.position = HudPosition;

		// The ad components HudScript.Awake hooks its level into.
		TapdaqManager tapdaq = h.AddComponent<TapdaqManager>();
		h.AddComponent<TapdaqCaller>();
		ShowTapdaq showTapdaq = h.AddComponent<ShowTapdaq>();
		showTapdaq.tapdaqManager = tapdaq;
		hudAnimations = h.AddComponent<HudAnimations>();
		look.hudAnim = hudAnimations;
		hud.torpedoScript = h.AddComponent<TorpedoLauncher>();

		GameObject hudCam = Parts.Obj("HudCamera", t);
		hudCam.AddComponent<Camera>();
		hud.hudCamera = hudCam.AddComponent<tk2dCamera>();

		hud.player = player;
		hud.plusBtnSound = Parts.Sound("PlusSound", t);
		hud.airstrikeLaunchSound = Parts.Sound("AirStrikeSound", t);
		hud.minePlotSound = Parts.Sound("LaserSound", t);
		hud.shieldSound = Parts.Sound("ShieldSound", t);

		// The bars, counters and powers; the zoom hides them.
		GameObject items = Parts.Obj("HudItems", t);
		Transform it = items.transform;
		hud.hudItems = items;
		AnimateTweenUsingPositionArray itemsPlace = items.AddComponent<AnimateTweenUsingPositionArray>();
		itemsPlace.positionTarget = new Vector3[] { Vector3.zero };
		itemsPlace.time = 0.2f;
		hudAnimations.hudItems = new AnimateTweenUsingPositionArray[] { itemsPlace };
		player.HUDItems = items;
		hud.txtLvl = Parts.Text("Level", it, "Level:1");
		hud.txtEnemyCount = Parts.Text("EnemiesLeft", it, "0");
		hud.txtCash = Parts.Text("HudCash", it, "0");
		hud.txtCoin = Parts.Text("HudCoins", it, "0");
		hud.HealthBar = Parts.Obj("HealthBar", it);
		Parts.Sprite("HealthFill", hud.HealthBar.transform);
		hud.PowerBar = Parts.Obj("PowerBar", it);
		Parts.Sprite("PowerFill", hud.PowerBar.transform);
		btnShield = Parts.Button("Shield", it, h, "OnInvulPressed");
		btnAirStrike = Parts.Button("AirStrike", it, h, "OnAirStrikePressed");
		btnLaser = Parts.Button("Laser", it, h, "OnLaserMissilePressed");
		btnTorpedo = Parts.Button("Torpedo", it, h, null);
		hud.btnTorpedo = btnTorpedo;
		btnHealth = Parts.Button("Health", it, h, "OnHealthBtnPressed");
		btnPower = Parts.Button("Power", it, h, "OnPowerUpBtnPressed");
		Parts.Button("Pause", it, h, "onBackPause");
		look.bullets = new GameObject[5];
		for (int i = 0; i < 5; i++)
			look.bullets[i] = Parts.Sprite("BulletIcon" + (i + 1), it).gameObject;

		// Fire and zoom stay on screen in the scope view.
		GameObject game = Parts.Obj("GameItems", t);
		Transform gt = game.transform;
		hud.gameItems = game;
		player.GameItems = game;
		btnFire = Parts.Button("Fire", gt, cameraRoot, null);
		btnFire.SendMessageOnDownMethodName = "onDown";
		btnFire.SendMessageOnUpMethodName = "onUp";
		look.FireButton = btnFire.gameObject.AddComponent<tk2dSprite>();
		btnZoom = Parts.Button("Zoom", gt, cameraRoot, "ToggleZoom");

		hud.aim = Parts.Obj("Aim", t);
		hud.crossHair = Parts.Obj("CrossHair", t);
		hud.zoomScope = Parts.Inactive("ZoomScope", t);
		hud.headShot = Parts.Inactive("HeadShot", t);
		hud.distaceShot = Parts.Inactive("DistanceShot", t);
		hud.sharkBite = Parts.Inactive("SharkBite", t);
		look.reloadText = Parts.Text("Reloading", t, "RELOADING").gameObject;
		look.reloadText.SetActive(false);
		player.hitSprite = Parts.Sprite("HitFlash", t);
		player.hitSprite.gameObject.SetActive(false);
		player.bloodEffect = Parts.Sprite("BloodOverlay", t);
		player.bloodEffect.gameObject.SetActive(false);
		player.BloodSplat = Parts.Obj("BloodSplatAnim", t).AddComponent<tk2dSpriteAnimator>();

		hud.pausePanel = Parts.Dialog("PausePanel", t, h, "QuitYes", "onPauseYes");
		Parts.Button("QuitNo", hud.pausePanel.transform, h, "onPauseNo");
		hud.newUnityScreen = Parts.Dialog("NewUnitDialog", t, h, "NewUnitOk", "onNewUnityContinue");
		hud.newUnitName = Parts.Text("NewUnitName", hud.newUnityScreen.transform);
		hud.totalUnityScreen = Parts.Dialog("TotalUnitsDialog", t, h, "TotalUnitsOk", "onTotalUnityContinue");
		hud.totalUnitCount = Parts.Text("TotalUnits", hud.totalUnityScreen.transform, "0");
	}

	// ---- the first-level tutorial: dialogs over the HUD, each step gating the HUD buttons ----

	void BuildTutorial()
	{
		GameObject panel = Parts.Inactive("TutorialPanel", hudRoot.transform);
		Transform t = panel.transform;
		tutorial = panel.AddComponent<TutorialScript>();
		hud.TutorialPanel = panel;

		tutorial.player = player;
		tutorial.hud = hud;
		tutorial.heliMove = heli;
		tutorial.alarmSound = Parts.Sound("AlarmSound", t);
		tutorial.bg = Parts.Inactive("TutorialBg", t);
		tutorial.welcomeDialog = Parts.Dialog("TutorialStart", t, panel, "TutorialOk", "OnWelcomeContinuePressed");
		tutorial.moveDialog = Parts.Dialog("TutorialMove", t, panel, "TutorialOk", "OnTouchContinuePressed");
		tutorial.zoomPanel = Parts.Panel("TutorialZoomIn", t);
		tutorial.zoomOutPanel = Parts.Panel("TutorialZoomOut", t);
		// The shield and laser steps wait for the HUD button their arrow points at.
		tutorial.instructionDialogue = Parts.Panel("TutorialShield", t);
		tutorial.missileDialog = Parts.Panel("TutorialLaser", t);
		tutorial.paratrooperDialog = Parts.Dialog("TutorialParatroopers", t, panel, "TutorialOk", "OnParaContinue");
		tutorial.tutorialCompleteDialog = Parts.Dialog("TutorialDone", t, panel, "TutorialOk", "onTutorialContinuePressed");
		tutorial.tutorial2Dialog = Parts.Dialog("TutorialTwo", t, panel, "TutorialOk", "onTutorial2DialogPressed");
		tutorial.instructionArrow = Parts.Inactive("ShieldArrow", t);
		tutorial.missileArrow = Parts.Inactive("LaserArrow", t);
		tutorial.zoomArrow = Parts.Inactive("ZoomArrow", t);
		tutorial.MovementArrow = Parts.Inactive("MovementArrow", t);
		tutorial.paraArrows = Parts.Obj("ParatrooperArrows", tutorial.paratrooperDialog.transform);

		tutorial.btnInVul = btnShield.gameObject;
		tutorial.btnAirstrike = btnAirStrike.gameObject;
		tutorial.btnMines = btnLaser.gameObject;
		tutorial.btnHealthUp = btnHealth.gameObject;
		tutorial.btnPowerUp = btnPower.gameObject;
		tutorial.btnZoom = btnZoom.gameObject;
		tutorial.BtnFire = btnFire.gameObject;
		tutorial.btnTorpedo = btnTorpedo.gameObject;
	}

	// ---- the result screen, and the level map, store and top-up it leads to ----

	void BuildResult()
	{
		GameObject r = resultRoot;
		Transform t = r.transform;
		t.position = ResultPosition;
		hud.levelFailComplete = result;
		result.hud = hud;
		result.player = player;
		result.failSound = Parts.Sound("FailSound", t);
		result.completeSound = Parts.Sound("CompleteSound", t);
		result.WinAnimation = Parts.Obj("WinAnimation", t).AddComponent<tk2dSpriteAnimator>();
		result.medalParent = Parts.Obj("Medals", t);
		result.DestroySections = new GameObject[0];
		result.DestroyText = new GameObject[0];

		// Stats and the buttons; hidden when the level map opens.
		GameObject other = Parts.Obj("Results", t);
		Transform o = other.transform;
		result.OtherRoot = other;
		result.WinText = Parts.Text("WinText", o, "LEVEL COMPLETE").gameObject;
		result.FailText = Parts.Text("FailText", o, "LEVEL FAILED").gameObject;
		result.FailText.SetActive(false);
		result.VictoryText = Parts.Obj("VictoryBanner", o);
		result.txtLevel = Parts.Text("ResultLevel", o, "0");
		result.MissionCount = result.txtLevel.gameObject;
		result.txtHeadshots = Parts.Text("Headshots", o, "0");
		result.HeadshotCount = result.txtHeadshots.gameObject;
		result.txtScore = Parts.Text("Score", o, "0");
		result.ScoreCount = result.txtScore.gameObject;
		result.CashText = Parts.Text("RewardCash", o, "0");
		result.CashValueText = result.CashText.gameObject;
		result.CashImage = Parts.Sprite("CashIcon", o).gameObject;
		result.CoinsText = Parts.Text("RewardCoins", o, "0");
		result.CoinValueText = result.CoinsText.gameObject;
		result.CoinImage = Parts.Sprite("CoinIcon", o).gameObject;
		result.btnContinue = Parts.Button("Next", o, r, "OnNext").gameObject;
		result.btnRetry = Parts.Button("Retry", o, r, "OnRetry").gameObject;
		result.btnRetry.SetActive(false);
		Parts.Button("Home", o, r, "OnHome");
		Parts.Button("LevelMap", o, r, "onLevelSelection");

		// Level-up popup: slides in (position 0) and away (position 1).
		GameObject levelUp = Parts.Panel("LevelUpPopup", t);
		Transform lu = levelUp.transform;
		LevelUpScript levelUpScript = levelUp.AddComponent<LevelUpScript>();
		AnimateTweenUsingPositionArray slide = levelUp.AddComponent<AnimateTweenUsingPositionArray>();
		slide.positionTarget = new Vector3[] { Vector3.zero, new Vector3(0f, 600f, 0f) };
		slide.time = 0.3f;
		levelUpScript.tweenObject = slide;
		levelUpScript.LevelText = Parts.Text("LevelUpText", lu, "0");
		levelUpScript.LevelUpSound = Parts.Sound("LevelUpSound", lu);
		result.txtLevelCount = Parts.Text("LevelUpCount", lu, "0");
		Parts.Button("LevelUpOk", lu, levelUp, "onContinuePressed");
		result.levelUpScreen = levelUp;

		GameObject rate = Parts.Panel("RateUsPopup", t);
		result.rateUs = rate.AddComponent<RateUsScript>();
		result.rateUs.btnRateUs = Parts.Button("RateUs", rate.transform, rate, null);

		// The top bar is found by name when the result screen opens, so it lives on it; the level
		// map (LevelMap button), its store and the top-up panel are shown over it.
		InAppScreenHandler topUp = Parts.TopUpPanel(t);
		TopBarScript bar = Parts.TopBar(t, topUp);
		bar.gameObject.SetActive(true);
		NewStoreScript store = Parts.Store(t, bar);
		LevelSelection map = Parts.LevelMap(t, bar, store);
		hud.store = store;
		result.LevelSelectionPanel = map.gameObject;
	}

	// ---- enemies: the spawn manager, its points and prefabs, the paratrooper dropper ----

	void BuildSpawner()
	{
		GameObject s = spawnRoot;
		Transform t = s.transform;
		s.tag = "SpawnManager";
		spawner.levelCompleteOrBossShowDelay = 0.5f;
		spawner.paratrooperDropper = dropper;

		// Ships and submarines come over the sea from 200-220 units ahead, copters lower and
		// nearer, planes high and far; all face the player when they start moving.
		spawner.shipSpawnPointParent = Points("SeaSpawnPoints", t, "Sea", 220f, 0f, new float[] { -40f, -20f, 0f, 20f, 40f });
		spawner.copterSpawnPointParent = Points("HoverSpawnPoints", t, "Hover", 180f, 25f, new float[] { -30f, 0f, 30f });
		spawner.planeSpawnPointParent = Points("SkySpawnPoints", t, "Sky", 350f, 45f, new float[] { -25f, 0f, 25f });
		spawner.subSpawnPointParent = Points("DiveSpawnPoints", t, "Dive", 200f, 0f, new float[] { -35f, 5f, 35f });
		spawner.bossSpawnPoint = Child("BossSpawnPoint", t, new Vector3(0f, 0f, 320f)).transform;
		spawner.tutorialShipPoint = Child("TutorialSeaPoint", t, new Vector3(0f, 0f, 160f)).transform;
		spawner.tutorialCopterPoint = Child("TutorialHoverPoint", t, new Vector3(20f, 25f, 140f)).transform;

		spawner.enemyMiniShipPrefab = MiniShipPrefab();
		spawner.enemyNavyshipPrefab = NavyShipPrefab();
		spawner.enemyAdmiralPrefab = AdmiralShipPrefab();
		spawner.enemyCopterPrefab = CopterPrefab();
		spawner.spitFirePrefab = SpitFirePrefab();
		spawner.f22Prefab = F22Prefab();
		spawner.submarinePrefab = SubmarinePrefab();
		spawner.enemyCarrierShipPrefab = CarrierPrefab();
		spawner.enemySoldierPrefab = SoldierPrefab();

		// Paratroopers start at the dropper, above the sea ahead, and land on boats 65 units out.
		Transform d = dropperRoot.transform;
		d.position = new Vector3(0f, 40f, 80f);
		dropper.spawnManager = spawner;
		float[] angles = new float[] { -30f, -15f, 0f, 15f, 30f };
		GameObject targets = Parts.Obj("DropTargets", d);
		GameObject starts = Parts.Obj("DropStarts", d);
		GameObject boats = Parts.Obj("LandingBoats", d);
		for (int i = 0; i < angles.Length; i++)
		{
			Vector3 p = Around(65f, 0f, angles[i]);
			Parts.Obj("p" + (i + 1), targets.transform).transform.position = p;
			Parts.Obj("p" + (i + 1), starts.transform).transform.position = new Vector3(p.x, 40f, p.z);
			Art("LandingBoat" + (i + 1), boats.transform).transform.position = p;
		}
		dropper.dropTargetPointParent = targets;
		dropper.dropInitialPointParent = starts;
	}

	// A point on the sea (or above it) at the given distance and bearing from the player.
	static Vector3 Around(float distance, float height, float bearing)
	{
		float rad = bearing * Mathf.Deg2Rad;
		return new Vector3(Mathf.Sin(rad) * distance, height, Mathf.Cos(rad) * distance);
	}

	static GameObject Points(string name, Transform parent, string prefix, float distance, float height, float[] bearings)
	{
		GameObject go = Parts.Obj(name, parent);
		for (int i = 0; i < bearings.Length; i++)
			Parts.Obj(prefix + "Point" + (i + 1), go.transform).transform.position = Around(distance, height, bearings[i]);
		return go;
	}

	// ---- powers and effects ----

	void BuildPowers()
	{
		PoolHandler pools = poolRoot.AddComponent<PoolHandler>();
		pools.enemyRocketPrefab = RocketPrefab();
		pools.enemyRocketQuantity = 5;
		pools.mgPrefab = MgBulletPrefab();
		pools.mgQuantity = 5;
		pools.fireEffectPrefab = FireEffectPrefab();
		pools.fireEffectQuantity = 6;

		// Laser missiles leave from beside the player; torpedoes from the waterline ahead.
		Transform t = powersRoot.transform;
		PowerLaserMissile mine = powersRoot.AddComponent<PowerLaserMissile>();
		mine.misslesPrefab = LaserMissilePrefab();
		mine.missileTransform = Child("MissilePoint", t, new Vector3(2f, 3f, 2f)).transform;
		mine.torpedoTransform = Child("TorpedoPoint", t, new Vector3(0f, 0f, 4f)).transform;
		hud.mine = mine;

		// Air-strike shells rise from behind the player and arc onto their targets.
		PowerArtillery artillery = powersRoot.AddComponent<PowerArtillery>();
		artillery.shellPrefab = ArtilleryShellPrefab();
		artillery.firePoint = Child("ArtilleryPoint", t, new Vector3(0f, 8f, -4f)).transform;
		artillery.shellsPerStrike = 3;
		artillery.shellSpacing = 3f;
		hud.artillery = artillery;

		// The strike group waits behind the player; nothing in the scripts launches it, but its
		// Start sets the air-strike damage.
		Transform a = airStrikeRoot.transform;
		a.position = new Vector3(0f, 80f, -250f);
		AirStrikeScript strike = airStrikeRoot.AddComponent<AirStrikeScript>();
		strike.player = playerRoot;
		strike.planes = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			strike.planes[i] = Parts.Inactive("StrikeJet" + (i + 1), a);
			strike.planes[i].transform.localPosition = new Vector3(-30f + 20f * i, 0f, 0f);
		}
		strike.bombPrefab = AirStrikeBombPrefab();
		strike.jetSound = Parts.Sound("JetSound", a);
		strike.launchSound = Parts.Sound("LaunchSound", a);
	}

	// ---- level switching (one start position and one spawn manager, repeated for the 8 slots) ----

	void BuildSwitcher()
	{
		Transform t = switcherRoot.transform;
		switcher.player = player;
		switcher.hud = hud;
		switcher.aim = hud.aim;
		switcher.levelEndAnimationTime = 10f;
		switcher.levelStartingPositions = new Transform[8];
		switcher.levelSpawnManagers = new EnemySpawnManager[8];
		for (int i = 0; i < 8; i++)
		{
			switcher.levelStartingPositions[i] = Parts.Obj("StartPosition" + (i + 1), t).transform;
			switcher.levelSpawnManagers[i] = spawner;
		}
	}
}
