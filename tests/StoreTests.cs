// The store: the gun carousel, upgrades and their prices, shortfalls, the one-time
// offer, play with and without energy, the store tutorial; and the rules they rest on
// (prices that grow from the price paid, the store's handlers after a reopen).
using System;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// The tests drive the store with taps from seeded prefs, usually with both tutorials seen and a
/// stock of cash or coins. They check prices, balances and open panels at each `show`, and some
/// also check the level start that follows. Shows here splits on "scene: " wherever it occurs and
/// strips carriage returns, so assertions can match exact "name: value\n" text. Some tests run the
/// same Play twice, so the second start reads back what the first run saved.
/// </summary>
public class StoreTests
{
	/// <summary>
	/// A JSON fragment without braces, spliced into each test's prefs string.
	/// </summary>
	const string Seen = "\"StoreTutorialShown\":1,\"GameTutorialShown\":1";

	// What each `show` printed: [0] is the log before the first one.
	public static string[] Shows(string output)
	{
		// Unlike StartAndMenuTests.Shows, the "scene: " text itself is dropped, and \r is removed
		// first so that the expected "\n" endings match where lines end in \r\n.
		return output.Replace("\r", "").Split(new string[] { "scene: " }, StringSplitOptions.None);
	}

	[Fact]
	public void BuySelectUpgradeAndPlay()
	{
		string output = new Play("{" + Seen + ",\"PlayerCoins\":100,\"PlayerCash\":1000}").Run("wait 1", "tap Store",
			"tap GunPanel", "tap GunRight", "tap BuyGun", "tap SelectGun", "tap UpgradeDamage", "show",
			"tap UpgradeDamage", "show", "tap CloseTopUp", "show", "tap Prev", "show", "tap HeliPanel", "tap UpgradeHeli",
			"tap VoltTab", "tap UpgradeHeli", "tap Prev", "tap Prev", "tap SpecialPanel", "tap UpgradeSpecial", "show",
			"tap StorePlay", "wait 3", "show");
		string[] shows = Shows(output);
		// Buying gun 2 took 35 of the 100 coins, and its first damage upgrade took 800 of the 1000
		// cash, leaving 200.
		Assert.Contains("coins: 65\n", shows[1]);
		Assert.Contains("gun: 2\n", shows[1]);
		Assert.Contains("cash: 200\n", shows[1]);
		Assert.Contains("text Cash: 200\n", shows[1]);
		Assert.Contains("text Coins: 65\n", shows[1]);
		Assert.Contains("text DamageCost: 1120\n", shows[1]);
		// 1120 > 200: the cash list opens; closed, the store is where it was and Prev works.
		Assert.Contains("open: TopUp, CashList, Store, StoreGuns\n", shows[2]);
		Assert.Contains("screen: STORE_GUNUPGRADE\n", shows[3]);
		Assert.Contains("screen: STORE\n", shows[4]);
		// After the store, cash is 200 − 100 for health = 100, and coins are 65 − 7 for volt − 9
		// for the shield, which is the special panel's first tab, = 49.
		Assert.Contains("cash: 100\n", shows[5]);
		Assert.Contains("coins: 49\n", shows[5]);
		Assert.Equal("BattleShipScene", Play.Value(output, "scene"));
		// StorePlay took 10 of the 100 energy.
		Assert.Equal(90, Play.Number(output, "energy"));
	}

	[Fact]
	public void StoreTutorialOnTheFirstVisit()
	{
		Play play = new Play();
		string output = play.Run("wait 1", "tap Store", "buttons", "tap TutorialOk", "tap TutorialOk", "tap GunPanel",
			"tap UpgradeDamage", "tap TutorialOk", "tap Back", "tap TutorialOk", "tap SpecialPanel", "tap UpgradeSpecial",
			"tap TutorialOk", "tap TutorialOk", "show");
		Assert.Matches("(?m)^Play Store SignIn Leaderboard Achievements Chat AddCoins StoreBack Next Prev TutorialOk$", output);
		Assert.DoesNotContain("No button", output);
		Assert.DoesNotContain("disabled", output);
		// The tutorial's damage upgrade costs 250 and leaves 250 cash; its special upgrade
		// (shield, 9) leaves 1 of the 10 starting coins.
		Assert.Equal(250, Play.Number(output, "cash"));
		Assert.Equal(1, Play.Number(output, "coins"));
		Assert.DoesNotContain("Tutorial", Play.Value(output, "open"));
		Assert.Equal(1, (int)JObject.Parse(play.Prefs())["StoreTutorialShown"]);

		// A second start on the same prefs file opens the store with no tutorial.
		output = play.Run("wait 1", "tap Store", "show");
		Assert.Equal("Store, StoreMain", Play.Value(output, "open"));
	}

