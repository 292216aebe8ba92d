// Playing a level through the start, as a player does: the level won by aiming and
// firing, the powers, pause, game over with Retry, and Next on the result screen.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

public class LevelTests
{
	const string Level2 = "{\"LevelNumber\":2,\"GameTutorialShown\":1,\"StoreTutorialShown\":1}";
	// The same, with the navy ship's banner already seen, so that no dialog pauses the level.
	const string Level2Seen = "{\"LevelNumber\":2,\"GameTutorialShown\":1,\"StoreTutorialShown\":1,\"IsEnemey2\":1}";

	// From the menu into the level, through the store.
	static readonly string[] Start = { "wait 1", "tap Play", "tap Level2", "tap StorePlay", "wait 8" };

	static string[] Commands(params object[] parts)
	{
		List<string> all = new List<string>();
		foreach (object part in parts)
		{
			if (part is string)
				all.Add((string)part);
			else
				all.AddRange((IEnumerable<string>)part);
		}
		return all.ToArray();
	}

	// Aims at the nearest enemy and fires, closing the dialogs that pause play, until well past
	// the last kill, then waits out the level's end.
	static List<string> ShootEveryEnemy()
	{
		List<string> commands = new List<string>();
		for (int i = 0; i < 40; i++)
			commands.AddRange(new string[] { "tap TotalUnitsOk", "tap NewUnitOk", "aim enemy", "press Fire", "wait 2", "release Fire" });
		commands.Add("wait 15");
		return commands;
	}

	// Every "name: value" of the output, in order.
	public static List<string> Values(string output, string name)
	{
		List<string> values = new List<string>();
		foreach (Match m in Regex.Matches(output, "(?m)^" + Regex.Escape(name) + ": (.*)$"))
			values.Add(m.Groups[1].Value.Trim());
		return values;
	}

	public static string First(string output, string name)
	{
		return Values(output, name)[0];
	}

	[Fact]
	public void ALevelIsWonByShootingEveryEnemy()
	{
		// The back key on the result screen does nothing.
		string output = new Play(Level2).Run(Commands(Start, "show", ShootEveryEnemy(), "key Escape", "show"));
		Assert.Equal("BattleShipScene", First(output, "scene"));
		Assert.Equal("TotalUnitsDialog", First(output, "open"));
		int enemies = int.Parse(First(output, "enemies"));
		Assert.True(enemies > 0);
		Assert.Equal(enemies.ToString(), First(output, "text TotalUnits"));
		Assert.Equal("Level:2", First(output, "text Level"));

		Assert.Equal(0, Play.Number(output, "enemies"));
		Assert.Equal("LEVELFAILCOMPLETE", Play.Value(output, "screen"));
		Assert.Equal("ResultScreen", Play.Value(output, "open"));
		Assert.Equal("LEVEL COMPLETE", Play.Value(output, "text WinText"));
		Assert.Equal("2", Play.Value(output, "text ResultLevel"));
		Assert.Equal(3, Play.Number(output, "level"));
		Assert.Contains("PlayGames: ReportScore 3 to LEADERBOARD_ID_LEVEL", output);
		Assert.True(Play.Number(output, "coins") > 10);
		Assert.True(Play.Number(output, "cash") > 500);
		Assert.Equal(10 * enemies, Play.Number(output, "xp"));
		Assert.Equal(50 * enemies, Play.Number(output, "text Score"));
		Assert.DoesNotContain("Exception:", output);
	}

	[Fact]
	public void PowersSpendThePowerBarAndACoinRefillsIt()
	{
		List<string> waitForHits = new List<string>();
		for (int i = 0; i < 4; i++)
			waitForHits.AddRange(new string[] { "wait 2", "tap NewUnitOk" });
		string output = new Play(Level2Seen).Run(Commands(Start, "tap TotalUnitsOk", "wait 6",
			"tap Shield", "tap AirStrike", "tap Laser", waitForHits, "tap Power", "tap Power", "show"));
		// An enemy hit by a shell or the missile (the missile may kill the shells' target first).
		Assert.True(output.Contains("AirStrikeDamage=======") || output.Contains("LaserDamage======="));
		// The power spent: one coin refills it, and a second tap on a full bar costs nothing.
		Assert.Equal(9, Play.Number(output, "coins"));
	}

