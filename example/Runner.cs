// Plays Unity's part for one run of the game: loads the boot scene, runs frames and passes the
// player's commands to the game. Player values are read only through the
// game's own classes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using TouchControlsKit;
using UnityEngine;

public class Runner
{
	/// <summary>
	/// Wait turns seconds into frames at 30 per second, so it has to stay in step with this value.
	/// </summary>
	public const float FrameTime = 1f / 30f;

	TextWriter output;
	bool quit;

	public Runner(string prefsPath, TextWriter output)
	{
		this.output = output;
		// The engine and the panel registry are cleared first. Then the prefs file and the scene
		// builder are set, so the boot scene reads that file and "Splash" is built by
		// Scenes.Build.
		Engine.Reset();
		Parts.Forget();
		PlayerPrefs.FilePath = prefsPath;
		JavaSide.Register();
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadScene("Splash");
	}

	/// <summary>
	/// Runs one command line; false once the game has quit.
	/// </summary>
	public bool Execute(string line)
	{
		// After a quit, every later line is ignored.
		if (quit)
			return false;
		// '#' starts a comment, so "tap Play # start" runs as "tap Play".
		int hash = line.IndexOf('#');
		if (hash >= 0)
			line = line.Substring(0, hash);
		line = line.Trim();
		if (line.Length > 0)
		{
			string command = line;
			string arg = "";
			int space = line.IndexOf(' ');
			// The first word is the command and the trimmed rest is its argument: "wait   2" gives
			// "wait" and "2".
			if (space > 0)
			{
				command = line.Substring(0, space);
				arg = line.Substring(space + 1).Trim();
			}
			Run(command, arg);
		}
		// This is checked after every line, empty ones included, so a quit the game asked for
		// during the last frames is noticed at once.
		if (!quit && Engine.QuitRequested)
		{
			// The game called Application.Quit: as on the device, scripts hear OnApplicationQuit.
			Engine.ApplicationQuit();
			quit = true;
		}
		return !quit;
	}

	void Run(string command, string arg)
	{
		switch (command)
		{
		case "wait":
			Wait(arg);
			break;
		case "tap":
			Tap(arg, true, true);
			break;
		case "press":
			Tap(arg, true, false);
			break;
		case "release":
			Tap(arg, false, true);
			break;
		case "key":
			Key(arg);
			break;
		case "aim":
			Aim(arg);
			break;
		case "type":
			GUI.HostTypedText = arg;
			Frames(1);
			// If the text is still set after one frame, nothing on screen took it. Clearing it
			// stops it from reaching a later frame.
			if (GUI.HostTypedText != null)
			{
				GUI.HostTypedText = null;
				output.WriteLine("No text field on screen");
			}
			break;
		case "show":
			Show();
			break;
		case "buttons":
			output.WriteLine(string.Join(" ", TappableNames().ToArray()));
			break;
		case "pause":
			Engine.ApplicationPause(true);
			break;
		case "resume":
			Engine.ApplicationPause(false);
			break;
		case "quit":
			Engine.ApplicationQuit();
			quit = true;
			break;
		default:
			output.WriteLine("Unknown command: " + command);
			break;
		}
	}

	void Frames(int count)
	{
		// Stops early once the game asks to quit, so no frame runs after Application.Quit.
		for (int i = 0; i < count && !Engine.QuitRequested; i++)
		{
			Engine.Frame(FrameTime);
		}
	}

