using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What a level holds: its enemies (as spawn ids, see EnemySpawnManager.spawnEnemy), their health
/// and the rewards for completing it. The wave is built for one level and kept: the result screen
/// asks for the rewards after the level number has already gone up.
/// </summary>
public class AsLevelManager {

	const int BOSS_LEVEL_STEP = 5;
	const int MAX_ENEMIES = 50;
	const int PARATROOPER_ID = 6;
	const float BOSS_BASE_HEALTH = 400f;
	// Health grows by this share of the base for every level after the first.
	const float HEALTH_GROWTH = 0.15f;

	// Per spawn id (0 mini ship, 1 navy ship, 2 admiral, 3 copter, 4 spitfire, 5 F22,
	// 6 paratrooper drop, 7 submarine): the first level it appears on, and its health on level 1.
	static readonly int[] FIRST_LEVEL = { 1, 2, 4, 1, 3, 6, 2, 7 };
	static readonly float[] BASE_HEALTH = { 30f, 60f, 90f, 40f, 35f, 50f, 20f, 80f };

	// 0 follows the stored level number.
	int fixedLevel;
	int waveLevel;
	List<int> wave;
	int issued;

	public AsLevelManager() : this(0) {
	}

	public AsLevelManager(int level) {
		fixedLevel = level;
		buildWave();
	}

	int currentLevel() {
		int level = fixedLevel > 0 ? fixedLevel : PreferenceManager.getLevelNumber();
		return Mathf.Max(level, 1);
	}

	/// <summary>
	/// Level 1 has 6 enemies and every level 2 more, up to 50. A paratrooper drop counts as one.
	/// </summary>
	static int totalFor(int level) {
		return Mathf.Min(4 + 2 * level, MAX_ENEMIES);
	}

	/// <summary>
	/// One paratrooper drop from level 2 on; each type that opens on this level comes at least
	/// once (so its new-unit banner shows); the rest is drawn from the open types; then shuffled.
	/// </summary>
	void buildWave() {
		waveLevel = currentLevel();
		issued = 0;
		wave = new List<int>();
		int total = totalFor(waveLevel);

		List<int> open = new List<int>();
		for (int id = 0; id < FIRST_LEVEL.Length; id++) {
			if (id != PARATROOPER_ID && FIRST_LEVEL[id] <= waveLevel) {
				open.Add(id);
			}
		}
		if (waveLevel >= FIRST_LEVEL[PARATROOPER_ID]) {
			wave.Add(PARATROOPER_ID);
		}
		for (int i = 0; i < open.Count && wave.Count < total; i++) {
			if (FIRST_LEVEL[open[i]] == waveLevel) {
				wave.Add(open[i]);
			}
		}
		while (wave.Count < total) {
			wave.Add(open[Random.Range(0, open.Count)]);
		}
		wave.Shuffle();
	}

	public bool IsBossLevel() {
		return waveLevel % BOSS_LEVEL_STEP == 0;
	}

	/// <summary>
	/// Builds the wave of the current level and returns its size. The boss is not counted.
	/// </summary>
	public int getTotalEnemies() {
		buildWave();
		return wave.Count;
	}

	public bool hasParatrooper() {
		return wave.Contains(PARATROOPER_ID);
	}

	/// <summary>
	/// The next enemy of the wave, or -1 once the whole wave has been issued.
	/// </summary>
	public int generateEnemyId() {
		if (issued < wave.Count) {
			return wave[issued++];
		}
		return -1;
	}

	float healthScale() {
		return 1f + HEALTH_GROWTH * (waveLevel - 1);
	}

	public float getEnemyHealth(int id) {
		return BASE_HEALTH[id] * healthScale();
	}

	public float getBossHealth() {
		return BOSS_BASE_HEALTH * healthScale();
	}

	/// <summary>
	/// Cash for winning the level: 200 on level 1 and 50 more per level.
	/// </summary>
	public int calculateStageCompletionCash() {
		return 150 + 50 * waveLevel;
	}

	/// <summary>
	/// Coins for the level: the completion bonus, more with over 60 % health left, more on a boss
	/// level.
	/// </summary>
	public int calculateStagebonus(float playerHealth) {
		int coins = STATCONSTANTS.BONUS_LEVEL_COMPLETION;
		if (playerHealth > 0.6f * PreferenceManager.getPlayeHealth()) {
			coins += STATCONSTANTS.BONUS_GOOD_HEALTH;
		}
		if (IsBossLevel()) {
			coins += STATCONSTANTS.BONUS_BOSS_LEVEL;
		}
		return coins;
	}
}
