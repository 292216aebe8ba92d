// Scene parts built in code: the low-level builders and the parts that Menus and BattleShipScene share.
//
// Every builder here follows one rule: a part's root is returned INACTIVE, fully wired; the scene
// activates the roots that are active in it (Parts.Activate). Engine.LoadScene wakes the scripts
// (Awake, OnEnable) only once the builder has returned, in creation order, as Unity loads a scene.
//
//   GameObject Obj(string name, Transform parent)                      plain object under parent (null = root)
//   GameObject Root(string name)                                       a scene root, inactive
//   GameObject Inactive(string name, Transform parent)                 an object that starts inactive
//   GameObject Panel(GameObject go) / Panel(string name, Transform parent)
//                                                                      registers a dialog/panel for `show` (open:); the second form starts inactive
//   tk2dUIItem Button(string name, Transform parent, GameObject target, string clickMessage)
//                                                                      a tk2dUIItem with a BoxCollider; the click message (may be null
//                                                                      when the script subscribes to OnClick) goes to target
//   GameObject Dialog(string name, Transform parent, GameObject target, string okName, string okMessage)
//                                                                      a panel (starts inactive) with one button that sends okMessage to target
//   TextMesh Text(string name, Transform parent) / Text(name, parent, string text)
//   AudioSource Sound(string name, Transform parent)
//   tk2dSprite Sprite(string name, Transform parent)
//   Transform Prefabs()                                                the scene's inactive holder for prefab templates ("~Prefabs");
//                                                                      a template under it is active itself, so Instantiate gives a live copy
//   void Activate(params GameObject[] roots)                           SetActive(true) in that order
//   List<string> OpenPanels() / void Forget()                          for the start: the open panels' names / a new run
//
// Shared parts (all roots inactive when returned; parent may be null):
//   InAppScreenHandler TopUpPanel(Transform parent)                    top-up panel "TopUp" (BuyCash, BuyCoins, CoinsNN, CashNN, RemoveAds, CloseTopUp)
//   TopBarScript TopBar(Transform parent, InAppScreenHandler topUp)    object named "TopBar" (Back, AddCash, AddCoins; texts tagged Cash/Coin; energy bar).
//                                                                      Activate it: it is active in both scenes. Its mainMenu is left empty
//                                                                      (Menus sets it).
//   NewStoreScript Store(Transform parent, TopBarScript topBar)        store "Store" with its StoreTutorial child; sets topBar.store
//   LevelSelection LevelMap(Transform parent, TopBarScript topBar, NewStoreScript store)
//                                                                      level map "LevelMap" (Level1..Level15); sets topBar.levelSelection
using System.Collections.Generic;
using UnityEngine;

public static class Parts
{
	// UI lives far from the 3D world, so that its colliders never meet a gameplay ray.
	public static readonly Vector3 UiPosition = new Vector3(10000f, 10000f, 0f);

	static List<GameObject> panels = new List<GameObject>();

