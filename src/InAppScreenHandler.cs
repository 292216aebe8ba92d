/*
 * Drives the store screen for buying coins and cash. While enabled it marks the current scene,
 * listens to `InAppHandler`'s static ad-status and purchase events, and wires the two buy buttons.
 * Those buttons switch between the overview panel and the coin or cash offer lists. Each offer
 * method starts an `InAppHandler` purchase and records an analytics prefix in
 * `Constants.EventStringIAPStore`, which `InAppHandler` reads if the purchase fails. Balance
 * labels are redrawn from `PreferenceManager` whenever a purchase is credited.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using PathologicalGames;

public class InAppScreenHandler : MonoBehaviour {
	
	public TextMesh coinCurrency;
	public TextMesh cashCurrency;
	public GameObject cashGemPanel;
	public GameObject cashGemSubPanel;
	public GameObject CoinsPanel;
	public GameObject CashPanel;
	public tk2dUIItem btnBuyCash;
	public tk2dUIItem btnBuyCoin;

	
	
	/// <summary>
	/// Makes sure billing is started even if this screen comes up before any `InAppHandler`
	/// component, then shows the stored balances.
	/// </summary>
	void Start()
	{	
		InAppHandler.initialize ();			
		reloadCash ();
	}
	
	/// <summary>
	/// Subscribes to the static `InAppHandler` events. Since `OnDisable` unsubscribes, each enable
	/// and disable pair leaves the handler count unchanged.
	/// </summary>
	void OnEnable()
	{
		Constants.Current_Scene = Constants.Android_Scene.STORE_CASHGEM_PANEL;
		InAppHandler.AdStatusRecieved += AdStatus;				
		InAppHandler.CashPurchased += updateCash;
		// The buttons are optional; without one, that panel switch is simply not wired.
		if(btnBuyCash != null)
		btnBuyCash.OnClick += OnBuyCashClicked;
		if(btnBuyCoin != null)
		btnBuyCoin.OnClick += OnBuyCoinClicked;

	}
	
	/// <summary>
	/// Deactivating the screen, including through `OnClosePressed`, returns the scene marker to
	/// `MENU` and detaches all handlers.
	/// </summary>
	void OnDisable()
	{
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		InAppHandler.AdStatusRecieved -= AdStatus;		
		InAppHandler.CashPurchased -= updateCash;
		if(btnBuyCash != null)
		btnBuyCash.OnClick -= OnBuyCashClicked;
		if(btnBuyCoin != null)
		btnBuyCoin.OnClick -= OnBuyCoinClicked;

	}
	
	/// <summary>
	/// The amount is only printed. The labels are re-read from `PreferenceManager`, which
	/// `InAppHandler` has already credited before raising the event.
	/// </summary>
	void updateCash(int c)
	{
		print ("Coins bought" + c.ToString());		
		reloadCash();
	}
	
	/// <summary>
	/// Both labels must be assigned, or neither is updated.
	/// </summary>
	void reloadCash()
	{	
		if (coinCurrency != null && cashCurrency != null) {
			coinCurrency.text = ""+PreferenceManager.getPlayerCoins();
			cashCurrency.text = ""+PreferenceManager.getPlayerCash();
		}
	}
	
	/// <summary>
	/// Only a `true` status changes state; `false` never clears `AdsRemoved`.
	/// </summary>
	void AdStatus(bool status)
	{				
		print ("Ad Status = " + status.ToString());
		if (status == true) {
			PreferenceManager.AdsRemoved = true;
		}
	}
	
	/// <summary>
	/// Offer numbers do not follow product numbers: `Offer0` buys `Coins6` (14), `Offer1` to
	/// `Offer5` buy `Coins1` to `Coins5`, `Offer01` buys `Cash6` (20000), and `Offer6` to `Offer10`
	/// buy `Cash1` to `Cash5`.
	/// </summary>
	void Offer0Selected()
	{
		InAppHandler.Purchase_Coins6 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds14");
		// Read by `InAppHandler.purchaseFailedEvent` to name the failure event, and reset to
		// "IAPStore:" after a successful purchase.
		Constants.EventStringIAPStore = "IAPStore:AddDiamonds:Diamonds14:";
	}
	
	void Offer1Selected() {
		InAppHandler.Purchase_Coins1 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds28");
		Constants.EventStringIAPStore = "IAPStore:AddDiamonds:Diamonds28:";
	}
	
	void Offer2Selected() {
		InAppHandler.Purchase_Coins2 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds75");
		Constants.EventStringIAPStore = "IAPStore:AddDiamonds:Diamonds75:";
	}
	
	void Offer3Selected() {
		InAppHandler.Purchase_Coins3 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds175");
		Constants.EventStringIAPStore = "IAPStore:AddDiamonds:Diamonds175:";
	}
	
	void Offer4Selected() {
		InAppHandler.Purchase_Coins4 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds395");
		Constants.EventStringIAPStore = "IAPStore:AddDiamonds:Diamonds395:";
	}
	
	void Offer5Selected() {
		InAppHandler.Purchase_Coins5 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds890");
		Constants.EventStringIAPStore = "IAPStore:AddDiamonds:Diamonds890:";
	}
	
	void Offer01Selected() {
		InAppHandler.Purchase_Cash6 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash20000");
		Constants.EventStringIAPStore = "IAPStore:AddCash:Cash20000:";
	}
	
	void Offer6Selected() {
		InAppHandler.Purchase_Cash1 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash40000");
		Constants.EventStringIAPStore = "IAPStore:AddCash:Cash40000:";
	}
	
	void Offer7Selected() {		
		InAppHandler.Purchase_Cash2 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash120000");
		Constants.EventStringIAPStore = "IAPStore:AddCash:Cash120000:";
	}
	
	void Offer8Selected() {		
		InAppHandler.Purchase_Cash3 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash280000");
		Constants.EventStringIAPStore = "IAPStore:AddCash:Cash280000:";
	}
	
	void Offer9Selected() {		
		InAppHandler.Purchase_Cash4 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash632000");
		Constants.EventStringIAPStore = "IAPStore:AddCash:Cash632000:";
	}
	
	void Offer10Selected() {		
		InAppHandler.Purchase_Cash5 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash1264000");
		Constants.EventStringIAPStore = "IAPStore:AddCash:Cash1264000:";
	}
	
	/// <summary>
	/// Does not set `EventStringIAPStore`, so a failure here is logged under whatever prefix was
	/// last stored.
	/// </summary>
	void removeAdsSelected() {
		InAppHandler.Purchase_AdRemoval ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store:RemoveAds");
	}

	/// <summary>
	/// The four panel fields are used without null checks, so they must be assigned in the scene.
	/// `OnBuyCoinClicked` differs only in which list is shown and the event logged.
	/// </summary>
	public void OnBuyCashClicked()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash");
		Constants.Current_Scene = Constants.Android_Scene.STORE_CASHGEM_BUY;
		cashGemSubPanel.SetActive (true);
		cashGemPanel.SetActive (false);			
		CoinsPanel.SetActive (false);
		CashPanel.SetActive (true);				
	}

	public void OnBuyCoinClicked()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds");
		Constants.Current_Scene = Constants.Android_Scene.STORE_CASHGEM_BUY;
		cashGemSubPanel.SetActive (true);
		cashGemPanel.SetActive (false);			
		CoinsPanel.SetActive (true);
		CashPanel.SetActive (false);				
	}
		
	/// <summary>
	/// Deactivating the object runs `OnDisable`, which unsubscribes events and sets the scene back
	/// to `MENU`.
	/// </summary>
	public void OnClosePressed()
	{		
		this.gameObject.SetActive(false);
	}
}
