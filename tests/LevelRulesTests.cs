// The rules a level rests on, played in this process so that a test can reach
// the game's own objects: kill counting and the level end, the boss level, the shield, game over,
// the rewards, XP levels, the tutorial's immunity, the new-unit banner, AsLevelManager, the powers
// without a target in sight and the paratroopers killed in their descent.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("In process")]
public class LevelRulesTests : IDisposable
{
	// Past both tutorials, with the banners of the navy ship, admiral and spitfire already seen.
	const string Played = "{\"GameTutorialShown\":1,\"StoreTutorialShown\":1,\"IsEnemey2\":1,\"IsEnemey3\":1,\"IsEnemey5\":1,\"LevelNumber\":";

	Runner runner;
	StringWriter log = new StringWriter();
	TextWriter console = Console.Out;

	public LevelRulesTests()
	{
		Console.SetOut(log);
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "rules-" + Guid.NewGuid().ToString("N") + ".json");
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	// A new process's game state, then the game from the menu into the level, until 3.5 s after
	// the level started (its units dialog is up; enemies come 5 s after the start).
	void StartLevel(string prefsJson, int level)
	{
		File.WriteAllText(PlayerPrefs.FilePath, prefsJson);
		Constants.reset();
		Constants.RATEUS_COUNTER = 0;
		Methods.resumeGame();
		runner = new Runner(PlayerPrefs.FilePath, log);
		Run("wait 1", "tap Play", "tap Level" + level);
		if (GameObject.Find("StorePlay") != null)
			Run("tap StorePlay");
		for (int i = 0; i < 30 * 30 && !log.ToString().Contains("Total Enemies"); i++)
			Engine.Frame(Runner.FrameTime);
		Wait(3.5f);
	}

	void Run(params string[] commands)
	{
		foreach (string command in commands)
			runner.Execute(command);
	}

	void Wait(float seconds)
	{
		for (int i = 0; i < (int)Math.Round(seconds * 30f); i++)
			Engine.Frame(Runner.FrameTime);
	}