	public static GameObject Obj(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	public static GameObject Root(string name)
	{
		return Inactive(name, null);
	}

	public static GameObject Inactive(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	public static GameObject Panel(GameObject go)
	{
		panels.Add(go);
		return go;
	}

	public static GameObject Panel(string name, Transform parent)
	{
		return Panel(Inactive(name, parent));
	}

	/// <summary>
	/// Drops the registered panels (a new run starts from an empty engine).
	/// </summary>
	public static void Forget()
	{
		panels.Clear();
	}

	/// <summary>
	/// Names of the registered dialogs and panels that are open now, in creation order.
	/// </summary>
	public static List<string> OpenPanels()
	{
		List<string> open = new List<string>();
		panels.RemoveAll(p => p == null);
		for (int i = 0; i < panels.Count; i++)
		{
			if (panels[i].activeInHierarchy)
				open.Add(panels[i].name);
		}
		return open;
	}

	public static tk2dUIItem Button(string name, Transform parent, GameObject target, string clickMessage)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<BoxCollider>();
		tk2dUIItem item = go.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target;
		if (clickMessage != null)
			item.SendMessageOnClickMethodName = clickMessage;
		return item;
	}

	public static GameObject Dialog(string name, Transform parent, GameObject target, string okName, string okMessage)
	{
		GameObject d = Panel(name, parent);
		Button(okName, d.transform, target, okMessage);
		return d;
	}

	public static TextMesh Text(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<TextMesh>();
	}

	public static TextMesh Text(string name, Transform parent, string text)
	{
		TextMesh t = Text(name, parent);
		t.text = text;
		return t;
	}

	public static AudioSource Sound(string name, Transform parent)
	{
		return Obj(name, parent).AddComponent<AudioSource>();
	}

	public static tk2dSprite Sprite(string name, Transform parent)
	{
		return Obj(name, parent).AddComponent<tk2dSprite>();
	}

	public static Transform Prefabs()
	{
		List<GameObject> all = Engine.AllObjects();
		for (int i = 0; i < all.Count; i++)
		{
			if (all[i].name == "~Prefabs" && all[i].transform.parent == null)
				return all[i].transform;
		}
		return Root("~Prefabs").transform;
	}

	public static void Activate(params GameObject[] roots)
	{
		for (int i = 0; i < roots.Length; i++)
		{
			roots[i].SetActive(true);
		}
	}

	static GameObject UiRoot(string name, Transform parent)
	{
		GameObject go = parent == null ? Root(name) : Inactive(name, parent);
		if (parent == null)
			go.transform.position = UiPosition;
		return go;
	}

	// ---- top-up panel ----

	public static InAppScreenHandler TopUpPanel(Transform parent)
	{
		GameObject root = Panel(UiRoot("TopUp", parent));
		InAppScreenHandler h = root.AddComponent<InAppScreenHandler>();
		Transform t = root.transform;
		h.coinCurrency = Text("TopUpCoins", t, "0");
		h.cashCurrency = Text("TopUpCash", t, "0");

		h.cashGemPanel = Obj("TopUpChoice", t);
		h.btnBuyCash = Button("BuyCash", h.cashGemPanel.transform, root, null);
		h.btnBuyCoin = Button("BuyCoins", h.cashGemPanel.transform, root, null);

		h.cashGemSubPanel = Inactive("TopUpList", t);
		h.CoinsPanel = Panel("CoinsList", h.cashGemSubPanel.transform);
		Transform c = h.CoinsPanel.transform;
		Button("Coins14", c, root, "Offer0Selected");
		Button("Coins28", c, root, "Offer1Selected");
		Button("Coins75", c, root, "Offer2Selected");
		Button("Coins175", c, root, "Offer3Selected");
		Button("Coins395", c, root, "Offer4Selected");
		Button("Coins890", c, root, "Offer5Selected");
		h.CashPanel = Panel("CashList", h.cashGemSubPanel.transform);
		c = h.CashPanel.transform;
		Button("Cash20000", c, root, "Offer01Selected");
		Button("Cash40000", c, root, "Offer6Selected");
		Button("Cash120000", c, root, "Offer7Selected");
		Button("Cash280000", c, root, "Offer8Selected");
		Button("Cash632000", c, root, "Offer9Selected");
		Button("Cash1264000", c, root, "Offer10Selected");

		Button("RemoveAds", t, root, "removeAdsSelected");
		Button("CloseTopUp", t, root, "OnClosePressed");
		return h;
	}

	// ---- top bar ----

	public static TopBarScript TopBar(Transform parent, InAppScreenHandler topUp)
	{
		GameObject root = UiRoot("TopBar", parent);
		Transform t = root.transform;
		TopBarScript bar = root.AddComponent<TopBarScript>();

		TextMesh cash = Text("Cash", t, "0");
		cash.gameObject.tag = "Cash";
		TextMesh coins = Text("Coins", t, "0");
		coins.gameObject.tag = "Coin";
		GameObject energyBar = Obj("EnergyBar", t);
		Sprite("EnergyFill", energyBar.transform);

		tk2dUIItem back = Button("Back", t, root, null);
		back.gameObject.SetActive(false);
		tk2dUIItem addCash = Button("AddCash", t, root, null);
		tk2dUIItem addCoins = Button("AddCoins", t, root, null);

		bar.btnBack = back.gameObject;
		bar.energyBar = energyBar;
		bar.txtCash = cash;
		bar.txtCoins = coins;
		bar.btnAddCash = addCash;
		bar.btnAddCoins = addCoins;
		bar.topUpPanel = topUp;
		return bar;
	}

	// ---- store ----

	public static NewStoreScript Store(Transform parent, TopBarScript topBar)
	{
		GameObject root = Panel(UiRoot("Store", parent));
		Transform t = root.transform;
		NewStoreScript s = root.AddComponent<NewStoreScript>();
		s.topBar = topBar;
		topBar.store = s;

		AnimateTweenUsingPositionArray slide = root.AddComponent<AnimateTweenUsingPositionArray>();
		slide.positionTarget = new Vector3[] { root.transform.localPosition };
		slide.time = 0.3f;
		s.StoreMainPanel = slide;
		s.upgradeSound = Sound("UpgradeSound", t);

		// The strip of panel buttons and the store's own navigation stay on screen.
		GameObject strip = Obj("StoreStrip", t);
		Transform st = strip.transform;
		s.btnGunUpgrade = Button("GunPanel", st, root, null);
		s.btnShipUpgrade = Button("HeliPanel", st, root, null);
		s.btnSpecialupgrade = Button("SpecialPanel", st, root, null);
		s.btnBack = Button("StoreBack", st, root, null);
		s.btnPlay = Button("StorePlay", st, root, null);
		Button("Next", st, root, "onNext");
		Button("Prev", st, root, "onPrev");

		s.panelMain = Panel(Obj("StoreMain", t));

		// Gun panel.
		s.panelGunUpgrade = Panel("StoreGuns", t);
		Transform g = s.panelGunUpgrade.transform;
		s.btnGunLeft = Button("GunLeft", g, root, null);
		s.btnGunLeft.gameObject.SetActive(false);
		s.btnGunRight = Button("GunRight", g, root, null);
		s.txtGunTitle = Text("GunTitle", g, STATCONSTANTS.gunNames[0]);
		Transform models = Obj("GunModels", g).transform;
		s.GunsModelArray = new GameObject[STATCONSTANTS.TOTAL_GUNS];
		for (int i = 0; i < STATCONSTANTS.TOTAL_GUNS; i++)
		{
			s.GunsModelArray[i] = Obj("GunModel" + (i + 1), models);
			if (i > 0)
				s.GunsModelArray[i].SetActive(false);
		}
		s.lockSprite = Inactive("Locked", g);
		s.selectedSprite = Inactive("Selected", g);
		s.btnSelect = Button("SelectGun", g, root, null);
		s.GunUpgradePanel = Obj("GunUpgrade", g);
		Transform gu = s.GunUpgradePanel.transform;
		s.btnUpgradeGunDamage = Button("UpgradeDamage", gu, root, null);
		s.txtGunDamageCost = Text("DamageCost", gu);
		s.txtGunUpgradeCost = Text("UpgradeCost", gu);
		s.txtCurrentDamage = Text("CurrentDamage", gu);
		s.txtNextDamage = Text("NextDamage", gu);
		s.GunBuyPanel = Inactive("GunBuy", g);
		s.btnBuyGun = Button("BuyGun", s.GunBuyPanel.transform, root, null);
		s.txtGunPrice = Text("GunPrice", s.GunBuyPanel.transform);
		s.fullyUpgradedDamage = Inactive("DamageFull", g);
		s.fullyUpgradedCapacity = Inactive("CapacityFull", g);

		// Helicopter panel: health (cash) and volt (coins).
		s.panelShipUpgrade = Panel("StoreHeli", t);
		Transform h = s.panelShipUpgrade.transform;
		Button("HealthTab", h, root, "OnHealthPressed");
		Button("VoltTab", h, root, "OnVoltPressed");
		s.btnHealthandVoltUpgrade = Button("UpgradeHeli", h, root, null);
		s.txtHealthVoltTitle = Text("HeliTitle", h);
		s.txtCurrentHealth = Text("CurrentHeli", h, "0");
		s.txtNextHealth = Text("NextHeli", h);
		s.txtHealthUpgradeCost = Text("HeliCost", h);
		s.VoltHealthSprite = Sprite("HeliIcon", h);

		// Special panel: shield, air strike, laser (coins).
		s.panelSpecialUpgrade = Panel("StoreSpecial", t);
		Transform sp = s.panelSpecialUpgrade.transform;
		Button("ShieldTab", sp, root, "OnShieldPressed");
		GameObject airTab = Button("AirStrikeTab", sp, root, "OnAirStrikePressed").gameObject;
		GameObject laserTab = Button("LaserTab", sp, root, "OnLaserPressed").gameObject;
		s.btnShieldUpgrade = Button("UpgradeSpecial", sp, root, "onShieldUpgradePressed");
		s.txtSpecial = Text("SpecialTitle", sp);
		s.txtCurrentSpecial = Text("CurrentSpecial", sp, "0");
		s.txtNextSpecial = Text("NextSpecial", sp);
		s.txtSpecialUpgradeCost = Text("SpecialCost", sp);

		// Dialogs.
		s.EnergyWarningDialog = Panel("EnergyDialog", t);
		Button("RefillYes", s.EnergyWarningDialog.transform, root, "EnergyWarningDialogYesButtonCallback");
		Button("RefillNo", s.EnergyWarningDialog.transform, root, "EnergyWarningDialogCancelButtonCallback");
		s.weaponBuyDialogue = Panel("OfferDialog", t);
		Button("OfferYes", s.weaponBuyDialogue.transform, root, "onWeaponBuyYes");
		Button("OfferNo", s.weaponBuyDialogue.transform, root, "onWeaponBuyNo");

		// Store tutorial: a child, active by default; it hides itself once shown.
		GameObject tut = Panel(Obj("StoreTutorial", t));
		s.storeTutorial = tut;
		StoreTutorial tutorial = tut.AddComponent<StoreTutorial>();
		Transform tt = tut.transform;
		tutorial.bg = Inactive("TutorialBg", tt);
		tutorial.welcomeDialog = Dialog("TutorialWelcome", tt, tut, "TutorialOk", "OnWelcomeContinuePressed");
		tutorial.upgradeGunDialog = Dialog("TutorialUpgradeGun", tt, tut, "TutorialOk", "OnUpgradeGunContinuePressed");
		tutorial.upgradeGunDetailsDialog = Panel("TutorialGunDetails", tt);
		tutorial.upgradeGunSuccessDialog = Dialog("TutorialGunUpgraded", tt, tut, "TutorialOk", "OnGunUpgradeSuccessContinue");
		tutorial.upgradeShieldDetailDialog = Dialog("TutorialShieldDetails", tt, tut, "TutorialOk", "OnUpgradeShieldContinuePressed");
		tutorial.upgradeShieldSuccessDialog = Dialog("TutorialShieldUpgraded", tt, tut, "TutorialOk", "OnShieldUpgradeSuccessContinue");
		tutorial.tutorialCompleteDialog = Dialog("TutorialComplete", tt, tut, "TutorialOk", "OnCompleteTutorialContinue");
		tutorial.upgradeGunArrow = Obj("UpgradeGunArrow", tt);
		tutorial.upgradeShieldArrow = Inactive("UpgradeShieldArrow", tt);
		tutorial.gunPanelArrow = Inactive("GunPanelArrow", tt);
		tutorial.backArrow = Inactive("BackArrow", tt);
		tutorial.specialArrow = Inactive("SpecialArrow", tt);
		tutorial.btnAirStrike = airTab;
		tutorial.btnLaserBomb = laserTab;
		tutorial.btnAddCash = topBar.btnAddCash.gameObject;
		tutorial.btnBack = topBar.btnBack.GetComponent<tk2dUIItem>();
		tutorial.btnGunLeft = s.btnGunLeft;
		tutorial.btnGunRight = s.btnGunRight;
		tutorial.btnShieldUpgrade = s.btnShieldUpgrade.gameObject;
		tutorial.btnUpgradeGun = s.btnUpgradeGunDamage;
		tutorial.btnBuyGun = s.btnBuyGun;
		tutorial.btnSelectGun = s.btnSelect;
		tutorial.btnPlay = s.btnPlay.gameObject;
		tutorial.btnGunPanel = s.btnGunUpgrade;
		tutorial.btnHeliPanel = s.btnShipUpgrade;
		tutorial.BtnSpecialPanel = s.btnSpecialupgrade;
		tutorial.btnHealthUpgrade = s.btnHealthandVoltUpgrade.gameObject;
		return s;
	}

	// ---- level map ----

	public static LevelSelection LevelMap(Transform parent, TopBarScript topBar, NewStoreScript store)
	{
		GameObject root = Panel(UiRoot("LevelMap", parent));
		LevelSelection map = root.AddComponent<LevelSelection>();
		map.topBar = topBar;
		map.store = store;
		topBar.levelSelection = map;
		map.tweenTime = 0.3f;
		map.levels = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			tk2dUIItem b = Button("Level" + (i + 1), root.transform, root, "onLevelButton");
			b.gameObject.AddComponent<tk2dSprite>();
			map.levels[i] = b.gameObject;
		}
		map.Dot = Inactive("Dot", root.transform);
		return map;
	}
}
