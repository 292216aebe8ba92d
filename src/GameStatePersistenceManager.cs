/*
 * Keeps the shared GameEnergyManager, fetched once in the static constructor, and deducts one
 * level's energy when LevelStartCallbackFunction runs.
 */
using UnityEngine;

public class GameStatePersistenceManager 
{
	static GameEnergyManager GameEnergyManagerInstance;
	public GameStatePersistenceManager()
	{
	}
	static GameStatePersistenceManager()
	{
		GameEnergyManagerInstance = GameEnergyManager.GetInstance();
	}


	private static void LevelStartCallbackFunction()
	{
		GameEnergyManagerInstance.ConsumeLevelEquivalentEnergy();
	}

}
