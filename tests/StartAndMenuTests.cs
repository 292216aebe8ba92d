// Start-up, main menu, level map, back key, Play Games and going to the background.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// Each test starts the game in a new process through Play, optionally seeded with a PlayerPrefs
/// JSON. It types a list of commands into the game and checks the log the game printed. Play.Value
/// reads the last "name: value" line of the log. Shows cuts the log at each `show`, so a value can
/// be checked as it stood at that moment. Buttons reads back a line printed by `buttons`. A few
/// tests keep their Play object so they can read the prefs file after the run and see what the game
/// saved.
/// </summary>
public class StartAndMenuTests
{
	/// <summary>
	/// Both tutorials marked as shown, so no tutorial dialog holds the screen and a level button
	/// opens the store before the level.
	/// </summary>
	const string TutorialsDone = "{\"StoreTutorialShown\": 1, \"GameTutorialShown\": 1}";

	// ---- one test per job ----

	[Fact]
	public void ANewInstallStartsInTheMainMenuAndSignsIn()
	{
		// With no JSON, Play writes no prefs file, so the game starts as a new install; the object
		// is kept so play.Prefs() can read the saved file afterwards.
		Play play = new Play();
		string output = play.Run("wait 4", "show", "buttons");
		Assert.Contains("AdManager.ShowPHContent(game_launch)", output);
		Assert.Contains("GA design event: SplashStart:LoadingStart", output);
		Assert.Contains("GoogleIAB.init: billing supported", output);
		Assert.Contains("scheduled now (-5000 ms", output);
		Assert.Equal("Menus", Play.Value(output, "scene"));
		Assert.Equal("MENU", Play.Value(output, "screen"));
		Assert.Contains("Log In successfull with google play games", output);
		Assert.Contains("GPGUI: Loaded Achievements", output);
		// The last `buttons` line that begins with Play is the main menu's.
		List<string> buttons = Buttons(output, "Play");
		foreach (string name in new string[] { "Store", "Leaderboard", "Achievements", "Chat" })
		{
			Assert.Contains(name, buttons);
		}
		// The sign-in is saved as HasLogIn 1; a start from such a file signs in silently, as
		// APlayerWhoSignedInBeforeIsSignedInSilently checks.
		Assert.Equal(1, (int)JObject.Parse(play.Prefs())["HasLogIn"]);
	}

	[Fact]
	public void TheMainMenuButtonsOpenTheirScreens()
	{
		string output = new Play().Run("wait 1", "show", "tap Play", "show", "buttons", "tap Back",
			"tap Leaderboard", "tap Achievements", "tap SignIn", "buttons", "tap Store", "show");
		// shows[1] is the menu; shows[2] is the level map and everything printed up to the store's
		// show; shows[3] is the store.
		string[] shows = Shows(output);
		// The main-menu ad wait ends at once: no ad is ever loaded.
		Assert.DoesNotContain("WaitingForAd", Play.Value(shows[1], "open"));
		Assert.Equal("LEVELSELECT", Play.Value(shows[2], "screen"));
		Assert.Contains("LevelMap", Play.Value(shows[2], "open"));
		// skip 1 picks the earlier of the two `buttons` lines in shows[2], the one printed on the
		// level map.
		Assert.Contains("Back", Buttons(shows[2], "Play", 1));
		Assert.Contains("PlayGames: ShowLeaderboardUI", shows[2]);
		Assert.Contains("PlayGames: ShowAchievementsUI", shows[2]);
		// The last `buttons` line in shows[2] was printed in the menu after tap SignIn, and it
		// lists no SignIn.
		Assert.DoesNotContain("SignIn", Buttons(shows[2], "Play"));
		Assert.Equal("STORE", Play.Value(shows[3], "screen"));
		Assert.Contains("Store", Play.Value(shows[3], "open"));
	}

	[Fact]
	public void TheLevelMapOffersOnlyTheCurrentLevelAndBackClosesIt()
	{
		string output = new Play().Run("wait 1", "tap Play", "show", "buttons", "tap Level2", "tap Back", "show", "buttons");
		// shows[1] is the level map; shows[2] is the menu after the tap on the disabled Level2 and
		// then Back.
		string[] shows = Shows(output);
		Assert.Equal("LEVELSELECT", Play.Value(shows[1], "screen"));
		Assert.Contains("Level1", Buttons(shows[1], "Play"));
		// A new install is on level 1, so Level2 is disabled and a tap on it only prints this.
		Assert.Contains("Button Level2 is disabled", shows[1]);
		Assert.Equal("MENU", Play.Value(shows[2], "screen"));
		Assert.DoesNotContain("LevelMap", Play.Value(shows[2], "open"));
		Assert.DoesNotContain("Level1", Buttons(shows[2], "Play"));
	}

