// The game's scenes, built in code from the project's components.
// Each scene is built with its roots inactive; once everything is wired the roots that are active in
// the scene are switched on, so every reference exists before the first Awake runs.
using System;
using Chat;
using UnityEngine;

public static partial class Scenes
{
	public const string UserMessagePath = "ChatResources/Prefabs/UserMessage";

	/// <summary>
	/// The engine's scene builder: Application.LoadLevel(name) ends here.
	/// </summary>
	public static void Build(string name)
	{
		switch (name)
		{
		case "Splash":
			Splash();
			break;
		case "Menus":
			Menus();
			break;
		case "LoadingScene":
			LoadingScene();
			break;
		case "BattleShipScene":
			BattleShipScene();
			break;
		case "New-ChatUI":
			ChatUI();
			break;
		default:
			Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			break;
		}
	}

	/// <summary>
	/// Boot scene: the objects that live for the whole run.
	/// </summary>
	public static void Splash()
	{
		GameObject gameState = Parts.Root("GameState");
		gameState.AddComponent<GameState>();
		GameObject inApp = Parts.Root("InAppHandler");
		inApp.AddComponent<InAppHandler>();
		GameObject fuel = Parts.Root("FuelPushServiceHandler");
		fuel.tag = "FuelServiceManager";
		fuel.AddComponent<FuelPushServiceHandler>();
		GameObject upsight = Parts.Root("UpsightAdmanager");
		upsight.AddComponent<UpsightAdmanager>();
		GameObject tapjoy = Parts.Root("CustomTapJoyScript");
		tapjoy.AddComponent<CustomTapJoyScript>();
		GameObject chat = Parts.Root("ChatInitilizer");
		chat.AddComponent<ChatInitilizer>();
		UserMessagePrefab();

		Parts.Activate(gameState, inApp, fuel, upsight, tapjoy, chat);
	}

	/// <summary>
	/// Main menu with the top bar, level map, store and top-up panel.
	/// </summary>
	public static void Menus()
	{
		GameObject tapdaq = Parts.Root("TapdaqManager");
		tapdaq.AddComponent<TapdaqManager>();

		GameObject menuRoot = Parts.Root("MainMenu");
		menuRoot.transform.position = Parts.UiPosition;
		MainMenu menu = menuRoot.AddComponent<MainMenu>();
		Transform m = menuRoot.transform;
		Parts.Button("Play", m, menuRoot, "OnPlayButtonPressed");
		Parts.Button("Store", m, menuRoot, "OnStoreButtonPressed");
		menu.SigIn_Btn = Parts.Button("SignIn", m, menuRoot, "OnLoginPressed").gameObject;
		Parts.Button("Leaderboard", m, menuRoot, "OnLeaderBoardPressed");
		Parts.Button("Achievements", m, menuRoot, "OnAchievementsPressed");
		GameObject chat = Parts.Button("Chat", m, null, "EnterChat").gameObject;
		chat.AddComponent<ChatButtonHandler>();
		chat.GetComponent<tk2dUIItem>().sendMessageTarget = chat;
		menu.tk2dCam = Parts.Obj("MenuCamera", m);
		menu.waitingBG = Parts.Panel(Parts.Obj("WaitingForAd", m));

		InAppScreenHandler topUp = Parts.TopUpPanel(null);
		TopBarScript bar = Parts.TopBar(null, topUp);
		NewStoreScript store = Parts.Store(null, bar);
		LevelSelection map = Parts.LevelMap(null, bar, store);

		menu.Bar = bar;
		bar.mainMenu = menu;
		menu.StorePrefab = store.gameObject;
		menu.LevelSelectScreen = map.gameObject;

		// The ad manager must be there before MainMenu.OnEnable starts its ad check.
		Parts.Activate(tapdaq, bar.gameObject, menuRoot);
	}

	/// <summary>
	/// Loading screen: SwitchScreenScript loads the battle at once.
	/// </summary>
	public static void LoadingScene()
	{
		GameObject root = Parts.Root("Loading");
		root.AddComponent<SwitchScreenScript>();
		Parts.Activate(root);
	}

	/// <summary>
	/// Chat screen: ChatManagerGUI with its popups and the scroll area the bubbles go into.
	/// </summary>
	public static void ChatUI()
	{
		GameObject root = Parts.Root("ChatUI");
		root.transform.position = Parts.UiPosition;
		Transform t = root.transform;
		ChatManagerGUI gui = root.AddComponent<ChatManagerGUI>();

		GameObject area = Parts.Obj("ScrollableArea", t);
		gui.scrollArea = area.AddComponent<tk2dUIScrollableArea>();
		gui.scrollContent = Parts.Obj("Messages", area.transform);
		gui.scrollArea.contentContainer = gui.scrollContent;

		gui.sendButton = Parts.Button("Send", t, root, null);
		gui.signupPopup = Parts.Panel("SignUpPopup", t);
		gui.signupButton = Parts.Button("SignUp", gui.signupPopup.transform, root, null);
		gui.warningText = Parts.Panel(Parts.Obj("NameNotAvailable", gui.signupPopup.transform));
		gui.warningPopup = Parts.Panel("ConnectionLost", t);
		gui.retryButton = Parts.Button("Reconnect", gui.warningPopup.transform, root, null);

		Parts.Activate(root);
	}

	/// <summary>
	/// The chat bubble prefab, built at boot, kept for the whole run and registered with Resources.
	/// </summary>
	static void UserMessagePrefab()
	{
		GameObject holder = Parts.Root("~ChatResources");
		UnityEngine.Object.DontDestroyOnLoad(holder);
		GameObject prefab = Parts.Obj("UserMessage", holder.transform);
		Transform t = prefab.transform;
		UserMessage um = prefab.AddComponent<UserMessage>();
		um.backgroundSprite = Parts.Sprite("Bubble", t);
		um.usernameText = Parts.Text("User", t);
		um.messageText = Parts.Text("Message", t);
		// The bubble's font: about 40 characters reach UserMessage.rowLimit, so long messages wrap.
		um.messageText.characterSize = 10f;
		um.timeText = Parts.Text("Time", t);
		Resources.Register(UserMessagePath, prefab);
	}
}