	[Fact]
	public void PowersAtUpgradeLevel8CostTwoThirdsOfThePowerBar()
	{
		string output = new Play("{\"LevelNumber\":2,\"GameTutorialShown\":1,\"StoreTutorialShown\":1,\"IsEnemey2\":1,"
			+ "\"AirStrikeLevel\":8,\"InvisiabilityLevel\":8}").Run(Commands(Start, "tap TotalUnitsOk", "wait 6",
			"tap Shield", "tap AirStrike", "tap Power", "tap AirStrike", "wait 2"));
		// The shield leaves a third: the air strike fires only after the refill, one salvo of three.
		Assert.Contains("CurrentFires3", output);
		Assert.DoesNotContain("CurrentFires4", output);
	}

	[Fact]
	public void PauseStopsTheLevelAndQuitGoesToTheMenu()
	{
		string output = new Play(Level2Seen).Run(Commands(Start, "tap TotalUnitsOk", "key Escape", "show",
			"wait 30", "aim enemy", "tap QuitNo", "show", "wait 8", "aim enemy",
			"key Escape", "tap QuitYes", "wait 3", "show"));
		Assert.Equal(new string[] { "PausePanel", "", "" }, Values(output, "open"));
		// Nothing spawned in 30 s of pause; 8 s after resuming the first enemy is there.
		Assert.Single(Regex.Matches(output, "Nothing to aim at: enemy"));
		Assert.Contains("AdManager.ShowMopubInterstitial", output);
		Assert.Equal("Menus", Play.Value(output, "scene"));
	}

	[Fact]
	public void WithoutFiringThePlayerDiesAndRetryReplaysForEnergy()
	{
		// The back key while the retry loads does nothing.
		string output = new Play(Level2Seen).Run(Commands(Start, "tap TotalUnitsOk", "wait 240", "show", "buttons",
			"tap Retry", "key Escape", "wait 4", "show"));
		Assert.Equal("ResultScreen", First(output, "open"));
		Assert.Equal("LEVEL FAILED", First(output, "text FailText"));
		Assert.Equal("2", First(output, "text ResultLevel"));
		Assert.True(double.Parse(First(output, "health"), System.Globalization.CultureInfo.InvariantCulture) <= 0);
		Assert.Matches("(?m)^Retry Home LevelMap", output);
		int energy = int.Parse(First(output, "energy"));

		Assert.Equal("BattleShipScene", Play.Value(output, "scene"));
		Assert.Equal("GAMEPLAY", Play.Value(output, "screen"));
		Assert.Equal(2, Play.Number(output, "level"));
		Assert.Equal("100", Play.Value(output, "health"));
		Assert.True(Play.Number(output, "enemies") > 0);
		Assert.Equal(energy - 10, Play.Number(output, "energy"));
		Assert.Equal(10, Play.Number(output, "coins"));
	}

	[Fact]
	public void NextOnTheResultScreenPlaysTheNextLevel()
	{
		string output = new Play(Level2).Run(Commands(Start, ShootEveryEnemy(), "tap Next", "wait 10",
			"tap TotalUnitsOk", "wait 6", "aim enemy", "show"));
		// What the next level printed, from the tap on Next.
		output = output.Substring(output.LastIndexOf("Full Screen Banner"));
		Assert.DoesNotContain("Nothing to aim at", output);
		Assert.Equal("GAMEPLAY", Play.Value(output, "screen"));
		Assert.Equal(3, Play.Number(output, "level"));
		int enemies = Play.Number(output, "enemies");
		Assert.True(enemies > 0);
		Assert.Equal("Level:3", Play.Value(output, "text Level"));
		Assert.Equal(enemies.ToString(), Play.Value(output, "text EnemiesLeft"));
		Assert.DoesNotContain("Exception:", output);
	}
}