	[Fact]
	public void TheBackKeyInTheMenuQuits()
	{
		string output = new Play().Run("wait 1", "key Escape", "show");
		// After the quit, the final show prints no scene line, so Value finds nothing and returns
		// null.
		Assert.Null(Play.Value(output, "scene"));
		// Quitting schedules the reminder with the time to full energy (none: it is full).
		Assert.Contains("AdManager.ShowPHContent(level_complete)", output);
		Assert.Contains("scheduled now (0 ms", output);
	}

	[Fact]
	public void GoingToTheBackgroundAfter30SecondsRemindsAndShowsTheResumeAd()
	{
		string output = new Play().Run("wait 30", "pause", "resume", "show");
		// Only the log from the achievements load onwards is checked, so the reminder and ad lines
		// come from the pause and resume rather than from start-up.
		string background = output.Substring(output.IndexOf("GPGUI: Loaded Achievements"));
		Assert.Contains("Push reminder: \"energy full\" scheduled", background);
		Assert.Contains("Push reminder: cancelled", background);
		Assert.Contains("Upsight.requestAppOpen", background);
		Assert.Contains("AdManager.ShowPHContent(game_resume)", background);
		Assert.Equal("Menus", Play.Value(output, "scene"));
	}

	// ---- rules and branches ----

	[Fact]
	public void TheMapButtonOfALevelPast15WrapsOntoTheSame15()
	{
		// Each case is the saved level followed by the single map button expected: 17 shows
		// Level2, while 15 and 30 both show Level15.
		string[][] cases = new string[][] { new string[] { "17", "Level2" }, new string[] { "15", "Level15" }, new string[] { "30", "Level15" } };
		foreach (string[] c in cases)
		{
			string output = new Play("{\"LevelNumber\": " + c[0] + "}").Run("wait 1", "tap Play", "buttons");
			List<string> buttons = Buttons(output, "Play");
			Assert.Equal(c[1], buttons[buttons.Count - 1]);
			// The map line must hold exactly one Level button, and it is the last button on that
			// line.
			Assert.Single(buttons.FindAll(b => b.StartsWith("Level")));
		}
	}

