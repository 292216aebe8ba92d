// Stand-in for the iTween tweening plugin: MoveTo (run over time by the LeanTween stand-in's frame loop), LookTo, Stop and PutOnPath.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Keys used: "position", "time", "islocal", "oncomplete" (a method name sent to the object when done).
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 position = args.ContainsKey("position") ? (Vector3)args["position"] : target.transform.position;
		float time = args.ContainsKey("time") ? (float)args["time"] : 1f;
		bool isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		LTDescr tween = LeanTween.AddForITween(target, position, time, isLocal);
		if (args.ContainsKey("oncomplete"))
			tween.completeMessage = (string)args["oncomplete"];
	}

	public static void LookTo(GameObject target, Vector3 looktarget, float time)
	{
		target.transform.LookAt(looktarget);
	}

	public static void Stop(GameObject target)
	{
		LeanTween.Cancel(target, true);
	}

	// Puts the object at the given fraction (0..1) of the way along the path through the points.
	public static void PutOnPath(GameObject target, Transform[] path, float percent)
	{
		if (path == null || path.Length == 0)
			return;
		float total = 0f;
		for (int i = 1; i < path.Length; i++)
			total += Vector3.Distance(path[i - 1].position, path[i].position);
		float left = Mathf.Clamp(percent, 0f, 1f) * total;
		for (int i = 1; i < path.Length; i++)
		{
			float length = Vector3.Distance(path[i - 1].position, path[i].position);
			if (left <= length && length > 0f)
			{
				target.transform.position = Vector3.Lerp(path[i - 1].position, path[i].position, left / length);
				return;
			}
			left -= length;
		}
		target.transform.position = path[path.Length - 1].position;
	}
}
