// Stand-in for the game's analytics wrapper over GameAnalytics (GAManager): each event is logged.
using UnityEngine;

public class GAManager : SingeltonBase<GAManager>
{
	public void LogDesignEvent(string eventId)
	{
		Debug.Log("GA design event: " + eventId);
	}

	public void LogBusinessEvent(string eventId, string currency, int amount)
	{
		Debug.Log("GA business event: " + eventId + " " + amount + " " + currency);
	}
}
