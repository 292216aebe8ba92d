// Stand-in for Unity's engine (UnityEngine): audio, animation, particles and navigation, as state only (nothing is heard, animated or moved).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public void Play()
		{
		}

		public void Stop()
		{
		}
	}

	public class Animator : Behaviour
	{
		// A copy made by Instantiate starts with its own (empty) parameters.
		[System.NonSerialized]
		Dictionary<string, int> integers;

		public void SetInteger(string name, int value)
		{
			if (integers == null) {
				integers = new Dictionary<string, int>();
			}
			integers[name] = value;
		}

		public int GetInteger(string name)
		{
			int value;
			if (integers != null && integers.TryGetValue(name, out value)) {
				return value;
			}
			return 0;
		}
	}

	public enum WrapMode
	{
		Default = 0,
		Loop = 2
	}

	public class AnimationClip : Object
	{
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		// No clips are loaded here: none is found by name, and nothing plays.
		public AnimationClip GetClip(string name)
		{
			return null;
		}

		public bool Play()
		{
			return false;
		}

		public bool Play(string animation)
		{
			return false;
		}

		public void Stop()
		{
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	// Linear between its keys (sorted by time), the end values outside them, 0 without keys (as in Unity).
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0) {
				return 0f;
			}
			if (time <= keys[0].time) {
				return keys[0].value;
			}
			for (int i = 1; i < keys.Length; i++) {
				if (time <= keys[i].time) {
					Keyframe a = keys[i - 1];
					Keyframe b = keys[i];
					float span = b.time - a.time;
					if (span <= 0f) {
						return b.value;
					}
					return a.value + (b.value - a.value) * (time - a.time) / span;
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	public class ParticleSystem : Component
	{
		bool emission = true;

		public bool enableEmission
		{
			get { return emission; }
			set { emission = value; }
		}

		public void Play()
		{
		}

		public void Stop()
		{
		}
	}

	// Unity 4's legacy particle component.
	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class NavMeshAgent : Behaviour
	{
		// Only kept: the agent does not walk.
		public Vector3 destination;
	}
}
