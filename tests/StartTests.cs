using Xunit;

public class StartTests
{
	[Fact]
	public void ANewInstallStartsInTheMainMenu()
	{
		string output = new Play().Run("wait 1", "show", "buttons");
		Assert.Equal("Menus", Play.Value(output, "scene"));
		Assert.Equal("MENU", Play.Value(output, "screen"));
		Assert.Contains("Play Store SignIn Leaderboard Achievements Chat", output);
	}
}
