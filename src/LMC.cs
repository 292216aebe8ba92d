/// <summary>
/// Level counters shared by the spawner, the enemies and the HUD.
/// </summary>
public static class LMC {
	// Enemies still to be killed in the current level; the level ends when it reaches 0.
	public static int g_enemyUnitsRemaining;
}
