/*
 * Drives enemy spawning for a level. Awake builds the object pools and caches the spawn points
 * found under four parent objects. startSpawning sets LMC.g_enemyUnitsRemaining from either the
 * tutorial constant or the level manager, and outside the tutorial it starts spawnRoutine. That
 * coroutine repeatedly asks the AsLevelManager for an enemy id and hands it to spawnEnemy, which
 * picks a pooled prefab and a rotating spawn point for that id. When the remaining count reaches
 * zero, the coroutine either spawns the boss carrier or raises OnLevelCompleted, and kill events
 * can also pull enemies from per-type queues.
 */
using System;
using System.Collections.Generic;
using System.Collections;


using UnityEngine;

public class EnemySpawnManager : MonoBehaviour {

	private const float COMMON_SPAWN_POINT = 50.0f;
	/// <summary>
	/// Seconds spawnRoutine waits before its first spawn.
	/// </summary>
	float mStartSpawnDelay = 5f;
	/// <summary>
	/// Seconds between a ground-gun kill and the next queued ground gun spawning through Invoke.
	/// </summary>
	private const float GROUND_GUN_DELAY = 5f;
	/// <summary>
	/// Used as both the total and the remaining count when PreferenceManager reports the tutorial
	/// as not yet shown.
	/// </summary>
	private const int TUTORIAL_ENEMIES = 4;
	
	/// <summary>
	/// Raised after the spawn loop ends on a non-boss level, or by tutorialLevelComplete; it is
	/// null-checked before each call because it may have no subscribers.
	/// </summary>
	public static event Action OnLevelCompleted;
	/// <summary>
	/// Seconds to wait after the spawn loop ends before the boss appears or completion fires.
	/// </summary>
	public float levelCompleteOrBossShowDelay;
	public GameObject LevelCompleteFailPrefab;
	private float mBulletsTimerFistStart = 0;
	private int mTanksDestroyed;
	private int mCoptersDestroyed;
	private int mSoldiersDestroyed;
	private int mTotalKillBonus;
	private float mGrenadeNextActiveTime = 0.05f;
	private int mEnemyCountTutorial = 0;
	private float mPlayerHealth;

	private PlayerScript player;

	AsLevelManager asLevelManagerScript;

	private List<EnemyScript> enemyList;

	int tutorialEnemyCounter = 0;
	
	private List<string> subsets;
	
	private int[] spawnDirections;
	
	private string combinationString;
	public GameObject [] tutorialPoints;

	public EnemyNavyShip enemyNavyshipPrefab;
	public EnemyAdmiralShip enemyAdmiralPrefab;
	public EnemyMiniShip enemyMiniShipPrefab;
	public EnemyCarrierShip enemyCarrierShipPrefab;
	public EnemySoldierScript enemySoldierPrefab;
	public EnemyCopterScript enemyCopterPrefab;
	public EnemySpitFireScript spitFirePrefab;
	public EnemyF22Script f22Prefab;
	public ParatrooperDropper paratrooperDropper;
	public EnemySubmarineScript submarinePrefab;

	int pointCounter;
	
	bool isPlaneLevel;
    bool isKillShotShark = false;

	public Transform bossSpawnPoint;

	public SpawnPositionHandler spawnPositionHandler;

	/// <summary>
	/// Each queue is drained one entry per matching kill in OnEnemyKilled or groundGunSpawn.
	/// </summary>
	private Queue<EnemyData> enemySoldierQueue;
	private Queue<EnemyData> enemyTankQueue;
	private Queue<EnemyData> enemyGroundGunQueue;

	/// <summary>
	/// Wait before the next loop pass; while the game is paused or the player is dead it keeps its
	/// last value, so the loop keeps polling at that rate.
	/// </summary>
	float spawnTimer = 1f;
	int prevSpawnPoint = -1;

	/// <summary>
	/// Filled once in saveSpawnPoints, then walked in order by the get*SpawnPoint methods.
	/// </summary>
	List<GameObject> shipsSpawnPointList;
	List<Transform> copterSpawnPointList;
	List<Transform> planeSpawnPointList;
	List<Transform> subSpawnPointList;
	public GameObject shipSpawnPointParent, copterSpawnPointParent, planeSpawnPointParent, subSpawnPointParent;


