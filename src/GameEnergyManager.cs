using System;

using UnityEngine;
/// <summary>
/// Game energy manager
/// </summary>
public class GameEnergyManager
{
	/// <summary>
	/// The energy consumed per level.
	/// </summary>
	public static int  PER_LEVEL_ENERGY_CONSUMPTION= 10;
	/// <summary>
	/// The energy added per increment.
	/// </summary>
	public static int  ENERGY_LEVEL_INCREMENT = 2;
	/// <summary>
	/// The GameEnergyManager INSTANCE.
	/// </summary>
	private static GameEnergyManager INSTANCE;
	/// <summary>
	/// Prevents a default instance of the <see cref="GameEnergyManager"/> class from being created.
	/// </summary>
	private GameEnergyManager()
	{
	}
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static GameEnergyManager GetInstance()
	{
		// Lazily created on first call; not guarded for threads.
		if(INSTANCE == null)
		{
			INSTANCE = new GameEnergyManager();
		}
		return INSTANCE;
	}
	/// <summary>
	/// Consumes the level equivalent energy.
	/// </summary>
	public void ConsumeLevelEquivalentEnergy()
	{
		// Loads before each change and saves after, so each change applies to the stored value.
		Energy.Load();
		// No lower bound here; energy can go below zero.
		Energy.GetInstance().CurrentEnergy -= PER_LEVEL_ENERGY_CONSUMPTION;
		Energy.Save();
	}
	/// <summary>
	/// Updates the time stamp.
	/// </summary>
	public void UpdateTimeStamp()
	{
		Energy.Load();
		// Local time ticks, so clock or time zone changes shift the stamp.
		Energy.GetInstance().LastTimeStampTicks = DateTime.Now.Ticks;
		Energy.Save();
	}
	/// <summary>
	/// Increments the energy.
	/// </summary>
	public void EnergyIncrement()
	{
		Energy.Load();
		Energy.GetInstance().CurrentEnergy += ENERGY_LEVEL_INCREMENT;
		Energy.Save();
	}
	public int getCurrentEnergy()
	{
		// Reads the in-memory value without loading first.
		return Energy.GetInstance().CurrentEnergy;
	}
}
