// Stand-in for the LeanTween tweening plugin: tweens run in the frame loop on a hidden "~LeanTween" object (linear, or easeOutBack).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only these two ease types exist here; the plugin offers many more (easeInQuad, easeOutElastic
/// and others).
/// </summary>
public enum LeanTweenType
{
	linear,
	easeOutBack
}

public class LTDescr
{
	internal enum Kind { MoveX, MoveY, MoveLocalY, MoveLocalZ, Move, MoveLocal, RotateX, RotateY, Scale, Value }

	internal GameObject gameObject;
	internal Kind kind;
	internal Vector3 to;
	internal Vector3 from;
	internal bool started;
	internal float time;
	internal float passed;
	internal float delay;
	internal bool useEstimatedTime;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal int loopCount;          // passes left: 0 or 1 = once, below 0 = for ever
	internal bool pingPong;
	internal bool backwards;
	internal Action onComplete;
	internal Action<float, object> onUpdate;
	internal object onUpdateParam;
	internal string completeMessage; // iTween's "oncomplete": sent by name to the object
	internal bool fromITween;
	internal bool done;

	public LTDescr setUseEstimatedTime(bool useEstimated)
	{
		useEstimatedTime = useEstimated;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setLoopPingPong()
	{
		pingPong = true;
		if (loopCount == 0)
			loopCount = -1;
		return this;
	}

	public LTDescr setLoopClamp()
	{
		pingPong = false;
		if (loopCount == 0)
			loopCount = -1;
		return this;
	}

	public LTDescr setRepeat(int repeat)
	{
		loopCount = repeat;
		return this;
	}

	public LTDescr setEase(LeanTweenType easeType)
	{
		ease = easeType;
		return this;
	}

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	public LTDescr setOnUpdateParam(object param)
	{
		onUpdateParam = param;
		return this;
	}

	Vector3 Current()
	{
		Transform t = gameObject.transform;
		switch (kind)
		{
			case Kind.MoveX: return new Vector3(t.position.x, 0f, 0f);
			case Kind.MoveY: return new Vector3(t.position.y, 0f, 0f);
			case Kind.MoveLocalY: return new Vector3(t.localPosition.y, 0f, 0f);
			case Kind.MoveLocalZ: return new Vector3(t.localPosition.z, 0f, 0f);
			case Kind.Move: return t.position;
			case Kind.MoveLocal: return t.localPosition;
			case Kind.RotateX: return new Vector3(t.eulerAngles.x, 0f, 0f);
			case Kind.RotateY: return new Vector3(t.eulerAngles.y, 0f, 0f);
			case Kind.Scale: return t.localScale;
		}
		return from;
	}

	void Apply(Vector3 v)
	{
		Transform t = gameObject.transform;
		Vector3 p;
		switch (kind)
		{
			case Kind.MoveX: p = t.position; p.x = v.x; t.position = p; break;
			case Kind.MoveY: p = t.position; p.y = v.x; t.position = p; break;
			case Kind.MoveLocalY: p = t.localPosition; p.y = v.x; t.localPosition = p; break;
			case Kind.MoveLocalZ: p = t.localPosition; p.z = v.x; t.localPosition = p; break;
			case Kind.Move: t.position = v; break;
			case Kind.MoveLocal: t.localPosition = v; break;
			case Kind.RotateX: p = t.eulerAngles; p.x = v.x; t.eulerAngles = p; break;
			case Kind.RotateY: p = t.eulerAngles; p.y = v.x; t.eulerAngles = p; break;
			case Kind.Scale: t.localScale = v; break;
			case Kind.Value:
				if (onUpdate != null)
					onUpdate(v.x, onUpdateParam);
				break;
		}
	}

	float Eased(float ratio)
	{
		if (ease == LeanTweenType.easeOutBack)
		{
			float s = 1.70158f, r = ratio - 1f;
			return r * r * ((s + 1f) * r + s) + 1f;
		}
		return ratio;
	}

	// Advances the tween by this frame's time; true once it is finished.
	internal bool Step(float dt)
	{
		if (delay > 0f)
		{
			delay -= dt;
			if (delay > 0f)
				return false;
			dt = -delay;
			delay = 0f;
		}
		if (!started)
		{
			started = true;
			from = Current();
		}
		passed += dt;
		float ratio = time > 0f ? Mathf.Clamp(passed / time, 0f, 1f) : 1f;
		float r = Eased(backwards ? 1f - ratio : ratio);
		Apply(from + (to - from) * r);
		if (ratio < 1f)
			return false;
		if (loopCount == 0 || loopCount == 1)
			return true;
		if (loopCount > 0)
			loopCount--;
		passed = 0f;
		if (pingPong)
			backwards = !backwards;
		return false;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween updater;
	static List<LTDescr> tweens = new List<LTDescr>();

	/// <summary>
	/// The list grows with every call and has no cap, unlike the plugin, which keeps a fixed pool
	/// of tween slots set up by its init.
	/// </summary>
	static LTDescr Add(GameObject gameObject, LTDescr.Kind kind, Vector3 to, float time)
	{
		if (updater == null)
		{
			GameObject holder = new GameObject("~LeanTween");
			DontDestroyOnLoad(holder);
			updater = holder.AddComponent<LeanTween>();
			updater.lastRealTime = Time.realtimeSinceStartup;
			tweens.Clear();
		}
		LTDescr d = new LTDescr();
		d.gameObject = gameObject;
		d.kind = kind;
		d.to = to;
		d.time = time;
		tweens.Add(d);
		return d;
	}

	static LTDescr Add(GameObject gameObject, LTDescr.Kind kind, float to, float time)
	{
		return Add(gameObject, kind, new Vector3(to, 0f, 0f), time);
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.Move, to, time); }
	public static LTDescr moveX(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.MoveX, to, time); }
	public static LTDescr moveY(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.MoveY, to, time); }
	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.MoveLocalY, to, time); }
	public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.MoveLocalZ, to, time); }
	public static LTDescr rotateX(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.RotateX, to, time); }
	public static LTDescr rotateY(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.RotateY, to, time); }
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.Scale, to, time); }

	public static LTDescr value(GameObject gameObject, Action<float, object> callOnUpdate, float from, float to, float time)
	{
		LTDescr d = Add(gameObject, LTDescr.Kind.Value, to, time);
		d.from = new Vector3(from, 0f, 0f);
		d.started = true;
		d.onUpdate = callOnUpdate;
		return d;
	}

	public static void cancel(GameObject gameObject)
	{
		Cancel(gameObject, false);
	}

	// Stops the tweens of the object that LeanTween (or, for iTween.Stop, iTween) started.
	internal static void Cancel(GameObject gameObject, bool fromITween)
	{
		for (int i = tweens.Count - 1; i >= 0; i--)
		{
			if ((object)tweens[i].gameObject == (object)gameObject && tweens[i].fromITween == fromITween)
			{
				tweens[i].done = true;
				tweens.RemoveAt(i);
			}
		}
	}

	internal static LTDescr AddForITween(GameObject gameObject, Vector3 to, float time, bool isLocal)
	{
		LTDescr d = Add(gameObject, isLocal ? LTDescr.Kind.MoveLocal : LTDescr.Kind.Move, to, time);
		d.fromITween = true;
		return d;
	}

	float lastRealTime;

	void Update()
	{
		float realDelta = Mathf.Max(0f, Time.realtimeSinceStartup - lastRealTime);
		lastRealTime = Time.realtimeSinceStartup;
		LTDescr[] running = tweens.ToArray();
		for (int i = 0; i < running.Length; i++)
		{
			LTDescr d = running[i];
			if (d.done)
				continue;
			if (d.gameObject == null)
			{
				d.done = true;
				tweens.Remove(d);
				continue;
			}
			if (!d.Step(d.useEstimatedTime ? realDelta : Time.deltaTime))
				continue;
			d.done = true;
			tweens.Remove(d);
			if (d.onComplete != null)
				d.onComplete();
			if (d.completeMessage != null && d.gameObject != null)
				d.gameObject.SendMessage(d.completeMessage);
		}
	}
}