	[Fact]
	public void WithoutEnergyPlayOpensTheRefillDialog()
	{
		// The timestamp is now, so the 5 energy has no time to refill at start and is too little
		// for StorePlay.
		string output = new Play("{" + Seen + ",\"CurrentEnergy\":5,\"LastTimeStampTicks\":\"" + DateTime.Now.Ticks + "\"}")
			.Run("wait 1", "tap Store", "tap StorePlay", "show", "tap RefillNo", "show", "tap StorePlay", "tap RefillYes", "show");
		string[] shows = Shows(output);
		Assert.Contains("Not Enough Energy", shows[0]);
		Assert.Contains("open: Store, StoreMain, EnergyDialog", shows[1]);
		Assert.Contains("open: Store, StoreMain\n", shows[2]);
		Assert.Contains("energy: 5\n", shows[2]);
		// RefillYes fills energy to 100 for all 10 coins and stays in the menus rather than
		// starting the level.
		Assert.Equal(100, Play.Number(output, "energy"));
		Assert.Equal(0, Play.Number(output, "coins"));
		Assert.Equal("Menus", Play.Value(output, "scene"));
	}

	[Fact]
	public void RefillWithTooFewCoinsOpensTheCoinTopUp()
	{
		// 9 coins is one short of the 10 a refill costs.
		string output = new Play("{" + Seen + ",\"CurrentEnergy\":5,\"PlayerCoins\":9,\"LastTimeStampTicks\":\"" + DateTime.Now.Ticks + "\"}")
			.Run("wait 1", "tap Store", "tap StorePlay", "tap RefillYes", "show", "tap CloseTopUp", "show");
		string[] shows = Shows(output);
		Assert.Contains("open: TopUp, CoinsList, Store, StoreMain", shows[1]);
		Assert.Contains("energy: 5", shows[1]);
		Assert.Contains("coins: 9", shows[1]);
		Assert.Equal("STORE", Play.Value(output, "screen"));
		Assert.Equal("Store, StoreMain", Play.Value(output, "open"));
	}

	[Fact]
	public void ACoinShortfallOpensTheCoinListAndTheStoreGoesOnAfter()
	{
		// A new save's 10 coins can't buy gun 2 (35), so the coin list opens; after it closes,
		// Next still moves on to the heli panel.
		string output = new Play("{" + Seen + "}").Run("wait 1", "tap Store", "tap GunPanel", "tap GunRight", "tap BuyGun",
			"show", "tap CloseTopUp", "tap Next", "show");
		Assert.Contains("open: TopUp, CoinsList, Store, StoreGuns", output);
		Assert.Equal(10, Play.Number(output, "coins"));
		Assert.Equal("STORE_SHIPUPGRADE", Play.Value(output, "screen"));
		Assert.Equal("Store, StoreHeli", Play.Value(output, "open"));
	}

	[Fact]
	public void UpgradePricesGrowFromThePricePaid()
	{
		// Damage 250 then 250 x 1.5; health 100 then ceil(100 x 1.2f) = 121 (cash); volt 7 then 9, laser 13
		// then 16 (coins). The second prices are read back from the prefs file at the next start.
		Play play = new Play("{" + Seen + ",\"PlayerCoins\":100,\"PlayerCash\":1000}");
		// Each run makes one upgrade of damage, health, volt and laser, so two runs on the same
		// Play pay the first and then the second prices.
		string[] upgradeEach = { "wait 1", "tap Store", "tap GunPanel", "tap UpgradeDamage", "tap Prev", "tap HeliPanel",
			"tap UpgradeHeli", "tap VoltTab", "tap UpgradeHeli", "tap Prev", "tap Prev", "tap SpecialPanel", "tap LaserTab",
			"tap UpgradeSpecial", "show" };
		play.Run(upgradeEach);
		string output = play.Run(upgradeEach);
		Assert.Equal(1000 - 250 - 375 - 100 - 121, Play.Number(output, "cash"));
		Assert.Equal(100 - 7 - 9 - 13 - 16, Play.Number(output, "coins"));
		JObject prefs = JObject.Parse(play.Prefs());
		// These saved stats reflect two upgrades of each.
		Assert.Equal(120, (int)prefs["PlayerHealth"]);
		Assert.Equal(110, (int)prefs["PlayerPower"]);
		Assert.Equal(3, (int)prefs["LaserLevel"]);
	}