	void Wait(string arg)
	{
		double seconds;
		if (!double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
		{
			output.WriteLine("wait needs a number of seconds");
			return;
		}
		// For example, 0.5 s gives 15 frames, while 0.01 s rounds to 0 frames.
		Frames((int)Math.Round(seconds * 30));
	}

	// ---- buttons ----

	List<tk2dUIItem> ActiveButtons(string name)
	{
		List<tk2dUIItem> found = new List<tk2dUIItem>();
		List<GameObject> all = Engine.AllObjects();
		for (int i = 0; i < all.Count; i++)
		{
			GameObject go = all[i];
			if (!go.activeInHierarchy)
				continue;
			// A null name matches every active object. That is how TappableNames lists them all.
			if (name != null && go.name != name)
				continue;
			tk2dUIItem item = go.GetComponent<tk2dUIItem>();
			if (item != null)
				found.Add(item);
		}
		return found;
	}

	List<string> TappableNames()
	{
		List<string> names = new List<string>();
		List<tk2dUIItem> items = ActiveButtons(null);
		for (int i = 0; i < items.Count; i++)
		{
			string name = items[i].gameObject.name;
			// Several objects can share a name (each store dialog has a "TutorialOk"), so each
			// name is listed once, and only if it can be tapped.
			if (items[i].HostCanTap() && !names.Contains(name))
				names.Add(name);
		}
		return names;
	}

	void Tap(string name, bool down, bool up)
	{
		if (name.Length == 0)
		{
			output.WriteLine("Which button?");
			return;
		}
		List<tk2dUIItem> items = ActiveButtons(name);
		if (items.Count == 0)
		{
			output.WriteLine("No button " + name + " on screen");
			return;
		}
		tk2dUIItem item = null;
		// The first tappable object with that name is used. "Disabled" is reported only when the
		// name is on screen but none of its objects can be tapped.
		for (int i = 0; i < items.Count && item == null; i++)
		{
			if (items[i].HostCanTap())
				item = items[i];
		}
		if (item == null)
		{
			output.WriteLine("Button " + name + " is disabled");
			return;
		}
		// "press" sends only the down and "release" only the up, so a button can be held across
		// other commands.
		if (down)
			item.HostPress();
		if (up)
			item.HostRelease();
		Frames(1);
	}

	// ---- keys ----

	void Key(string name)
	{
		KeyCode key;
		// TryParse also accepts numbers such as "9999", and IsDefined turns away those that name
		// no key. Case is ignored, so "space" works.
		if (!Enum.TryParse<KeyCode>(name, true, out key) || !Enum.IsDefined(typeof(KeyCode), key))
		{
			output.WriteLine("Unknown key: " + name);
			return;
		}
		Input.HostKeyDown(key);
		// The frame the key goes down, and the next one, where it comes up (GetKeyUp).
		Frames(2);
	}

	// ---- aim ----

	void Aim(string name)
	{
		Camera cam = Camera.main;
		if (cam == null)
		{
			output.WriteLine("No camera to aim");
			return;
		}
		GameObject target = AimTarget(name, cam.transform);
		if (target == null)
		{
			output.WriteLine("Nothing to aim at: " + name);
			return;
		}
		bool facing = false;
		// Steers for at most 90 frames (3 s). Each frame feeds the angle error, clamped to ±10,
		// into the touchpad axis, and it stops once yaw and pitch are both within half a degree. A
		// target 30° to the right gets 10 for a few frames, then the shrinking remainder.
		for (int i = 0; i < 90 && !Engine.QuitRequested; i++)
		{
			if (target == null || !target.activeInHierarchy || Camera.main == null)
				break;
			// Camera.main is read again every frame because the game can switch cameras while
			// turning.
			Transform eye = Camera.main.transform;
			Vector3 to = target.transform.position - eye.position;
			Vector3 fwd = eye.forward;
			double yaw = DeltaAngle(Yaw(fwd), Yaw(to));
			double pitch = Pitch(to) - Pitch(fwd);
			if (Math.Abs(yaw) < 0.5 && Math.Abs(pitch) < 0.5)
			{
				facing = true;
				break;
			}
			InputManager.HostSetAxis("Touchpad", (float)Clamp(yaw, 10), (float)Clamp(pitch, 10));
			Engine.Frame(FrameTime);
		}
		// The axis is zeroed so the camera stops turning after this command.
		InputManager.HostSetAxis("Touchpad", 0f, 0f);
		if (!facing)
			output.WriteLine("Could not turn to face " + name);
	}

	GameObject AimTarget(string name, Transform eye)
	{
		List<GameObject> candidates = new List<GameObject>();
		if (name == "enemy")
		{
			candidates.AddRange(GameObject.FindGameObjectsWithTag("enemy"));
		}
		else
		{
			List<GameObject> all = Engine.AllObjects();
			for (int i = 0; i < all.Count; i++)
			{
				// Objects under the camera are skipped so it never aims at its own children. A
				// name matches by substring.
				if (all[i].activeInHierarchy && all[i].name.Contains(name) && !Under(all[i].transform, eye))
					candidates.Add(all[i]);
			}
		}
		GameObject best = null;
		double bestDistance = double.MaxValue;
		for (int i = 0; i < candidates.Count; i++)
		{
			Vector3 d = candidates[i].transform.position - eye.position;
			double distance = Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			// The nearest candidate wins. On a tie, the first one found stays.
			if (distance < bestDistance)
			{
				best = candidates[i];
				bestDistance = distance;
			}
		}
		return best;
	}

	static bool Under(Transform t, Transform ancestor)
	{
		for (Transform p = t; p != null; p = p.parent)
		{
			if (p == ancestor)
				return true;
		}
		return false;
	}

	static double Yaw(Vector3 d)
	{
		// Measured in degrees in the horizontal plane: 0 along +z, 90 along +x.
		return Math.Atan2(d.x, d.z) * 180.0 / Math.PI;
	}

	static double Pitch(Vector3 d)
	{
		return Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180.0 / Math.PI;
	}

	static double DeltaAngle(double from, double to)
	{
		// C#'s % keeps the sign of the dividend. From 170 to -170 this gives -340, which becomes
		// +20. From -170 to 170 it gives 340, which becomes -20.
		double d = (to - from) % 360.0;
		if (d > 180.0)
			d -= 360.0;
		if (d < -180.0)
			d += 360.0;
		return d;
	}

	static double Clamp(double v, double limit)
	{
		return Math.Max(-limit, Math.Min(limit, v));
	}

	// ---- show ----

	void Show()
	{
		output.WriteLine("scene: " + Engine.LoadedScene);
		output.WriteLine("screen: " + Constants.Current_Scene);
		output.WriteLine("level: " + PreferenceManager.getLevelNumber());
		output.WriteLine("xplevel: " + PreferenceManager.getXpLevel());
		output.WriteLine("xp: " + Number(PreferenceManager.getPlayerXP()));
		output.WriteLine("coins: " + PreferenceManager.getPlayerCoins());
		output.WriteLine("cash: " + PreferenceManager.getPlayerCash());
		// The fraction becomes a rounded percentage, so 0.456 prints as 46.
		output.WriteLine("energy: " + (int)Math.Round(EnergyHandler.Instance.getEnergyInPercent() * 100.0));
		output.WriteLine("gun: " + PreferenceManager.getSelectedGun());
		if (Engine.LoadedScene == "BattleShipScene")
		{
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			if (player != null && player.GetComponent<PlayerScript>() != null)
				output.WriteLine("health: " + Number(player.GetComponent<PlayerScript>().getHealth()));
			output.WriteLine("enemies: " + LMC.g_enemyUnitsRemaining);
		}
		output.WriteLine("open: " + string.Join(", ", Parts.OpenPanels().ToArray()));
		List<GameObject> all = Engine.AllObjects();
		for (int i = 0; i < all.Count; i++)
		{
			GameObject go = all[i];
			// Inactive objects and holders whose names start with "~" (prefab templates, chat
			// resources) are left out. Multi-line texts print on one line.
			if (!go.activeInHierarchy || go.name.StartsWith("~"))
				continue;
			TextMesh text = go.GetComponent<TextMesh>();
			if (text == null || string.IsNullOrEmpty(text.text))
				continue;
			string value = text.text.Replace("\r\n", " ").Replace("\n", " ").Trim();
			if (value.Length > 0)
				output.WriteLine("text " + go.name + ": " + value);
		}
	}

	static string Number(double value)
	{
		// Up to two decimals, with trailing zeros dropped: 12.345 prints as "12.35" and 100 as
		// "100".
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
