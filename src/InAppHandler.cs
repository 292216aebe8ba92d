/*
 * Runs the Google Play in-app billing flow through the GoogleIAB plugin and turns its callbacks
 * into game state and static events. `initialize` starts billing once per process. The
 * `GoogleIABManager` callbacks, subscribed while this component is enabled, drive the rest:
 * billing support leads to an inventory query, and query or purchase results are matched by
 * product id. Coin and cash products are consumed, credited through `PreferenceManager`, announced
 * via `CashPurchased` and shown by `updateCashAndGems`. Ad removal sets `AdsRemoved` and the
 * static `areAdsDisabled` flag. `Constants.EventStringStore` and `EventStringIAPStore` are shared
 * with the store screen to build analytics event names.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;
using PathologicalGames;
using Prime31;


public class InAppHandler : MonoBehaviour 
{
	/// <summary>
	/// Product ids passed to GoogleIAB. Each Coins/Cash id pairs with the same-numbered amount
	/// constant below, e.g. `InAppID_Coins6` credits `Coins6` = 14.
	/// </summary>
	public const string InAppID_AdRemoval = "nba3d.noads";
	public const string InAppID_Coins1 = "nba3d0001";
	public const string InAppID_Coins2 = "nba3d0002";
	public const string InAppID_Coins3 = "nba3d0003";
	public const string InAppID_Coins4 = "nba3d0004";
	public const string InAppID_Coins5 = "nba3d0005";
	public const string InAppID_Coins6 = "nba3d00011";
	
	public const string InAppID_Cash1 = "nba3d0006";
	public const string InAppID_Cash2 = "nba3d0007";
	public const string InAppID_Cash3 = "nba3d0008";
	public const string InAppID_Cash4 = "nba3d0009";
	public const string InAppID_Cash5 = "nba3d00010";	
	public const string InAppID_Cash6 = "nba3d00012";

	/// <summary>
	/// Amounts credited per product. The "6" pack is the smallest of each kind (14 coins, 20000
	/// cash), and the others rise from 1 to 5.
	/// </summary>
	public const int Coins6 = 14; 
	public const int Coins1 = 28;
	public const int Coins2 = 75; 
	public const int Coins3 = 175; 
	public const int Coins4 = 395;
	public const int Coins5 = 890; 

	public const int Cash1 = 40000; 
	public const int Cash2 = 120000; 
	public const int Cash3 = 280000; 
	public const int Cash4 = 632000; 
	public const int Cash5 = 1264000; 
	public const int Cash6 = 20000; 
 	/// <summary>
 	/// Initialising events with an empty delegate lets them be raised with no subscribers without a
 	/// `NullReferenceException`.
 	/// </summary>
 	public static event Action InAppCanceled = delegate {};
	public static event Action <bool> AdStatusRecieved = delegate {};	
	public static event Action <int> CashPurchased = delegate {};
	public static event Action ContinuePurchased;
	public static event Action AirstrikePurchased;
	/// <summary>
	/// Static, so once an ad-removal purchase is seen it stays true for the rest of the process. It
	/// also suppresses later `AdStatusRecieved(false)` calls.
	/// </summary>
	public static bool areAdsDisabled = false;
	
	private bool doneInit = false;
	private bool shownOnce = false;
	/// <summary>
	/// Static guard shared by every caller of `initialize`, including `InAppScreenHandler.Start`,
	/// so `GoogleIAB.init` runs at most once per process.
	/// </summary>
	private static bool initialized = false;
	
	/// <summary>
	/// Surviving scene loads keeps the billing event handlers attached while the player moves
	/// between scenes.
	/// </summary>
	void Start()
	{
		DontDestroyOnLoad(this);
		initialize ();
	}

	/// <summary>
	/// Safe to call repeatedly: calls after the first only log. Billing results arrive later
	/// through the `GoogleIABManager` events, not as a return value.
	/// </summary>
	public static void initialize()
	{
		if (!initialized) {
			string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			
			GoogleIAB.init (key);
			Debug.Log ("after init");
			
			initialized = true;	
		} else {
			Debug.Log ("InApp Already initialized.");
		}
	}
	
	/// <summary>
	/// Subscribing here and removing the same handlers in `OnDisable` keeps the static
	/// `GoogleIABManager` events from calling into a disabled or destroyed component.
	/// </summary>
	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;		
	}
	
	void AdStatus(bool status)
	{				
		print ("Ad Status = " + status.ToString());		
	}
	
	void OnDisable()
	{		
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;	
	}
	
	void OnDestroy()
	{		
	}
	
	
	void itemDataRequestFailedEvent()
	{
		Debug.Log("itemDataRequestFailedEvent");
	}
	void purchaseUpdatesRequestFailedEvent()
	{
		Debug.Log("purchaseUpdatesRequestFailedEvent");
	}	
	void onSdkAvailableEvent( bool isTestMode )
	{
		Debug.Log("onSdkAvailableEvent. isTestMode: " + isTestMode);
	}	
	void onGetUserIdResponseEvent( string userId )
	{
		Debug.Log( "onGetUserIdResponseEvent: " + userId );
	}
	/// <summary>
	/// Once billing is confirmed, the ad-removal product is queried, so each launch ends in
	/// `queryInventorySucceededEvent` or `queryInventoryFailedEvent` and ad status gets reported.
	/// </summary>
	void billingSupportedEvent()
	{
		Debug.Log("billingSupportedEvent");
		GoogleIAB.queryInventory(new string[]{ InAppID_AdRemoval});
		
	}
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	/// <summary>
	/// Walks the owned purchases returned by the query and credits each by product id, as a
	/// purchase would. Ad removal is kept owned, while coin and cash products are consumed so the
	/// same pack can be bought again. After the loop, listeners get `false` if no ad removal has
	/// been seen, and the on-screen balances are animated.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringStore+"Success");
		// Logs success under the current store prefix, then resets it to the level form, e.g.
		// level 3 gives "Level3:Store:".
		Constants.EventStringStore = "Level" + PreferenceManager.getLevelNumber () + ":Store:";
		Debug.Log( string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Utils.logObject( purchases );
		Utils.logObject( skus );
		
		// The else-if chain means each purchase matches at most one product. An id matching none
		// of the branches is ignored.
		for (int i = 0; i < purchases.Count; i++) {
			GooglePurchase purchase = purchases[i];
			if (purchase.productId.Equals(InAppID_AdRemoval))
			{
				//Remove Ads						
				PreferenceManager.AdsRemoved = true;
				AdStatusRecieved(true);
				areAdsDisabled = true;				
			}
			
			#region Coins Removal
			else if (purchase.productId.Equals(InAppID_Coins1))
			{
				// Consuming before crediting releases the product for the next purchase. The
				// balance is changed locally even if the consume call later fails.
				GoogleIAB.consumeProduct(InAppID_Coins1);
				PreferenceManager.incrementPlayerCoins(Coins1);
				CashPurchased(Coins1);				
			}
			else if (purchase.productId.Equals(InAppID_Coins2))
			{
				GoogleIAB.consumeProduct(InAppID_Coins2);
				PreferenceManager.incrementPlayerCoins(Coins2);
				CashPurchased(Coins2);				
			}
			else if (purchase.productId.Equals(InAppID_Coins3))
			{
				GoogleIAB.consumeProduct(InAppID_Coins3);
				PreferenceManager.incrementPlayerCoins(Coins3);
				CashPurchased(Coins3);				
			}
			else if (purchase.productId.Equals(InAppID_Coins4))
			{
				GoogleIAB.consumeProduct(InAppID_Coins4);
				PreferenceManager.incrementPlayerCoins(Coins4);
				CashPurchased(Coins4);				
			}
			else if (purchase.productId.Equals(InAppID_Coins5))
			{
				GoogleIAB.consumeProduct(InAppID_Coins5);
				PreferenceManager.incrementPlayerCoins(Coins5);
				CashPurchased(Coins5);				
			}		
			#endregion

			#region Cash Removal
			else if (purchase.productId.Equals(InAppID_Cash1))
			{
				GoogleIAB.consumeProduct(InAppID_Cash1);
				PreferenceManager.incrementPlayerCash(Cash1);
				CashPurchased(Cash1);				
			}
			else if (purchase.productId.Equals(InAppID_Cash2))
			{
				GoogleIAB.consumeProduct(InAppID_Cash2);
				PreferenceManager.incrementPlayerCash(Cash2);
				CashPurchased(Cash2);				
			}
			else if (purchase.productId.Equals(InAppID_Cash3))
			{
				GoogleIAB.consumeProduct(InAppID_Cash3);
				PreferenceManager.incrementPlayerCash(Cash3);
				CashPurchased(Cash3);				
			}
			else if (purchase.productId.Equals(InAppID_Cash4))
			{
				GoogleIAB.consumeProduct(InAppID_Cash4);
				PreferenceManager.incrementPlayerCash(Cash4);
				CashPurchased(Cash4);				
			}
			else if (purchase.productId.Equals(InAppID_Cash5))
			{
				GoogleIAB.consumeProduct(InAppID_Cash5);
				PreferenceManager.incrementPlayerCash(Cash5);
				CashPurchased(Cash5);				
			}	
			#endregion
		}
		// Reports `false` only when no ad removal is known, so a listener never gets `false` after
		// `true` in the same run.
		if (areAdsDisabled == false) {
			AdStatusRecieved (false);	
		}
		// Requires the tagged `Cash` and `Coin` text objects to be in the current scene.
		updateCashAndGems();
	}
	/// <summary>
	/// A failed query still sends the ad status, so ad logic waiting on `AdStatusRecieved` is not
	/// left without an answer.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
		if (areAdsDisabled == false) {
			AdStatusRecieved (false);	
		}
	}
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	/// <summary>
	/// Credits a fresh purchase and logs a design event naming the pack, e.g.
	/// "IAPStore:AddCash:Cash40000:Success" for `Cash1`, plus a business event with a fixed amount
	/// per branch. The shared `EventStringIAPStore` is reset afterwards and the balance labels are
	/// refreshed.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		string LevelNumberValue = PreferenceManager.getLevelNumber ().ToString();
		Debug.Log( "purchaseSucceededEvent: " + purchase ); 				
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringStore+"Success");
		Constants.EventStringStore = "Level" + PreferenceManager.getLevelNumber () + ":Store:";

		// Ad removal is not consumed, so it keeps appearing in later inventory queries, which is
		// how the flag is restored on the next launch.
		if (purchase.productId.Equals(InAppID_AdRemoval))
		{
			//Remove Ads						
			PreferenceManager.AdsRemoved = true;
			AdStatusRecieved(true);
			areAdsDisabled = true;
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AdsRemove:Sucsess");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",99);
		}
		
		#region Coins Removal
		else if (purchase.productId.Equals(InAppID_Coins1))
		{
			// Same order in every coin and cash branch: consume, credit `PreferenceManager`, log
			// analytics, then raise `CashPurchased` so screens read the already-updated balance.
			GoogleIAB.consumeProduct(InAppID_Coins1);
			PreferenceManager.incrementPlayerCoins(Coins1);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins1+":Success");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",199);
			CashPurchased(Coins1);				
		}
		else if (purchase.productId.Equals(InAppID_Coins2))
		{
			GoogleIAB.consumeProduct(InAppID_Coins2);
			PreferenceManager.incrementPlayerCoins(Coins2);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins2+":Success");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",499);
			CashPurchased(Coins2);				
		}
		else if (purchase.productId.Equals(InAppID_Coins3))
		{
			GoogleIAB.consumeProduct(InAppID_Coins3);
			PreferenceManager.incrementPlayerCoins(Coins3);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins3+":Success");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",999);
			CashPurchased(Coins3);				
		}
		else if (purchase.productId.Equals(InAppID_Coins4))
		{
			GoogleIAB.consumeProduct(InAppID_Coins4);
			PreferenceManager.incrementPlayerCoins(Coins4);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins4+":Success");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",1499);
			CashPurchased(Coins4);				
		}
		else if (purchase.productId.Equals(InAppID_Coins5))
		{
			GoogleIAB.consumeProduct(InAppID_Coins5);
			PreferenceManager.incrementPlayerCoins(Coins5);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins5+":Success");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",1999);
			CashPurchased(Coins5);				
		}
		else if (purchase.productId.Equals(InAppID_Coins6))
		{
			GoogleIAB.consumeProduct(InAppID_Coins6);
			PreferenceManager.incrementPlayerCoins(Coins6);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins6+":Success");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",99);
			CashPurchased(Coins6);				
		}
		#endregion
		#region Cash Removal
		else if (purchase.productId.Equals(InAppID_Cash1))
		{
			GoogleIAB.consumeProduct(InAppID_Cash1);
			PreferenceManager.incrementPlayerCash(Cash1);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash1+":Success");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",499);
			CashPurchased(Cash1);				
		}
		else if (purchase.productId.Equals(InAppID_Cash2))
		{
			GoogleIAB.consumeProduct(InAppID_Cash2);
			PreferenceManager.incrementPlayerCash(Cash2);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash2+":Success");
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",499);
			CashPurchased(Cash2);				
		}
		else if (purchase.productId.Equals(InAppID_Cash3))
		{
			GoogleIAB.consumeProduct(InAppID_Cash3);
			PreferenceManager.incrementPlayerCash(Cash3);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash3+":Success");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",999);
			CashPurchased(Cash3);				
		}
		else if (purchase.productId.Equals(InAppID_Cash4))
		{
			GoogleIAB.consumeProduct(InAppID_Cash4);
			PreferenceManager.incrementPlayerCash(Cash4);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash4+":Success");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",1499);
			CashPurchased(Cash4);				
		}
		else if (purchase.productId.Equals(InAppID_Cash5))
		{
			GoogleIAB.consumeProduct(InAppID_Cash5);
			PreferenceManager.incrementPlayerCash(Cash5);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash5+":Success");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",1999);
			CashPurchased(Cash5);				
		}
		else if (purchase.productId.Equals(InAppID_Cash6))
		{
			GoogleIAB.consumeProduct(InAppID_Cash6);
			PreferenceManager.incrementPlayerCash(Cash6);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash6+":Success");	
			SingeltonBase<GAManager>.Instance.LogBusinessEvent ("Store:IAP:Success:","USD",99);
			CashPurchased(Cash6);				
		}

		#endregion
		// Clears the offer-specific prefix set by `InAppScreenHandler` before the next purchase is
		// selected.
		Constants.EventStringIAPStore = "IAPStore:" ;
		updateCashAndGems ();
	}
	
	/// <summary>
	/// Animates the tagged `Cash` and `Coin` `TextMesh` labels from their displayed values to the
	/// stored balances. `FindGameObjectWithTag` returns null when no object has the tag, and
	/// `Convert.ToInt32` throws on non-numeric text, so both labels must exist and hold plain
	/// integers.
	/// </summary>
	public void updateCashAndGems()
	{
		TextMesh lastSpendCash = GameObject.FindGameObjectWithTag("Cash").GetComponent<TextMesh>();
		TextMesh lastSpendDimaond = GameObject.FindGameObjectWithTag("Coin").GetComponent<TextMesh>();
		
		
		// The start value is parsed from the label before it is overwritten below. For example, a
		// label showing 500 after a `Cash1` purchase starts at 500 with a target of
		// `getPlayerCash()`, which is 500 + 40000 if that was the prior balance.
		Methods.AnimateText(this,lastSpendCash,Convert.ToInt32(lastSpendCash.text),PreferenceManager.getPlayerCash(),1f);
		
		Methods.AnimateText(this,lastSpendDimaond,Convert.ToInt32(lastSpendDimaond.text),PreferenceManager.getPlayerCoins(),1f);
		
		
		// Writes the final values directly, so the label ends on the stored balance.
		lastSpendCash.text = PreferenceManager.getPlayerCash().ToString();
		lastSpendDimaond.text = PreferenceManager.getPlayerCoins().ToString();
	}
	
	/// <summary>
	/// Handles purchase failure in two ways. An "Item Already Owned" error triggers a query of all
	/// 13 product ids, so an unconsumed earlier purchase is delivered and consumed via
	/// `queryInventorySucceededEvent`. Any other error is treated as a cancel.
	/// </summary>
	void purchaseFailedEvent( string error ,int errorCode )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
		if (error.Contains ("Item Already Owned")) {
			Debug.Log("Item Already Owned, now querying");
			GoogleIAB.queryInventory(new string[]{InAppID_AdRemoval, InAppID_Coins1, InAppID_Coins2, InAppID_Coins3,InAppID_Coins4,InAppID_Coins5, InAppID_Coins6,InAppID_Cash1,InAppID_Cash2, InAppID_Cash3,InAppID_Cash4,InAppID_Cash5, InAppID_Cash6});
		} else {
			// Notifies cancel listeners and logs the failure under the offer prefix that
			// `InAppScreenHandler` set when the offer was chosen.
			InAppCanceled();
			SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringIAPStore + ":Fail");
			Constants.EventStringStore = "IAPStore:";
			// Replaces the invocation list with an empty delegate, dropping every subscriber.
			// Listeners must subscribe again to hear about a later cancel.
			InAppCanceled = delegate {};
		}


	}
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
	
	/// <summary>
	/// The purchase methods only start the store flow and return immediately. The outcome comes
	/// back through `purchaseSucceededEvent` or `purchaseFailedEvent`.
	/// </summary>
	public static void Purchase_AdRemoval() {
		Debug.Log ("Purchasing ad removal");
		GoogleIAB.purchaseProduct (InAppID_AdRemoval);
	}
	
	#region Cash Purchase
	public static void Purchase_Cash1 () {
		GoogleIAB.purchaseProduct (InAppID_Cash1);
	}
	
	public static void Purchase_Cash2 () {
		GoogleIAB.purchaseProduct (InAppID_Cash2);
	}
	
	public static void Purchase_Cash3 () {
		GoogleIAB.purchaseProduct (InAppID_Cash3);
	}
	
	public static void Purchase_Cash4 () {
		GoogleIAB.purchaseProduct (InAppID_Cash4);
	}
	public static void Purchase_Cash5 () {
		GoogleIAB.purchaseProduct (InAppID_Cash5);
	}

	public static void Purchase_Cash6 () {
		GoogleIAB.purchaseProduct (InAppID_Cash6);
	}
	#endregion

	#region Coins Purchase
	public static void Purchase_Coins1 () {
		GoogleIAB.purchaseProduct (InAppID_Coins1);
	}
	
	public static void Purchase_Coins2 () {
		GoogleIAB.purchaseProduct (InAppID_Coins2);
	}
	
	public static void Purchase_Coins3 () {
		GoogleIAB.purchaseProduct (InAppID_Coins3);
	}
	
	public static void Purchase_Coins4 () {
		GoogleIAB.purchaseProduct (InAppID_Coins4);
	}
	public static void Purchase_Coins5 () {
		GoogleIAB.purchaseProduct (InAppID_Coins5);
	}
	public static void Purchase_Coins6 () {
		GoogleIAB.purchaseProduct (InAppID_Coins6);
	}
	#endregion

	public static void RestorePurchases () {
	}
	
	#region iOS Version
	/// <summary>
	/// Matches a product id like the Android handlers, but only raises the static events. It does
	/// not change stored balances or `PreferenceManager.AdsRemoved`.
	/// </summary>
	void purchaseSuccessfulEvent_iOS(string productID)
	{
		Debug.Log ("*****purchaseSuccessfulEvent: " + productID);
		if (productID.Equals(InAppID_AdRemoval))
		{
			AdStatusRecieved(true);
			areAdsDisabled = true;			
		}
		
		#region Coins Removal
		else if (productID.Equals(InAppID_Coins1))
		{
			CashPurchased(Coins1);				
		}
		else if (productID.Equals(InAppID_Coins2))
		{
			CashPurchased(Coins2);				
		}
		else if (productID.Equals(InAppID_Coins3))
		{
			CashPurchased(Coins3);				
		}
		else if (productID.Equals(InAppID_Coins4))
		{
			CashPurchased(Coins4);				
		}
		else if (productID.Equals(InAppID_Coins5))
		{
			CashPurchased(Coins5);				
		}	
		#endregion
		#region Cash Removal
		else if (productID.Equals(InAppID_Cash1))
		{
			CashPurchased(Cash1);				
		}
		else if (productID.Equals(InAppID_Cash2))
		{
			CashPurchased(Cash2);				
		}
		else if (productID.Equals(InAppID_Cash3))
		{
			CashPurchased(Cash3);				
		}
		else if (productID.Equals(InAppID_Cash4))
		{
			CashPurchased(Cash4);				
		}
		else if (productID.Equals(InAppID_Cash5))
		{
			CashPurchased(Cash5);				
		}
		#endregion
	}
	
	/// <summary>
	/// Consumes the ad-removal product, which makes it purchasable again on Google Play. Nothing
	/// here resets `areAdsDisabled` or `AdsRemoved`.
	/// </summary>
	public static void consumeTestAd () {		
		Debug.Log ("Consumed In App");
		GoogleIAB.consumeProduct (InAppID_AdRemoval);
	}
	
	void purchaseFailureEvent_iOS( string productID )
	{
		Debug.Log( "IOS: ******Store purchase fail" );
	}
	#endregion

}