	[Fact]
	public void TheOneTimeOfferShowsOnceOnLevelFour()
	{
		Play play = new Play("{" + Seen + ",\"LevelNumber\":4}");
		// shows[1] is the store with the offer; shows[2] is the menu with nothing open; shows[3]
		// is the store reopened in the same run, with no offer.
		string output = play.Run("wait 1", "tap Store", "show", "tap OfferNo", "tap StoreBack", "wait 1", "show",
			"tap Store", "show");
		string[] shows = Shows(output);
		Assert.Contains("open: Store, StoreMain, OfferDialog", shows[1]);
		Assert.Contains("screen: MENU", shows[2]);
		Assert.Contains("open: \n", shows[2]);
		Assert.Contains("open: Store, StoreMain\n", shows[3]);

		// Gun 3 already bought: no offer.
		output = new Play("{" + Seen + ",\"LevelNumber\":4,\"IsGunUnLocked3\":1}").Run("wait 1", "tap Store", "show");
		Assert.Equal("Store, StoreMain", Play.Value(output, "open"));
	}

	[Fact]
	public void TheOfferYesShowsTheOfferedGun()
	{
		string output = new Play("{" + Seen + ",\"LevelNumber\":4}").Run("wait 1", "tap Store", "tap OfferYes", "show");
		// OfferYes turns the carousel to the third gun, index 2 of gunNames.
		Assert.Equal(STATCONSTANTS.gunNames[2], Play.Value(output, "text GunTitle"));
		Assert.Equal("76", Play.Value(output, "text GunPrice"));
	}

	[Fact]
	public void TheGunPanelShowsTheDamagePriceOfTheGunOnShow()
	{
		// Gun 2 (first damage price 800) bought, gun 1 (250) selected.
		string output = new Play("{" + Seen + ",\"IsGunUnLocked2\":1}").Run("wait 1", "tap Store", "tap GunPanel",
			"tap GunRight", "tap Next", "tap Prev", "show", "tap Prev", "tap GunPanel", "show");
		// Both shows, after Next then Prev and after going back and reopening the panel, give the
		// damage price of gun 2 (800), not of the selected gun 1 (250).
		string[] shows = Shows(output);
		Assert.Contains("text DamageCost: 800\n", shows[1]);
		Assert.Contains("text DamageCost: 800\n", shows[2]);
	}

	[Fact]
	public void NextAndPrevShowThePriceOfTheChosenTab()
	{
		// Volt 7 (not health 100), laser 13 (not shield 9).
		string output = new Play("{" + Seen + "}").Run("wait 1", "tap Store", "tap HeliPanel", "tap VoltTab", "tap Next",
			"tap LaserTab", "tap Prev", "show", "tap Prev", "tap Next", "show", "tap Next", "show");
		// shows[1] is the heli panel reached back through Prev; shows[2] is the heli panel after
		// Prev and Next; shows[3] is the special panel; each keeps the tab chosen before.
		string[] shows = Shows(output);
		Assert.Contains("text HeliCost: 7\n", shows[1]);
		Assert.Contains("text HeliCost: 7\n", shows[2]);
		Assert.Contains("text SpecialCost: 13\n", shows[3]);
	}

	[Fact]
	public void AReopenedStoreChargesOnceATap()
	{
		// Closed by the back key and opened again from the level map.
		string output = new Play("{" + Seen + ",\"PlayerCash\":1000}").Run("wait 1", "tap Store", "key Escape", "tap Play",
			"wait 1", "tap Level1", "key Escape", "tap Level1", "tap GunPanel", "tap UpgradeDamage", "tap HeliPanel",
			"tap UpgradeHeli", "show");
		// After the store was closed and reopened twice, each upgrade is charged once: 250 for
		// damage and 100 for health.
		Assert.Equal(1000 - 250 - 100, Play.Number(output, "cash"));
	}

	[Fact]
	public void BackLeavesTheStoreAfterItsTutorial()
	{
		string output = new Play("{" + Seen + "}").Run("wait 1", "tap Store", "tap GunPanel", "tap Back", "tap Back", "show");
		// The first Back leaves the gun panel for the store's main panel, and the second leaves
		// the store for the level map.
		Assert.Equal("LEVELSELECT", Play.Value(output, "screen"));
	}
}