	[Fact]
	public void OnceTheGameTutorialIsDoneALevelButtonOpensTheStoreFirstAndTheBackKeyReturnsToTheMap()
	{
		string output = new Play(TutorialsDone).Run("wait 1", "tap Play", "tap Level1", "wait 2", "show");
		Assert.Equal("Menus", Play.Value(output, "scene"));
		Assert.Equal("STORE", Play.Value(output, "screen"));
		Assert.Contains("Store", Play.Value(output, "open"));
		// Energy is still full because the level button only opened the store; in
		// BuySelectUpgradeAndPlay, StorePlay is what takes 10.
		Assert.Equal(100, Play.Number(output, "energy"));

		// The back key in a store reached from a level button goes back to the level map, not to
		// the menu.
		output = new Play(TutorialsDone).Run("wait 1", "tap Play", "tap Level1", "key Escape", "show");
		Assert.Equal("LEVELSELECT", Play.Value(output, "screen"));
		Assert.Equal("LevelMap", Play.Value(output, "open"));
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void TheBackKeyLeavesTheStoreOnlyAfterItsTutorial()
	{
		// On a new install the store tutorial is open, and the back key leaves the screen at
		// STORE.
		string output = new Play().Run("wait 1", "tap Store", "key Escape", "show");
		Assert.Equal("STORE", Play.Value(output, "screen"));
		Assert.Contains("StoreTutorial", Play.Value(output, "open"));

		output = new Play("{\"StoreTutorialShown\": 1}").Run("wait 1", "tap Store", "key Escape", "show");
		Assert.Equal("LEVELSELECT", Play.Value(output, "screen"));
		Assert.DoesNotContain("Store", Play.Value(output, "open"));
	}

	[Fact]
	public void AnAchievementIsReportedOnlyOnceSignedIn()
	{
		string output = new Play("{\"StoreTutorialShown\": 1, \"PlayerCash\": 5000}").Run(
			"wait 1", "tap Store", "tap GunPanel", "tap UpgradeDamage", "show", "wait 3", "tap UpgradeDamage", "show");
		// shows[0] holds the first upgrade, made before sign-in, with no report. shows[1] holds
		// the first show (5000 − 250 = 4750 cash) and the second upgrade, made after wait 3, which
		// is reported.
		string[] shows = Shows(output);
		Assert.Equal(4750, Play.Number(shows[1], "cash"));
		Assert.DoesNotContain("ReportProgress", shows[0]);
		Assert.Contains("PlayGames: ReportProgress ACHIEVEMENT_ID_UPGRADE 100", shows[1]);
		Assert.Contains("OnUnlockAC True", shows[1]);
	}

	[Fact]
	public void APlayerWhoSignedInBeforeIsSignedInSilently()
	{
		// Half a second in, the silent sign-in has already answered and SignIn is gone from the
		// menu.
		string output = new Play("{\"HasLogIn\": 1}").Run("wait 0.5", "buttons", "wait 3");
		Assert.Contains("GPGUI: Got Login Response: True", output);
		Assert.DoesNotContain("SignIn", Buttons(output, "Play"));
		// The start's own sign-in 3 s later finds the player signed in already.
		Assert.DoesNotContain("Log In successfull", output);
	}

	[Fact]
	public void TheResumeAdWaits25SecondsAndComesOnEveryOtherResume()
	{
		string output = new Play().Run("wait 1", "pause", "resume", "show", "wait 29", "pause", "resume", "show",
			"pause", "resume", "show", "pause", "resume", "show");
		// shows[0] holds the resume at about 1 s; shows[1] holds the resume about 30 s in;
		// shows[2] and shows[3] hold resumes made at once after that.
		string[] shows = Shows(output);
		// The app-open request is searched for only after the main_menu ad line, so that only what
		// followed it counts.
		Assert.Contains("Upsight.requestAppOpen", shows[0].Substring(shows[0].IndexOf("AdManager.ShowPHContent(main_menu)")));
		Assert.DoesNotContain("game_resume", shows[0]);
		Assert.Contains("game_resume", shows[1]);
		Assert.DoesNotContain("game_resume", shows[2]);
		Assert.Contains("game_resume", shows[3]);
	}

	[Fact]
	public void AResumeInALevelOpensThePausePanelOnceTheTutorialIsDone()
	{
		string output = new Play(TutorialsDone).Run("wait 1", "tap Play", "tap Level1", "tap StorePlay", "wait 29", "pause", "resume", "show");
		Assert.Contains("game_resume", output);
		Assert.Contains("PausePanel", Play.Value(output, "open"));
		// Energy was spent on the level: the reminder waits for it to fill up again.
		int seconds = int.Parse(Regex.Match(output, "scheduled in (\\d+) s").Groups[1].Value);
		// The reminder is scheduled in seconds, for the time energy needs to fill up after the 10
		// spent.
		Assert.InRange(seconds, 200, 300);

		// Without the tutorial flags, Level1 starts the level with no StorePlay tap; the resume ad
		// still shows, but no pause panel opens.
		output = new Play().Run("wait 1", "tap Play", "tap Level1", "wait 29", "pause", "resume", "show");
		Assert.Contains("game_resume", output);
		Assert.DoesNotContain("PausePanel", Play.Value(output, "open"));
	}

	// ---- reading the output ----

	// The output cut before each `show`: [0] is what came before the first, [i] is show i and what followed.
	static string[] Shows(string output)
	{
		// The lookahead is zero-width and (?m) anchors it at each line start, so every piece keeps
		// its own "scene: " line; a log with no show yields a single piece.
		return Regex.Split(output, "(?m)^(?=scene: )");
	}

	// The buttons of the (skip+1)-th last `buttons` line that starts with the button first.
	static List<string> Buttons(string output, string first)
	{
		return Buttons(output, first, 0);
	}

	static List<string> Buttons(string output, string first, int skip)
	{
		// `first` is not escaped, and a line matches only if it is wholly space-separated
		// alphanumeric names; if fewer than skip+1 lines match, the index below throws.
		MatchCollection lines = Regex.Matches(output, "(?m)^" + first + "( [A-Za-z0-9]+)*$");
		// Splitting on spaces gives every name on the line, with `first` as element 0.
		return new List<string>(lines[lines.Count - 1 - skip].Value.Split(' '));
	}
}
