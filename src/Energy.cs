using System;
using UnityEngine;

/// <summary>
/// The stored energy ("fuel") and the time it last started refilling, kept in PlayerPrefs under
/// CurrentEnergy and LastTimeStampTicks (ticks as a string: PlayerPrefs ints hold 32 bits only).
/// GameEnergyManager loads it before each change and saves it after. A new install is full.
/// </summary>
public class Energy {

	public const int FULL_ENERGY = 100;
	const string ENERGY_KEY = "CurrentEnergy";
	const string TIME_STAMP_KEY = "LastTimeStampTicks";

	static Energy INSTANCE;

	public int CurrentEnergy;
	public long LastTimeStampTicks;

	public static Energy GetInstance() {
		if (INSTANCE == null) {
			INSTANCE = new Energy();
			Load();
		}
		return INSTANCE;
	}

	/// <summary>
	/// A missing time stamp is started now and saved, so refilling counts from the first load.
	/// </summary>
	public static void Load() {
		Energy energy = GetInstance();
		energy.CurrentEnergy = PlayerPrefs.GetInt(ENERGY_KEY, FULL_ENERGY);
		long ticks;
		if (!long.TryParse(PlayerPrefs.GetString(TIME_STAMP_KEY, ""), out ticks)) {
			ticks = DateTime.Now.Ticks;
			PlayerPrefs.SetString(TIME_STAMP_KEY, ticks.ToString());
		}
		energy.LastTimeStampTicks = ticks;
	}

	public static void Save() {
		Energy energy = GetInstance();
		PlayerPrefs.SetInt(ENERGY_KEY, energy.CurrentEnergy);
		PlayerPrefs.SetString(TIME_STAMP_KEY, energy.LastTimeStampTicks.ToString());
	}
}
