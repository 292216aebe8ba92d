// Stand-in for the ad services (AdManager over PlayHaven/MoPub/Chartboost, the Tapdaq wrappers, Upsight, Tapjoy): no ad is ever filled; each logs what it was asked.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdManager
{
	public static void ShowPHContent(string placement)
	{
		Debug.Log("AdManager.ShowPHContent(" + placement + "): no ad");
	}

	public static void LoadMopubInterstitial()
	{
		Debug.Log("AdManager.LoadMopubInterstitial: no ad");
	}

	public static void ShowMopubInterstitial()
	{
		Debug.Log("AdManager.ShowMopubInterstitial: no ad");
	}

	public static void showChartBoost()
	{
		Debug.Log("AdManager.showChartBoost: no ad");
	}
}

public class TapdaqPlacement
{
	public bool isloaded;
}

public class TapdaqManager : MonoBehaviour
{
	public bool isAdAvailable;
	public TapdaqPlacement PH2_Ad = new TapdaqPlacement();

	public static void LoadVidAd()
	{
		Debug.Log("TapdaqManager.LoadVidAd: no ad");
	}

	public void showMainMenu()
	{
		Debug.Log("TapdaqManager.showMainMenu: no ad");
	}

	public void HideMainMenuAd()
	{
		Debug.Log("TapdaqManager.HideMainMenuAd");
	}

	public bool getIsMainMenuAdLoaded()
	{
		return false;
	}
}

public class ShowTapdaq : MonoBehaviour
{
	public TapdaqManager tapdaqManager;
	public event Func<int> CurrentLevel;
	public event Action onAdClose;

	// Nothing is loaded, so nothing is shown and onAdClose never comes.
	public void ShowTapDaqAd()
	{
		Debug.Log("ShowTapdaq.ShowTapDaqAd (level " + (CurrentLevel != null ? CurrentLevel().ToString() : "?") + "): no ad");
	}
}

public class TapdaqCaller : MonoBehaviour
{
	public event Func<int> CurrentLevel;
}

public static class Upsight
{
	public static void init(string appToken, string appSecret, string gcmProjectNumber)
	{
		Debug.Log("Upsight.init");
	}

	public static void requestAppOpen()
	{
		Debug.Log("Upsight.requestAppOpen");
	}

	/// <summary>
	/// No request leaves the game here and the dimensions are ignored, so no content is ever
	/// fetched or shown, unlike the Upsight plugin.
	/// </summary>
	public static void sendContentRequest(string placementID, bool showsOverlayImmediately, bool shouldAnimate, Dictionary<string, object> dimensions)
	{
		Debug.Log("Upsight.sendContentRequest(" + placementID + "): no content");
	}
}

public static class TapjoyPlugin
{
	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;

	// No network here: the connect never answers.
	public static void RequestTapjoyConnect(string appID, string secretKey, Dictionary<string, object> flags)
	{
		Debug.Log("TapjoyPlugin.RequestTapjoyConnect: no answer");
	}
}
