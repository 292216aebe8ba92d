/*
 * Spawns paratroopers through EnemySpawnManager toward drop target points, with a count based on
 * the level. Awake collects the children named p1, p2 and so on of both point parents and fixes
 * the count. Either drop overload then spawns one trooper per target point, starting from this
 * object's position.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParatrooperDropper : MonoBehaviour {

	protected const int MIN_DROP_COUNT = 2;
	protected const int MAX_DROP_COUNT = 5;

	public EnemySpawnManager spawnManager;

	public GameObject dropTargetPointParent;
	public GameObject dropInitialPointParent;

	protected List<Transform> dropInitialPoints;
	protected List<Transform> dropTargetPoints;
	protected int soldierDropCount;

	void Awake(){
		savePoints ();
		
	}

	void savePoints(){
		dropInitialPoints = new List<Transform> ();
		dropTargetPoints = new List<Transform> ();

		savePoints (dropInitialPointParent, dropInitialPoints);
		savePoints (dropTargetPointParent, dropTargetPoints);
		
		int lvl = PreferenceManager.getLevelNumber ();
		// Integer division steps the count up every third level: level 7 gives 2 + 2 = 4, and
		// level 12 gives 6, which is capped to 5.
		soldierDropCount = MIN_DROP_COUNT + lvl / 3;

		if (soldierDropCount >= MAX_DROP_COUNT) {
			soldierDropCount = MAX_DROP_COUNT;
		}
	}

	void savePoints(GameObject parent, List<Transform> list){
		for (int i = 0; i < parent.transform.childCount; i++) {
			// Children are looked up by name p1..pN, where N is the child count; a name that isn't
			// found adds null to the list.
			Transform t = parent.transform.FindChild("p"+(i+1));
			list.Add(t);
		}
	}

	public int getDropCount(){
		return soldierDropCount;
	}

	public void drop(){
		Debug.Log("Dropping para units");
		for (int i = 0; i < soldierDropCount; i++) {
			Vector3 pos = dropInitialPoints[i].position;
			Vector3 target = dropTargetPoints[i].position;

			// The count must not exceed the number of collected target points, or indexing the
			// list throws.
			spawnManager.spawnTrooper(transform.position, target);
		}
	}

	public void drop(int pCout){
		// The requested count is clamped to 2–5, so drop(9) drops 5 and drop(0) drops 2.
		pCout = Mathf.Clamp (pCout, MIN_DROP_COUNT, MAX_DROP_COUNT);
		for (int i = 0; i < pCout; i++) {
			Vector3 pos = dropInitialPoints[i].position;
			Vector3 target = dropTargetPoints[i].position;
			
			spawnManager.spawnTrooper(transform.position, target);
		}
	}


}
