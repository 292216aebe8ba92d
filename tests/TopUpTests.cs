// The top-up panel and Google Play billing: an unpaid purchase credits
// nothing, one a test made paid credits its coins or cash, owned items are restored at start.
using System.Reflection;
using Prime31;
using Xunit;

public class TopUpTests
{
	[Fact]
	public void AnUnpaidPurchaseCreditsNothing()
	{
		Play play = new Play();
		string output = play.Run("wait 1", "tap AddCoins", "tap Coins28", "tap RemoveAds", "wait 1", "show",
			"tap CloseTopUp", "show");
		Assert.Equal(10, Play.Number(output, "coins"));
		Assert.Contains("purchaseFailedEvent: User canceled", output);
		Assert.DoesNotContain("AdsRemoved", play.Prefs());
		Assert.Equal("MENU", Play.Value(output, "screen"));
		Assert.Equal("", Play.Value(output, "open"));
	}
}

[Collection("In process")]
public class TopUpPaidTests
{
	[Fact]
	public void APaidPurchaseCreditsItsCoinsAndCash()
	{
		GoogleIAB.TestMakePaid(InAppHandler.InAppID_Coins2);
		GoogleIAB.TestMakePaid(InAppHandler.InAppID_Cash1);
		// The cash answer comes after the panel was closed: nobody listens, nothing throws.
		string output = new Play().RunHere("wait 1", "tap AddCoins", "tap Coins75", "wait 2", "show",
			"tap CloseTopUp", "tap AddCash", "tap Cash40000", "tap CloseTopUp", "wait 2", "show");
		string[] shows = StoreTests.Shows(output);
		Assert.Contains("coins: 85\n", shows[1]);
		Assert.Contains("text Coins: 85\n", shows[1]);
		Assert.Contains("text TopUpCoins: 85\n", shows[1]);
		Assert.Equal(40500, Play.Number(output, "cash"));
		Assert.Equal("40500", Play.Value(output, "text Cash"));
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void OwnedItemsAreRestoredAtStart()
	{
		GoogleIAB.TestAddOwned(InAppHandler.InAppID_Cash2);
		// A new start: a new process would begin with billing not yet set up.
		typeof(InAppHandler).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		string output = new Play().RunHere("wait 2", "show");
		Assert.Contains("GoogleIAB.consumeProduct " + InAppHandler.InAppID_Cash2, output);
		Assert.Equal(120500, Play.Number(output, "cash"));
		Assert.Equal("120500", Play.Value(output, "text Cash"));
		Assert.DoesNotContain("Exception", output);
	}
}
