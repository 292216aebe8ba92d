// Energy: spent by a play, refilled, regained 2 a minute of wall-clock time up
// to full, the top bar's fraction, and the reminder's seconds left until full.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class EnergyTests
{
	[Fact]
	public void EnergyComesBackWhileClosedAndTheReminderKnowsWhenFull()
	{
		long tenMinutesAgo = DateTime.Now.Ticks - 10 * TimeSpan.TicksPerMinute;
		string output = new Play("{\"CurrentEnergy\":50,\"LastTimeStampTicks\":\"" + tenMinutesAgo + "\"}")
			.Run("wait 1", "show", "pause");
		Assert.Equal(70, Play.Number(output, "energy"));
		// 30 more to full: 15 minutes.
		Assert.Matches("Push reminder: \"energy full\" scheduled in (8[89][0-9]|900) s", output);
	}
}

[Collection("In process")]
public class EnergyRuleTests
{
	static void SetStamp(long ticks)
	{
		PlayerPrefs.SetString("LastTimeStampTicks", ticks.ToString());
	}

	[Fact]
	public void SpentByPlaysRefilledAndCountedBackToFull()
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "energy-" + Guid.NewGuid().ToString("N") + ".json");
		EnergyHandler energy = EnergyHandler.Instance;
		Assert.Equal(1f, energy.getEnergyInPercent());
		Assert.Equal(0f, EnergyHandler.REMAINING_TIME_IN_SECONDS);

		// Ten plays empty a full tank; the first one starts the refill clock.
		for (int i = 0; i < 10; i++)
		{
			Assert.True(energy.isEnergyAvailable());
			energy.consumeEnergyForLevel();
		}
		Assert.False(energy.isEnergyAvailable());
		Assert.Equal(0f, energy.getEnergyInPercent());
		// 50 refills of 2, a minute each.
		Assert.InRange(EnergyHandler.REMAINING_TIME_IN_SECONDS, 2990f, 3000f);

		// Three and a half minutes: three refills; the half minute counts towards the next one.
		SetStamp(DateTime.Now.Ticks - 7 * TimeSpan.TicksPerMinute / 2);
		Assert.Equal(0.06f, energy.getEnergyInPercent(), 3);
		Assert.InRange(EnergyHandler.REMAINING_TIME_IN_SECONDS, 47 * 60 - 31, 47 * 60 - 29);

		// Two hours: full, never more.
		SetStamp(DateTime.Now.Ticks - 2 * TimeSpan.TicksPerHour);
		Assert.Equal(1f, energy.getEnergyInPercent());
		Assert.Equal(100, PlayerPrefs.GetInt("CurrentEnergy", 0));
	}
}
