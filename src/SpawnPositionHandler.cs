/*
 * Hands out spawn slots for soldiers, vehicles, planes and ground guns. Each getter scans its
 * inspector-set array for the first SPData still marked free and returns null when none is. A
 * soldier slot can also be fetched by index, where -1 means the tutorial slot.
 */
using UnityEngine;

public class SpawnPositionHandler : MonoBehaviour
{
	public SPData[] SoldierSpawnPositions;
	public SPData[] VehicleSpawnPositions;
	public SPData[] GroundGunSpawnPositions;
	public SPData[] PlaneSpawnPositions;

	public SPData tutorialData;
	
	private int soldierPosCounter;
	private void Start(){
		
	}
	
	public SPData getSoldierSpawnPosition(){
		// Once totalSpawn exceeds two, the soldier array is passed to Methods.Shuffle before the
		// scan.
		if(Constants.totalSpawn>2){
			Methods.Shuffle(SoldierSpawnPositions);
		}
		for(int i=0;i<SoldierSpawnPositions.Length;i++){
			if(SoldierSpawnPositions[i].isFree){
				return SoldierSpawnPositions[i];	
			}
		}
		return null;
	}

	public SPData getSoldierSpawnPosition(int posId)
	{
		if (posId == -1)
		{
			return tutorialData;	
		}
		// No bounds check is made: posId outside 0 to Length-1 throws IndexOutOfRangeException.
		return SoldierSpawnPositions[posId];
	}
	
	private void soliderPosSizeCheck(){
		if(soldierPosCounter == SoldierSpawnPositions.Length)
		{
			soldierPosCounter=0;	
		}
	}
	
	public SPData getVehicleSpawnPosition(){
		for(int i=0;i<VehicleSpawnPositions.Length;i++){
			if(VehicleSpawnPositions[i].isFree){
				return VehicleSpawnPositions[i];	
			}
		}
		return null;
	}
	
	public SPData getPlaneSpawnPosition(){
		for(int i=0;i<PlaneSpawnPositions.Length;i++){
			if(PlaneSpawnPositions[i].isFree){
				return PlaneSpawnPositions[i];	
			}
		}
		return null;
	}
	
	public SPData getGroundGunSpawnPosition(){
		for(int i=0;i<GroundGunSpawnPositions.Length;i++){
			if(GroundGunSpawnPositions[i].isFree){
				return GroundGunSpawnPositions[i];	
			}
		}
		return null;
	}
	
	/// <summary>
	/// Only soldier and vehicle slots are marked free again; plane and ground-gun flags are left as
	/// they are.
	/// </summary>
	public void resetData(){
		for(int i=0;i<SoldierSpawnPositions.Length;i++){
			SoldierSpawnPositions[i].isFree=true;
		}
		for(int i=0;i<VehicleSpawnPositions.Length;i++){
			VehicleSpawnPositions[i].isFree=true;
		}
	}
}