	public Transform tutorialShipPoint;
	public Transform tutorialCopterPoint;
	
	/// <summary>
	/// Indexes that only ever grow; the modulo in each getter wraps them onto the list length.
	/// </summary>
	int shipCounter = 0;
	int copterCounter = 0;
	int planeCounter = 0;
	int subCounter = 0;



	/// <summary>
	/// The matching removal in OnDisable stops a disabled manager from reacting to kills through a
	/// stale handler on the static event.
	/// </summary>
	void OnEnable()
	{
		EnemyScript.OnEnemyKilledSpawnManager += OnEnemyKilled;
	}
	void OnDisable()
	{
		EnemyScript.OnEnemyKilledSpawnManager -= OnEnemyKilled;
	}

	/// <summary>
	/// spawnEnemy and startSpawning rely on the pools, the spawn-point lists and the player
	/// reference, so these are all built here before any spawning can start.
	/// </summary>
	void Awake () {

		enemySoldierQueue = new Queue<EnemyData> ();
		enemyTankQueue = new Queue<EnemyData> ();
		enemyGroundGunQueue = new Queue<EnemyData> ();

		asLevelManagerScript = new AsLevelManager ();

		subsets = Methods.generateSubset ("0123");

		// This sets gravity for the whole physics scene, not only for enemies.
		Physics.gravity = new Vector3(0.0f, -9.8f, 0.0f);
		enemyList = new List<EnemyScript>();

		savePoints ();

		createPools ();

		saveSpawnPoints ();

		// The player is looked up once; spawnRoutine checks its death state on every pass.
		player = Methods.getPlayer().GetComponent<PlayerScript>();
		pointCounter = 0;
	}

	void savePoints()
	{
	}

	/// <summary>
	/// Must run after Awake. Example: a level total of 10 with a paratrooper dropper whose drop
	/// count is 4 gives 10 + 4 - 1 = 13 remaining.
	/// </summary>
	public void startSpawning()
	{
		if(asLevelManagerScript.IsBossLevel())
		{
		}

		if(!PreferenceManager.getGameTutorialShowin())
		{
			// Tutorial path: the totals are fixed and no coroutine starts here, so tutorial
			// enemies come only through onTutorialSpawning or spawnTutorialEnemy.
			Constants.totalEnemies = TUTORIAL_ENEMIES;
			LMC.g_enemyUnitsRemaining = TUTORIAL_ENEMIES;
		}
		else
		{
			LMC.g_enemyUnitsRemaining = asLevelManagerScript.getTotalEnemies();
			if(asLevelManagerScript.hasParatrooper())
			{
				LMC.g_enemyUnitsRemaining += paratrooperDropper.getDropCount() - 1;
			}
			Constants.totalEnemies = LMC.g_enemyUnitsRemaining;
			StartCoroutine("spawnRoutine");
		}

		Debug.Log("Total Enemies : " + LMC.g_enemyUnitsRemaining);

		// Refreshes the HUD so it shows the new count.
		Constants.getHud().updateHUD();
	}

	void createPools()
	{
		// There is one pool per spawnable prefab; the carrier pool holds one because spawnBoss is
		// its only user here.
		ObjectPool.CreatePool<EnemyNavyShip>(enemyNavyshipPrefab, 6);
		ObjectPool.CreatePool<EnemySoldierScript>(enemySoldierPrefab, 10);
		ObjectPool.CreatePool<EnemyAdmiralShip>(enemyAdmiralPrefab, 6);
		ObjectPool.CreatePool<EnemyMiniShip>(enemyMiniShipPrefab, 6);
		ObjectPool.CreatePool<EnemyCopterScript>(enemyCopterPrefab, 5);
		ObjectPool.CreatePool<EnemyCarrierShip>(enemyCarrierShipPrefab, 1);
		ObjectPool.CreatePool<EnemySpitFireScript>(spitFirePrefab, 3);
		ObjectPool.CreatePool<EnemyF22Script>(f22Prefab, 3);
		ObjectPool.CreatePool<EnemySubmarineScript>(submarinePrefab, 3);
	}

