// Stand-in for the Java classes com.velmevo.fuelPushManager.MainActivity (the energy-full push reminder) and com.unity3d.player.UnityPlayer (currentActivity).
using UnityEngine;

namespace com.velmevo.fuelPushManager
{
	public class MainActivity
	{
		static bool scheduled;

		// timeToNotify: milliseconds until the energy is full (zero or less: it is full now).
		public static void appExit(int timeToNotify, int period)
		{
			scheduled = true;
			if (timeToNotify > 0)
				Debug.Log("Push reminder: \"energy full\" scheduled in " + (timeToNotify / 1000) + " s (period " + period + ")");
			else
				Debug.Log("Push reminder: \"energy full\" scheduled now (" + timeToNotify + " ms, period " + period + ")");
		}

		public static void StopService()
		{
			Debug.Log(scheduled ? "Push reminder: cancelled" : "Push reminder: none to cancel");
			scheduled = false;
		}
	}
}

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static com.velmevo.fuelPushManager.MainActivity currentActivity = new com.velmevo.fuelPushManager.MainActivity();
	}
}
