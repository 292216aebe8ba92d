using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Small helpers shared by the scripts: sounds and particles (all null-safe), pause, lookups of
/// the player and the HUD, and counting text animations.
/// </summary>
public static class Methods {

	static bool paused;
	static GameObject player;
	// The latest count animation per text; an older one that is still running stops writing.
	static Dictionary<TextMesh, int> textAnimations = new Dictionary<TextMesh, int>();
	static int textAnimationCounter;

	public static void playSound(AudioSource src) {
		if (src != null) {
			src.Play();
		}
	}

	public static void stopSound(AudioSource src) {
		if (src != null) {
			src.Stop();
		}
	}

	/// <summary>
	/// true shows and plays the effect; false stops it, so a pooled enemy does not keep its last
	/// explosion.
	/// </summary>
	public static void playParticles(ParticleSystem ps, bool play) {
		if (ps == null) {
			return;
		}
		if (play) {
			ps.gameObject.SetActive(true);
			ps.Play();
		} else {
			ps.Stop();
		}
	}

	/// <summary>
	/// Both bounds are included: 17, 20 gives 17, 18, 19 or 20.
	/// </summary>
	public static int getRandomNumber(int min, int max) {
		return Random.Range(min, max + 1);
	}

	/// <summary>
	/// The fraction 0..1 of the way from min to max.
	/// </summary>
	public static float getPercentage(float min, float max, float value) {
		return (value - min) / (max - min);
	}

	/// <summary>
	/// Counts the text from one whole number to another over the duration (game time). The text
	/// always holds a plain whole number and ends on the target.
	/// </summary>
	public static void AnimateText(MonoBehaviour owner, TextMesh text, int from, int to, float duration) {
		startTextAnimation(owner, text, from, to, duration, false);
	}

	/// <summary>
	/// As AnimateText, in real time, so it runs while the game is paused by time scale.
	/// </summary>
	public static void AnimateTextRealTime(MonoBehaviour owner, TextMesh text, int from, int to, float duration) {
		startTextAnimation(owner, text, from, to, duration, true);
	}

	static void startTextAnimation(MonoBehaviour owner, TextMesh text, int from, int to, float duration, bool realTime) {
		if (text == null) {
			return;
		}
		int id = ++textAnimationCounter;
		textAnimations[text] = id;
		if (owner == null || !owner.gameObject.activeInHierarchy || duration <= 0f) {
			text.text = to.ToString();
			return;
		}
		owner.StartCoroutine(countText(text, from, to, duration, realTime, id));
	}

	static IEnumerator countText(TextMesh text, int from, int to, float duration, bool realTime, int id) {
		float elapsed = 0f;
		float last = Time.realtimeSinceStartup;
		while (elapsed < duration) {
			if (text == null || textAnimations[text] != id) {
				yield break;
			}
			text.text = ((int)Mathf.Lerp(from, to, elapsed / duration)).ToString();
			yield return null;
			if (realTime) {
				elapsed += Time.realtimeSinceStartup - last;
				last = Time.realtimeSinceStartup;
			} else {
				elapsed += Time.deltaTime;
			}
		}
		if (text != null && textAnimations[text] == id) {
			text.text = to.ToString();
			textAnimations.Remove(text);
		}
	}

	public static void UpdateText(TextMesh text, string value) {
		if (text != null) {
			// A count still running on this text (one that started before the value changed) stops.
			textAnimations[text] = ++textAnimationCounter;
			text.text = value;
		}
	}

	/// <summary>
	/// Stops time and marks the game paused. The kill-shot slow motion only lowers the time scale,
	/// so it does not count as paused.
	/// </summary>
	public static void pauseGame() {
		paused = true;
		Time.timeScale = 0f;
	}

	public static void resumeGame() {
		paused = false;
		Time.timeScale = 1f;
	}

	public static bool isPaused() {
		return paused;
	}

	/// <summary>
	/// The end of each step of a movement loop: one frame, or as long as the game is paused.
	/// </summary>
	public static object _sync(MonoBehaviour owner) {
		if (!paused || owner == null || !owner.gameObject.activeInHierarchy) {
			return null;
		}
		return owner.StartCoroutine(waitWhilePaused());
	}

	static IEnumerator waitWhilePaused() {
		while (paused) {
			yield return null;
		}
	}

	/// <summary>
	/// The player (tag Player). Found again after a scene load, and usable from Awake.
	/// </summary>
	public static GameObject getPlayer() {
		if (player == null) {
			player = GameObject.FindGameObjectWithTag("Player");
		}
		return player;
	}

	/// <summary>
	/// The HUD of the current scene (tag Hud), looked up on each call; null where there is none.
	/// </summary>
	public static HudScript getHud() {
		GameObject hud = GameObject.FindGameObjectWithTag("Hud");
		return hud != null ? hud.GetComponent<HudScript>() : null;
	}

	/// <summary>
	/// True if a live enemy's name contains the fragment ("Ship", "Submarine").
	/// </summary>
	public static bool findEnemyInScene(string nameFragment) {
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		for (int i = 0; i < enemies.Length; i++) {
			if (enemies[i].name.Contains(nameFragment)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Every non-empty subset of the characters, shortest first: "012" gives 0, 1, 2, 01, 02, 12,
	/// 012.
	/// </summary>
	public static List<string> generateSubset(string chars) {
		List<string> subsets = new List<string>();
		int count = 1 << chars.Length;
		for (int size = 1; size <= chars.Length; size++) {
			for (int mask = 1; mask < count; mask++) {
				string subset = "";
				for (int i = 0; i < chars.Length; i++) {
					if ((mask & (1 << i)) != 0) {
						subset += chars[i];
					}
				}
				if (subset.Length == size) {
					subsets.Add(subset);
				}
			}
		}
		return subsets;
	}

	public static void Shuffle<T>(IList<T> list) {
		list.Shuffle();
	}

	/// <summary>
	/// Turns rotateObject toward the target on the owner's coroutine, only around the vertical
	/// axis when rotateY is set. Does nothing without an object to turn.
	/// </summary>
	public static void lookAtTarget(MonoBehaviour owner, GameObject rotateObject, GameObject target, float speed, bool rotateY) {
		if (owner == null || rotateObject == null || target == null || !owner.gameObject.activeInHierarchy) {
			return;
		}
		owner.StartCoroutine(turnToTarget(rotateObject.transform, target.transform, speed, rotateY));
	}

	static IEnumerator turnToTarget(Transform turned, Transform target, float speed, bool rotateY) {
		while (turned != null && target != null) {
			Vector3 direction = target.position - turned.position;
			if (rotateY) {
				direction.y = 0f;
			}
			if (direction.sqrMagnitude < 0.0001f) {
				yield break;
			}
			Quaternion wanted = Quaternion.LookRotation(direction);
			if (Quaternion.Angle(turned.rotation, wanted) < 0.5f) {
				turned.rotation = wanted;
				yield break;
			}
			turned.rotation = Quaternion.Slerp(turned.rotation, wanted, Mathf.Clamp01(speed * Time.deltaTime));
			yield return null;
		}
	}
}
