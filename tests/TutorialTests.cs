// The first-level tutorial through the start: a new install plays Level1 step by step.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Xunit;

public class TutorialTests
{
	static readonly string[] Shoot = { "aim enemy", "press Fire", "wait 2", "release Fire" };

	[Fact]
	public void TheFirstLevelTeachesEachStepAndCompletes()
	{
		List<string> commands = new List<string>();
		commands.AddRange(new string[] {
			"wait 1", "tap Play", "tap Level1", "wait 6", "show", "tap TutorialOk",
			"wait 4", "show", "tap TutorialOk",
			"wait 1", "press Fire", "wait 1", "release Fire",
			"wait 4", "show", "tap Zoom" });
		commands.AddRange(Shoot);
		commands.AddRange(new string[] {
			"wait 2", "show", "tap Zoom",
			"wait 5", "show", "tap Shield",
			"wait 7", "show", "tap Laser",
			"wait 6", "show", "tap TutorialOk" });
		// The two paratroopers; the last kill is a slow-motion kill shot that hides the HUD while it
		// plays.
		for (int i = 0; i < 6; i++)
			commands.AddRange(Shoot);
		commands.AddRange(new string[] { "wait 4", "show", "tap TutorialOk", "wait 12", "show",
			"tap Next", "wait 10", "tap TotalUnitsOk", "wait 3", "buttons" });
		Play play = new Play();
		string output = play.Run(commands.ToArray());

		Assert.Equal(new string[] { "TutorialStart", "TutorialMove", "TutorialZoomIn", "TutorialZoomOut",
			"TutorialShield", "TutorialLaser", "TutorialParatroopers", "TutorialDone", "ResultScreen" },
			LevelTests.Values(output, "open"));
		Assert.Equal("LEVEL COMPLETE", Play.Value(output, "text WinText"));
		Assert.Equal(2, Play.Number(output, "level"));
		Assert.Equal(1, (int)JObject.Parse(play.Prefs())["GameTutorialShown"]);
		// The HUD is back once the kill shot has played, with no enemy left.
		Assert.Contains("text EnemiesLeft: 0", output);
		// Every button the tutorial turned off is back on level 2.
		Assert.Matches("(?m)^Shield AirStrike Laser Torpedo Health Power Pause Fire Zoom$", output);
	}
}
