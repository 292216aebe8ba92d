using System;
using UnityEngine;

/// <summary>
/// The energy ("fuel") a level costs. Full is 100 and a level costs
/// GameEnergyManager.PER_LEVEL_ENERGY_CONSUMPTION (10), so a full tank is ten plays. Below full it
/// refills by GameEnergyManager.ENERGY_LEVEL_INCREMENT (2) for every whole minute of wall-clock
/// time since the time stamp, also for the time the game was closed. GameEnergyManager does the
/// consuming and the increments.
/// </summary>
public class EnergyHandler : SingeltonBase<EnergyHandler> {

	const long TICKS_PER_REFILL = TimeSpan.TicksPerMinute;

	/// <summary>
	/// Seconds until the energy is full again (0 when full), for the "fuel is full" reminder.
	/// </summary>
	public static float REMAINING_TIME_IN_SECONDS {
		get {
			Energy.Load();
			Energy energy = Energy.GetInstance();
			if (energy.CurrentEnergy >= Energy.FULL_ENERGY) {
				return 0f;
			}
			int increment = GameEnergyManager.ENERGY_LEVEL_INCREMENT;
			int refillsNeeded = (Energy.FULL_ENERGY - energy.CurrentEnergy + increment - 1) / increment;
			long elapsed = Math.Max(0L, DateTime.Now.Ticks - energy.LastTimeStampTicks);
			double seconds = (refillsNeeded * TICKS_PER_REFILL - elapsed) / (double)TimeSpan.TicksPerSecond;
			return (float)Math.Max(0.0, seconds);
		}
	}

	public static EnergyHandler GetInstance() {
		return Instance;
	}

	/// <summary>
	/// Adds the refills earned since the time stamp and moves the stamp on by the minutes used,
	/// so a part minute is kept.
	/// </summary>
	void refill() {
		Energy.Load();
		Energy energy = Energy.GetInstance();
		if (energy.CurrentEnergy >= Energy.FULL_ENERGY) {
			return;
		}
		long now = DateTime.Now.Ticks;
		if (energy.LastTimeStampTicks > now) {
			// The clock went back: count from now.
			GameEnergyManager.GetInstance().UpdateTimeStamp();
			return;
		}
		long minutes = (now - energy.LastTimeStampTicks) / TICKS_PER_REFILL;
		if (minutes <= 0) {
			return;
		}
		long stamp = energy.LastTimeStampTicks + minutes * TICKS_PER_REFILL;
		for (long i = 0; i < minutes && GameEnergyManager.GetInstance().getCurrentEnergy() < Energy.FULL_ENERGY; i++) {
			GameEnergyManager.GetInstance().EnergyIncrement();
		}
		energy.CurrentEnergy = Mathf.Min(energy.CurrentEnergy, Energy.FULL_ENERGY);
		energy.LastTimeStampTicks = stamp;
		Energy.Save();
	}

	public bool isEnergyAvailable() {
		refill();
		return GameEnergyManager.GetInstance().getCurrentEnergy() >= GameEnergyManager.PER_LEVEL_ENERGY_CONSUMPTION;
	}

	/// <summary>
	/// Takes one level's energy. Refilling starts counting when energy first drops below full.
	/// </summary>
	public void consumeEnergyForLevel() {
		refill();
		if (GameEnergyManager.GetInstance().getCurrentEnergy() >= Energy.FULL_ENERGY) {
			GameEnergyManager.GetInstance().UpdateTimeStamp();
		}
		GameEnergyManager.GetInstance().ConsumeLevelEquivalentEnergy();
	}

	public void fillFullEnergy() {
		Energy.Load();
		Energy.GetInstance().CurrentEnergy = Energy.FULL_ENERGY;
		Energy.Save();
	}

	/// <summary>
	/// The energy left as a fraction 0..1 (the x scale of the top bar's energy bar).
	/// </summary>
	public float getEnergyInPercent() {
		refill();
		return Mathf.Clamp01(GameEnergyManager.GetInstance().getCurrentEnergy() / (float)Energy.FULL_ENERGY);
	}
}