	/// <summary>
	/// Each list holds the direct children of its parent, reordered with Shuffle. Every parent
	/// needs at least one child, since an empty list makes the matching getter's modulo divide by
	/// zero.
	/// </summary>
	void saveSpawnPoints()
	{
		shipsSpawnPointList = new List<GameObject>();
		foreach(Transform child in shipSpawnPointParent.transform)
		{
			shipsSpawnPointList.Add(child.gameObject);
		}

		copterSpawnPointList = new List<Transform>();
		foreach(Transform child in copterSpawnPointParent.transform)
		{
			copterSpawnPointList.Add(child);
		}

		planeSpawnPointList = new List<Transform>();
		foreach(Transform child in planeSpawnPointParent.transform)
		{
			planeSpawnPointList.Add(child);
		}

		subSpawnPointList = new List<Transform>();
		foreach(Transform child in subSpawnPointParent.transform)
		{
			subSpawnPointList.Add(child);
		}

		planeSpawnPointList.Shuffle();
		copterSpawnPointList.Shuffle();
		subSpawnPointList.Shuffle();
		shipsSpawnPointList.Shuffle();
	}

	public void onTutorialSpawning()
	{
		StartCoroutine("tutorialSpawnRoutine");
	}

	public void tutorialLevelComplete()
	{
		if(OnLevelCompleted != null)
			OnLevelCompleted();
	}

	/// <summary>
	/// Adds one to the remaining count so the boss is counted on the HUD, then passes the level's
	/// boss health to the carrier.
	/// </summary>
	public void spawnBoss()
	{
		LMC.g_enemyUnitsRemaining++;
		Methods.getHud().UpdateEnemyCount ();
		// spawn the boss;
		EnemyCarrierShip boss = ObjectPool.Spawn<EnemyCarrierShip>(enemyCarrierShipPrefab, bossSpawnPoint.position, Quaternion.Euler(0, 0, 0));
		boss.onCarrierShipSpawn(asLevelManagerScript.getBossHealth());
    }

	/// <summary>
	/// On each active pass this asks for an id, spawns it unless the id is -1, and picks a new wait
	/// of getRandomNumber(200, 350) divided by 100; for example, a draw of 275 gives 2.75 seconds.
	/// </summary>
	IEnumerator spawnRoutine()
	{
		yield return new WaitForSeconds (mStartSpawnDelay);

        // This class only sets or increments the count, so the loop depends on other code lowering
        // it as enemies die.
        while( LMC.g_enemyUnitsRemaining > 0 )
		{	
			if(!Methods.isPaused() && !player.isPlayerDead())
			{
				int id = asLevelManagerScript.generateEnemyId();
				// An id of -1 means nothing spawns on this pass, but the wait still happens.
				if(id != -1)
				{
					spawnEnemy(id);
				}
				spawnTimer = (float)Methods.getRandomNumber(200, 350)/100.0f;
			}
			yield return new WaitForSeconds(spawnTimer);
		}

		yield return new WaitForSeconds(levelCompleteOrBossShowDelay);
		if(asLevelManagerScript.IsBossLevel())
		{
			spawnBoss();
		}
		else
		{
			if(OnLevelCompleted != null)
				OnLevelCompleted();
		}
	}
	
	/// <summary>
	/// Only id 0 (a mini ship at tutorialShipPoint) and id 3 (a copter at tutorialCopterPoint)
	/// spawn; any other id does nothing.
	/// </summary>
	public void spawnTutorialEnemy (int Id)
	{
		if (Id == 0)
		{
			spawnEnemy (0, tutorialShipPoint.position);
			return;
		}
		if (Id == 3)
		{
			spawnEnemy (3, tutorialCopterPoint.position);
			return;
		}
	}

