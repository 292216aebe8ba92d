// Stand-in helper for the plugins' native answers (billing, chat): calls posted now run on a later frame (after a delay of real time, if given), from a hidden DontDestroyOnLoad object named after the plugin (e.g. "~ChatServer"), as UnitySendMessage from the Java side does.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LaterFrame : MonoBehaviour
{
	static Dictionary<string, LaterFrame> holders = new Dictionary<string, LaterFrame>();

	List<Action> calls = new List<Action>();
	List<float> dueTimes = new List<float>();

	// Calls of one holder keep their order, so give them all the same delay.
	public static void Post(string holderName, float delay, Action call)
	{
		LaterFrame holder;
		if (!holders.TryGetValue(holderName, out holder) || holder == null)
		{
			GameObject obj = new GameObject(holderName);
			DontDestroyOnLoad(obj);
			holder = obj.AddComponent<LaterFrame>();
			holders[holderName] = holder;
		}
		holder.calls.Add(call);
		holder.dueTimes.Add(Time.realtimeSinceStartup + delay);
	}

	void Update()
	{
		// Only what was due before this frame; a call may post more for a later one.
		float now = Time.realtimeSinceStartup;
		while (calls.Count > 0 && dueTimes[0] < now)
		{
			Action call = calls[0];
			calls.RemoveAt(0);
			dueTimes.RemoveAt(0);
			try
			{
				call();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}
}
