using UnityEngine;
using System;

/// <summary>
/// The bar above the menus and the store: cash, coins and energy, the "+" buttons that open the
/// top-up panel, and the back button, which goes back one screen (a store panel to the store, the
/// store to the level map, the level map to the menu, the top-up panel closed).
/// </summary>
public class TopBarScript : MonoBehaviour {

	/// <summary>
	/// Raised by the back button (the store tutorial waits for it).
	/// </summary>
	public static event Action onBackPressed;

	public GameObject btnBack;
	public tk2dUIItem btnAddCash;
	public tk2dUIItem btnAddCoins;
	// Tagged Cash and Coin; they always hold a plain whole number.
	public TextMesh txtCash;
	public TextMesh txtCoins;
	// Its x scale is the energy left (0..1).
	public GameObject energyBar;

	public InAppScreenHandler topUpPanel;
	public NewStoreScript store;
	public LevelSelection levelSelection;
	// The main menu of this scene; empty where there is none (the level map then leads to Menus).
	public MainMenu mainMenu;

	bool isEnergyBarUpdating = true;
	bool isTopUpOpen;

	void OnEnable() {
		btnBack.GetComponent<tk2dUIItem>().OnClick += onBackClicked;
		btnAddCash.OnClick += onAddCashClicked;
		btnAddCoins.OnClick += onAddCoinsClicked;
		updateBars();
	}

	void OnDisable() {
		btnBack.GetComponent<tk2dUIItem>().OnClick -= onBackClicked;
		btnAddCash.OnClick -= onAddCashClicked;
		btnAddCoins.OnClick -= onAddCoinsClicked;
	}

	void Update() {
		if (isEnergyBarUpdating) {
			updateEnergyBar();
		}
		// The store, however it was opened, leads back through this button.
		if (store.gameObject.activeInHierarchy && !btnBack.activeSelf) {
			btnBack.SetActive(true);
		}
		// The panel sets MENU when it closes; the screen it was opened from is put back.
		if (isTopUpOpen && !topUpPanel.gameObject.activeInHierarchy) {
			isTopUpOpen = false;
			Constants.Current_Scene = Constants.beforePlusScene;
			updateCashAndGems();
		}
	}

	public void updateBars() {
		updateCashAndGems();
		if (isEnergyBarUpdating) {
			updateEnergyBar();
		}
	}

	public void updateCashAndGems() {
		Methods.UpdateText(txtCash, PreferenceManager.getPlayerCash().ToString());
		Methods.UpdateText(txtCoins, PreferenceManager.getPlayerCoins().ToString());
	}

	void updateEnergyBar() {
		if (energyBar == null) {
			return;
		}
		Vector3 scale = energyBar.transform.localScale;
		scale.x = EnergyHandler.Instance.getEnergyInPercent();
		energyBar.transform.localScale = scale;
	}

	/// <summary>
	/// false while the store animates the bar, so the bar's own refresh does not fight the tween.
	/// </summary>
	public void energyBarUpdate(bool enable) {
		isEnergyBarUpdating = enable;
	}

	public void showCashDirect(int amountNeeded) {
		openTopUp(true);
	}

	public void showGemsDirect(int amountNeeded) {
		openTopUp(false);
	}

	void openTopUp(bool cash) {
		topUpPanel.gameObject.SetActive(true);
		if (cash) {
			topUpPanel.OnBuyCashClicked();
		} else {
			topUpPanel.OnBuyCoinClicked();
		}
		isTopUpOpen = true;
	}

	void onAddCashClicked() {
		openTopUpFromBar(true);
	}

	void onAddCoinsClicked() {
		openTopUpFromBar(false);
	}

	void openTopUpFromBar(bool cash) {
		if (Constants.isEnergyBarTweening) {
			return;
		}
		if (!isTopUpOpen) {
			Constants.beforePlusScene = Constants.Current_Scene;
		}
		Constants.CashSelected = cash;
		openTopUp(cash);
	}

	void onBackClicked() {
		if (Constants.isEnergyBarTweening) {
			return;
		}
		if (onBackPressed != null) {
			onBackPressed();
		}
		switch (Constants.Current_Scene) {
		case Constants.Android_Scene.STORE_CASHGEM_PANEL:
		case Constants.Android_Scene.STORE_CASHGEM_BUY:
			topUpPanel.OnClosePressed();
			break;
		case Constants.Android_Scene.STORE_GUNUPGRADE:
		case Constants.Android_Scene.STORE_SHIPUPGRADE:
		case Constants.Android_Scene.STORE_SPECIALUPGRADE:
			store.panelGunUpgrade.SetActive(false);
			store.panelShipUpgrade.SetActive(false);
			store.panelSpecialUpgrade.SetActive(false);
			store.panelMain.SetActive(true);
			Constants.Current_Scene = Constants.Android_Scene.STORE;
			break;
		case Constants.Android_Scene.STORE:
			store.gameObject.SetActive(false);
			levelSelection.gameObject.SetActive(true);
			Constants.Current_Scene = Constants.Android_Scene.LEVELSELECT;
			break;
		case Constants.Android_Scene.LEVELSELECT:
			levelSelection.onBack();
			Constants.Current_Scene = Constants.Android_Scene.MENU;
			if (mainMenu != null) {
				btnBack.SetActive(false);
			} else {
				Application.LoadLevel("Menus");
			}
			break;
		}
	}
}