	/// <summary>
	/// Maps an id to an enemy: 0 mini ship, 1 navy ship, 2 admiral ship, 3 copter, 4 spitfire, 5
	/// F22, 6 paratrooper drop, 7 submarine. Any other id spawns nothing. The three ship types
	/// share one point list, while copters, planes and subs each have their own.
	/// </summary>
	public void spawnEnemy(int Id)
	{
				if(Id == 0)
				{
			EnemyMiniShip mini = ObjectPool.Spawn<EnemyMiniShip>(enemyMiniShipPrefab, getShipSpawnPoint(), Quaternion.Euler(0,0,0));
			mini.onMiniShipSpawn(asLevelManagerScript.getEnemyHealth(0));
		}
		else if(Id == 1)
		{
			EnemyNavyShip navy = ObjectPool.Spawn<EnemyNavyShip>(enemyNavyshipPrefab, getShipSpawnPoint(), Quaternion.Euler(0,0,0));
			navy.onNavyShipSpawn(asLevelManagerScript.getEnemyHealth(1));
		}
		else if(Id == 2)
		{
			EnemyAdmiralShip admiral = ObjectPool.Spawn<EnemyAdmiralShip>(enemyAdmiralPrefab, getShipSpawnPoint(), Quaternion.Euler(0,0,0));
			admiral.onAdmiralShipSpawn(asLevelManagerScript.getEnemyHealth(1));
		}
		else if(Id == 3)
		{
			EnemyCopterScript copter = enemyCopterPrefab.Spawn(getCopterSpawnPoint());
			copter.onCopterSpawn(asLevelManagerScript.getEnemyHealth(3));
		}
		else if(Id == 4)
		{
			EnemySpitFireScript spit = spitFirePrefab.Spawn(getPlaneSpawnPoint());
			spit.OnSpitFireSpawn(asLevelManagerScript.getEnemyHealth(4));
		}
		else if(Id == 5)
		{
			EnemyF22Script f22 = f22Prefab.Spawn(getPlaneSpawnPoint());
			f22.OnF22Spawn(asLevelManagerScript.getEnemyHealth(5));
		}
		else if(Id == 6)
		{
			// Id 6 creates no object here; it delegates to the paratrooper dropper.
			paratrooperDropper.drop();
		}
		else if(Id == 7)
		{
			EnemySubmarineScript sub = submarinePrefab.Spawn(getSubSpawnPoint());
			sub.OnSubSpawn(asLevelManagerScript.getEnemyHealth(7));
		}
	}

	/// <summary>
	/// Uses the same id mapping as spawnEnemy(int) but places the enemy at a caller-given position;
	/// id 6 ignores customPos.
	/// </summary>
	public void spawnEnemy(int Id, Vector3 customPos)
	{
		if(Id == 0)
		{
			EnemyMiniShip mini = ObjectPool.Spawn<EnemyMiniShip>(enemyMiniShipPrefab, customPos, Quaternion.Euler(0,0,0));
			mini.onMiniShipSpawn(asLevelManagerScript.getEnemyHealth(0));
		}
		else if(Id == 1)
		{
			EnemyNavyShip navy = ObjectPool.Spawn<EnemyNavyShip>(enemyNavyshipPrefab, customPos, Quaternion.Euler(0,0,0));
			navy.onNavyShipSpawn(asLevelManagerScript.getEnemyHealth(1));
		}
		else if(Id == 2)
		{
			EnemyAdmiralShip admiral = ObjectPool.Spawn<EnemyAdmiralShip>(enemyAdmiralPrefab, customPos, Quaternion.Euler(0,0,0));
			admiral.onAdmiralShipSpawn(asLevelManagerScript.getEnemyHealth(1));
		}
		else if(Id == 3)
		{
			EnemyCopterScript copter = enemyCopterPrefab.Spawn(customPos);
			copter.onCopterSpawn(asLevelManagerScript.getEnemyHealth(3));
		}
		else if(Id == 4)
		{
			EnemySpitFireScript spit = spitFirePrefab.Spawn(customPos);
			spit.OnSpitFireSpawn(asLevelManagerScript.getEnemyHealth(4));
		}
		else if(Id == 5)
		{
			EnemyF22Script f22 = f22Prefab.Spawn(customPos);
			f22.OnF22Spawn(asLevelManagerScript.getEnemyHealth(5));
		}
		else if(Id == 6)
		{
			paratrooperDropper.drop();
		}
		else if(Id == 7)
		{
			EnemySubmarineScript sub = submarinePrefab.Spawn(customPos);
			sub.OnSubSpawn(asLevelManagerScript.getEnemyHealth(7));
		}

		
	}