	// Runs frames until the condition holds, for at most the given seconds; whether it held.
	bool WaitUntil(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < (int)Math.Round(seconds * 30f) && !condition(); i++)
			Engine.Frame(Runner.FrameTime);
		return condition();
	}

	// Taps the button if it is on screen (the dialogs that pause the level).
	void Close(string button)
	{
		if (GameObject.Find(button) != null)
			Run("tap " + button);
	}

	static PlayerScript Player()
	{
		return GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
	}

	static bool Open(string name)
	{
		return GameObject.Find(name) != null;
	}

	// Kills every enemy as it appears, each kill taking one off the count, until the count is 0.
	int KillEveryEnemy()
	{
		int kills = 0;
		for (int frame = 0; frame < 30 * 300 && LMC.g_enemyUnitsRemaining > 0; frame++)
		{
			Close("TotalUnitsOk");
			Close("NewUnitOk");
			foreach (GameObject go in GameObject.FindGameObjectsWithTag("enemy"))
			{
				EnemyScript enemy = go.GetComponent<EnemyScript>();
				// A falling plane keeps its tag until it is recycled.
				if (enemy.health <= 0f)
					continue;
				int before = LMC.g_enemyUnitsRemaining;
				enemy.setDamage(100000f);
				Assert.Equal(before - 1, LMC.g_enemyUnitsRemaining);
				// A dead enemy hit again counts no second kill.
				enemy.setDamage(100000f);
				Assert.Equal(before - 1, LMC.g_enemyUnitsRemaining);
				kills++;
			}
			Engine.Frame(Runner.FrameTime);
		}
		return kills;
	}

	[Fact]
	public void EveryKillCountsAndTheLastEndsTheLevelWithItsRewards()
	{
		StartLevel(Played + "2}", 2);
		int total = Constants.totalEnemies;
		Assert.Equal(total, LMC.g_enemyUnitsRemaining);
		EnemySpawnManager spawner = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
		// A paratrooper drop is one of the level's units and brings its soldiers.
		Assert.Equal(new AsLevelManager(2).getTotalEnemies() + spawner.paratrooperDropper.getDropCount() - 1, total);

		Assert.Equal(total, KillEveryEnemy());
		int killBonus = Constants.killBonus;
		float health = Player().getHealth();
		// The spawn wait that was running (a random 2 to 3.5 s), 0.5 s, then the 10 s end.
		Wait(10f);
		Assert.False(Open("ResultScreen"));
		Assert.Equal(2, PreferenceManager.getLevelNumber());
		Assert.True(WaitUntil(delegate { return Open("ResultScreen"); }, 6f));
		Assert.Equal(3, PreferenceManager.getLevelNumber());
		// Cash is the kill bonus and the stage cash; coins the stage bonus; 50 a kill, 10 XP a kill.
		AsLevelManager level2 = new AsLevelManager(2);
		Assert.Equal(500 + killBonus + level2.calculateStageCompletionCash(), PreferenceManager.getPlayerCash());
		Assert.Equal(10 + level2.calculateStagebonus(health), PreferenceManager.getPlayerCoins());
		Assert.Equal((50 * total).ToString(), GameObject.Find("Score").GetComponent<TextMesh>().text);
		Assert.Equal(10 * total, PreferenceManager.getPlayerXP());
		Assert.Equal(0, Constants.killBonus);

		// Next: the HUD hears the kills of the next level, which pays only its own kill bonus.
		int cash = PreferenceManager.getPlayerCash();
		int xp = PreferenceManager.getPlayerXP();
		Run("tap Next");
		total = Constants.totalEnemies;
		Assert.Equal(total, KillEveryEnemy());
		Assert.Equal("0", GameObject.Find("EnemiesLeft").GetComponent<TextMesh>().text);
		killBonus = Constants.killBonus;
		// The 10 s end, later by a slow-motion kill shot.
		Wait(30f);
		Assert.True(Open("ResultScreen"));
		Assert.Equal(cash + killBonus + new AsLevelManager(3).calculateStageCompletionCash(), PreferenceManager.getPlayerCash());
		Assert.Equal(xp + 10 * total, PreferenceManager.getPlayerXP());
	}

	[Fact]
	public void OnABossLevelTheCarriersDeathEndsIt()
	{
		StartLevel(Played + "5}", 5);
		KillEveryEnemy();
		// The carrier comes after the wave and is counted; its banner shows 3 s later.
		Wait(4.5f);
		Assert.Equal(1, LMC.g_enemyUnitsRemaining);
		Wait(3.5f);
		Assert.True(Open("NewUnitDialog"));
		Assert.Equal("Carrier", Constants.NEW_UNIT_NAME);
		Close("NewUnitOk");
		Wait(15f);
		Assert.False(Open("ResultScreen"));
		EnemyCarrierShip carrier = UnityEngine.Object.FindObjectOfType(typeof(EnemyCarrierShip)) as EnemyCarrierShip;
		float health = Player().getHealth();
		carrier.setDamage(100000f);
		Assert.Equal(0, LMC.g_enemyUnitsRemaining);
		Assert.Equal(1, PreferenceManager.GetBossKills());
		Assert.Contains("ReportProgress YOUR_ACHIEVEMENT_ID_BOSS_1", log.ToString());
		Wait(6f);
		Assert.True(Open("ResultScreen"));
		Assert.Equal(6, PreferenceManager.getLevelNumber());
		int coins = STATCONSTANTS.BONUS_LEVEL_COMPLETION + STATCONSTANTS.BONUS_BOSS_LEVEL
			+ (health > 60f ? STATCONSTANTS.BONUS_GOOD_HEALTH : 0);
		Assert.Equal(10 + coins + PreferenceManager.getXpLevel(), PreferenceManager.getPlayerCoins());
	}

	[Fact]
	public void HitsAreIgnoredWhileTheShieldLasts()
	{
		StartLevel(Played + "2}", 2);
		Close("TotalUnitsOk");
		PlayerScript player = Player();
		Run("tap Shield");
		// The shield lasts its level (1) + 5 s.
		Wait(5.8f);
		player.setDamage(30f, false);
		Assert.Equal(100f, player.getHealth());
		Assert.False(Constants.isGotHit);
		Wait(0.4f);
		float health = player.getHealth();
		player.setDamage(30f, false);
		Assert.Equal(health - 30f, player.getHealth());
		Assert.True(Constants.isGotHit);
	}

	[Fact]
	public void GameOverComesOnceAndALossPaysOnlyTheKillBonus()
	{
		// Energy enough for this level only: Retry then goes to the menu.
		StartLevel(Played + "2,\"CurrentEnergy\":10}", 2);
		Close("TotalUnitsOk");
		int gameOvers = 0;
		Action counter = delegate { gameOvers++; };
		PlayerScript.OnGameOver += counter;
		try
		{
			Constants.killBonus = 37;
			Player().setDamage(150f, false);
			Player().setDamage(150f, false);
			Wait(3f);
			Player().setDamage(150f, false);
			Wait(3f);
		}
		finally
		{
			PlayerScript.OnGameOver -= counter;
		}
		Assert.Equal(1, gameOvers);
		Assert.True(Open("ResultScreen"));
		Assert.True(Open("FailText"));
		Assert.Equal(537, PreferenceManager.getPlayerCash());
		Assert.Equal(10, PreferenceManager.getPlayerCoins());
		Assert.Equal(2, PreferenceManager.getLevelNumber());

		Run("tap Retry", "wait 1");
		Assert.Equal("Menus", Engine.LoadedScene);
		Assert.Contains("Not Enough Energy", log.ToString());
	}

	[Fact]
	public void TheTutorialPlayerTakesNoDamage()
	{
		StartLevel("{}", 1);
		Wait(1f);
		Assert.True(Open("TutorialStart"));
		Player().setDamage(150f, false);
		Assert.Equal(100f, Player().getHealth());
		Assert.False(Player().isPlayerDead());
		Assert.True(Constants.isGotHit);
	}

	[Fact]
	public void TheSubmarineBannerShowsOnce()
	{
		StartLevel(Played + "7}", 7);
		EnemySpawnManager spawner = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
		// Only the test's own submarines come.
		spawner.StopCoroutine("spawnRoutine");
		Assert.False(PreferenceManager.IsEnemey8);
		spawner.spawnEnemy(7);
		Wait(3.5f);
		Assert.True(Open("NewUnitDialog"));
		Assert.Equal("Submarine Ship", Constants.NEW_UNIT_NAME);
		Close("NewUnitOk");
		spawner.spawnEnemy(7);
		Wait(3.5f);
		Assert.False(Open("NewUnitDialog"));
		Assert.True(PreferenceManager.IsEnemey8);
	}

	// Stops the spawner before the first enemy comes, so that only the test's own enemies are there.
	static EnemySpawnManager StopSpawning()
	{
		EnemySpawnManager spawner = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
		spawner.StopCoroutine("spawnRoutine");
		return spawner;
	}

	[Fact]
	public void PowersFiredWithNoEnemyFailNotAndTheMissileGoesBackToThePool()
	{
		StartLevel(Played + "2}", 2);
		StopSpawning();
		Close("TotalUnitsOk");
		HudScript hud = Methods.getHud();
		hud.artillery.fireartillary();
		hud.mine.fireMissile(false);
		Wait(3f);
		Assert.Null(GameObject.Find("LaserMissile(Clone)"));
	}

	[Fact]
	public void InTheTutorialTheAirStrikeHitsALoneEnemyOutOfSight()
	{
		StartLevel("{}", 1);
		Wait(1f);
		Run("tap TutorialOk");
		StopSpawning().spawnTutorialEnemy(0);
		EnemyScript enemy = GameObject.FindGameObjectWithTag("enemy").GetComponent<EnemyScript>();
		float health = enemy.health;
		enemy.healthScript.renderObject.renderer.enabled = false;
		// The tutorial keeps the AirStrike button off, so the power is fired as the HUD fires it.
		Methods.getHud().artillery.fireartillary();
		Assert.True(WaitUntil(delegate { return enemy.health < health; }, 5f));
	}

	[Fact]
	public void ASoldierKilledUnderHisParachuteNeverFires()
	{
		StartLevel(Played + "2}", 2);
		Close("TotalUnitsOk");
		StopSpawning().spawnEnemy(6);
		Wait(1f);
		List<EnemySoldierScript> soldiers = new List<EnemySoldierScript>();
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("enemy"))
			soldiers.Add(go.GetComponent<EnemySoldierScript>());
		Assert.NotEmpty(soldiers);
		foreach (EnemySoldierScript soldier in soldiers)
			soldier.setDamage(100000f);
		// Past the 10 s descent and the longest wait before firing.
		Wait(11f);
		foreach (EnemySoldierScript soldier in soldiers)
			Assert.NotEqual(4, soldier.animScript.LastState);
	}

	[Fact]
	public void XpLevelsRiseAtSquaredHundreds()
	{
		PreferenceManager.updatePlayerXP(99);
		Assert.False(STATCONSTANTS.updateXpLevel());
		PreferenceManager.updatePlayerXP(1);
		Assert.True(STATCONSTANTS.updateXpLevel());
		Assert.Equal(1, PreferenceManager.getXpLevel());
		Assert.Equal(11, PreferenceManager.getPlayerCoins());
		// 1000 XP is past 400 and 900, but a call raises one level.
		PreferenceManager.updatePlayerXP(900);
		Assert.True(STATCONSTANTS.updateXpLevel());
		Assert.Equal(2, PreferenceManager.getXpLevel());
		Assert.True(STATCONSTANTS.updateXpLevel());
		Assert.False(STATCONSTANTS.updateXpLevel());
		Assert.Equal(3, PreferenceManager.getXpLevel());
	}

	[Fact]
	public void ALevelIssuesItsTotalOfOpenTypesThenMinusOne()
	{
		int[] firstLevel = { 1, 2, 4, 1, 3, 6, 2, 7 };
		int previous = 0;
		for (int level = 1; level <= 30; level++)
		{
			AsLevelManager manager = new AsLevelManager(level);
			int total = manager.getTotalEnemies();
			Assert.True(total >= previous);
			previous = total;
			List<int> ids = new List<int>();
			for (int i = 0; i < total; i++)
				ids.Add(manager.generateEnemyId());
			Assert.Equal(-1, manager.generateEnemyId());
			Assert.Equal(-1, manager.generateEnemyId());
			foreach (int id in ids)
				Assert.True(firstLevel[id] <= level);
			// A type that opens on this level comes; a paratrooper drop once from level 2 on.
			for (int id = 0; id < firstLevel.Length; id++)
			{
				if (firstLevel[id] == level)
					Assert.Contains(id, ids);
			}
			Assert.Equal(level >= 2 ? 1 : 0, ids.FindAll(delegate(int id) { return id == 6; }).Count);
			Assert.Equal(level >= 2, manager.hasParatrooper());
			Assert.Equal(level % 5 == 0, manager.IsBossLevel());
		}
		Assert.True(new AsLevelManager(9).getEnemyHealth(0) > new AsLevelManager(1).getEnemyHealth(0));
		Assert.True(new AsLevelManager(10).getBossHealth() > new AsLevelManager(5).getBossHealth());
	}

	[Fact]
	public void RewardsAreThoseOfTheLevelTheWaveWasBuiltFor()
	{
		PreferenceManager.setLevelNumber(5);
		AsLevelManager played = new AsLevelManager();
		PreferenceManager.setLevelNumber(6);
		Assert.True(played.IsBossLevel());
		Assert.Equal(new AsLevelManager(5).calculateStageCompletionCash(), played.calculateStageCompletionCash());
		Assert.True(new AsLevelManager(6).calculateStageCompletionCash() > played.calculateStageCompletionCash());
		int full = PreferenceManager.getPlayeHealth();
		Assert.Equal(STATCONSTANTS.BONUS_LEVEL_COMPLETION + STATCONSTANTS.BONUS_GOOD_HEALTH + STATCONSTANTS.BONUS_BOSS_LEVEL,
			played.calculateStagebonus(full));
		Assert.Equal(STATCONSTANTS.BONUS_LEVEL_COMPLETION + STATCONSTANTS.BONUS_BOSS_LEVEL, played.calculateStagebonus(0.6f * full));
		Assert.Equal(STATCONSTANTS.BONUS_LEVEL_COMPLETION, new AsLevelManager(6).calculateStagebonus(0.5f * full));
	}
}