	/// <summary>
	/// Round-robin: with 3 points and shipCounter at 4, this returns index 4 % 3 = 1 and leaves the
	/// counter at 5.
	/// </summary>
	Vector3 getShipSpawnPoint()
	{
		return shipsSpawnPointList[shipCounter++%shipsSpawnPointList.Count].transform.position;
	}

	Vector3 getCopterSpawnPoint()
	{
		return copterSpawnPointList[copterCounter++%copterSpawnPointList.Count].position;
	}

	Vector3 getPlaneSpawnPoint()
	{
		return planeSpawnPointList[planeCounter++%planeSpawnPointList.Count].position;
	}

	Vector3 getSubSpawnPoint()
	{
		return subSpawnPointList[subCounter++%subSpawnPointList.Count].position;
	}

	Vector3 getTutorialFixedSpawnPoint(int id)
	{
		return shipsSpawnPointList[id].transform.position;
	}

	/// <summary>
	/// Clears only the tracking list; the enemies themselves stay in the scene.
	/// </summary>
	public void refreshList()
	{
		enemyList.Clear();
	}

	public	List<EnemyScript> getEnemyList()
	{
		return enemyList;
	}

	/// <summary>
	/// Returns only active enemies to their pool, and the list itself is not cleared here.
	/// </summary>
	public void recycleAllEnemies()
	{
		for(int i = 0; i < enemyList.Count; i++)
		{
			if(enemyList[i].gameObject.activeSelf)
			{
				enemyList[i].Recycle();
			}
		}
	}

	public AsLevelManager getLevelManager()
	{
		return asLevelManagerScript;
	}

	/// <summary>
	/// Soldier and vehicle kills spawn the next queued enemy of that kind at once, while ground-gun
	/// kills schedule groundGunSpawn. Other types, and kills that find their queue empty, do
	/// nothing.
	/// </summary>
	void OnEnemyKilled(Constants.EnemyType type)
	{
		switch (type) 
		{
		case Constants.EnemyType.SOLDIER:
			if( enemySoldierQueue.Count != 0 )
			{
				EnemyData ed = enemySoldierQueue.Dequeue();
				spawnEnemy( ed.type );
			}
			break;
		case Constants.EnemyType.VEHICLE:
			if( enemyTankQueue.Count != 0 )
			{
				EnemyData ed = enemyTankQueue.Dequeue();
				spawnEnemy( ed.type );
			}
			break;
		case Constants.EnemyType.GROUNDGUN:
			// Invoke finds the method by its string name, so renaming groundGunSpawn breaks this
			// call with no compile error.
			Invoke( "groundGunSpawn" , GROUND_GUN_DELAY );
			break;
		}
	}

	/// <summary>
	/// The queue is checked again here because this runs GROUND_GUN_DELAY seconds after the kill.
	/// </summary>
	void groundGunSpawn()
	{
		if(enemyGroundGunQueue.Count != 0)
		{
			EnemyData ed = enemyGroundGunQueue.Dequeue();
			spawnEnemy( ed.type );
		}
	}
	
	/// <summary>
	/// Spawns one pooled soldier at spawnPosition with a fixed health of 20 and passes dropPosition
	/// to onSoldierSpawn.
	/// </summary>
	public void spawnTrooper(Vector3 spawnPosition, Vector3 dropPosition)
	{
		EnemySoldierScript soldier = enemySoldierPrefab.Spawn(spawnPosition);
		soldier.onSoldierSpawn(20.0f, dropPosition);
	}
}
