/*
 * Tests the weather tick. It sets day, night or sunset from the hour and the days logged, picks a
 * climate, writes daily fish values tied to that climate, schedules the next change for tomorrow
 * and opens a weather banner. Seeded rolls pin which weather a branch gives. Other tests cover the
 * once-per-date day counter and the daily reward dot.
 */
using System;
using UnityEngine;
using Xunit;

public class WeatherTests
{
    // DayNight: day 0, night 1, sunset 2. The sunset needs more than one day logged; with one, the
    // day's weather is rolled again.
    [Theory]
    [InlineData(21, 0, 0, 1, new[] { 2, 4, 6 })]
    [InlineData(10, 1, 0, 0, new[] { 1, 3, 5 })]
    [InlineData(17, 0, 2, 2, new[] { 7 })]
    [InlineData(17, 0, 1, 0, new[] { 1, 3, 5 })]
    [InlineData(18, 1, 2, 2, new[] { 7 })]
    [InlineData(3, 2, 2, 1, new[] { 2, 4, 6 })]
    [InlineData(12, 2, 2, 0, new[] { 1, 3, 5 })]
    public void Tick_SwitchesWeather_WithDailyFishClimateAndBanner(int hour, int dayNight, int days, int newDayNight, int[] climates)
    {
        // Two fish entries are seeded out of range at 500 to prove the tick rewrites them.
        Game.New(hour, "int Tutorial 9", "int DayNight " + dayNight, "int DaysLogged " + days, "int DailyFishes0 500", "int DailyFishes4 500");
        int climate = Game.Int("ActualClimate");
        Assert.Equal(newDayNight, Game.Int("DayNight"));
        Assert.Contains(climate, climates);
        // The next weather change falls on tomorrow's date.
        Assert.Equal(DateTime.Now.Date.AddDays(1), DateTime.Parse(PlayerPrefs.GetString("EndTime")).Date);
        for (int i = 0; i < 5; i++)
        {
            Assert.InRange(Game.Int("DailyFishes" + i), 0, 164);
            // Each fish value encodes the climate: climate 7 needs a value that leaves 6 when
            // divided by 7.
            Assert.Equal(climate, Game.Int("DailyFishes" + i) % 7 + 1);
        }
        for (int i = 1; i < 9; i++)
            Assert.Equal(i == climate, Game.Active("Climates/Climate" + i));
        Assert.True(Game.Active("Weather"));
        Assert.Equal(climate == 7, Game.Active("Weather/Banner/Sunset"));
        // The promo button stays untappable while the weather banner is up.
        Assert.False(Game.Get<Collider2D>("Menu/PromoButton").enabled);
    }

    // The banner waits for the tutorial's end, then opens once.
    [Fact]
    public void WeatherBanner_WaitsForTheTutorialsEnd()
    {
        Game.New(17, "int DaysLogged 2");
        Assert.Equal(7, Game.Int("ActualClimate"));
        // The banner stays hidden while the tutorial is unfinished, even though the sunset climate
        // is already set.
        Assert.False(Game.Active("Weather"));
        Game.Run("active Weather/Banner/Sunset 0", "int Tutorial 9", "wait 1");
        Assert.True(Game.Active("Weather/Banner/Sunset"));
        Game.Run("active Weather 0");
        Game.Get<Collider2D>("Menu/PromoButton").enabled = true;
        Game.Run("wait 1");
        // Re-enabling the promo button and waiting does not bring the banner back.
        Assert.False(Game.Active("Weather"));
    }

    // 0-55 gives the first weather, 56-85 the second: each branch that rolls.
    [Theory]
    [InlineData(21, 0, 0, null, 4)]
    [InlineData(10, 1, 0, null, 3)]
    [InlineData(3, 2, 2, null, 4)]
    [InlineData(12, 2, 2, null, 3)]
    [InlineData(10, 0, 1, 1, 3)]
    [InlineData(21, 1, 0, 2, 4)]
    public void RollOf56_GivesTheSecondWeather(int hour, int dayNight, int days, int? endTimeDaysAgo, int climate)
    {
        Game.Hour(hour);
        // With no days-ago value, the setup gets an empty string and no saved EndTime.
        string endTime = endTimeDaysAgo == null ? "" : "prefstring EndTime " + DateTime.Now.AddDays(-endTimeDaysAgo.Value);
        Game.Seed(56, 101);
        // LastDayLogged is set to today so the day count does not change during this test.
        Game.New(hour, "int DayNight " + dayNight, "int DaysLogged " + days, "string LastDayLogged " + DateTime.Now.Date, endTime);
        Assert.Equal(climate, Game.Int("ActualClimate"));
    }

    [Fact]
    public void DaysLogged_RisesOnceOnANewDate()
    {
        Game.Hour(10);
        Game.New(10, "int DaysLogged 3", "string LastDayLogged " + DateTime.Now.Date.AddDays(-1), "prefstring EndTime " + DateTime.Now);
        // LastDayLogged moves to today right away, but the count goes up only after the following
        // wait.
        Assert.Equal(DateTime.Now.Date, DateTime.Parse(Game.Str("LastDayLogged")));
        Game.Run("wait 2");
        Assert.Equal(4, Game.Int("DaysLogged"));
    }

    [Theory]
    [InlineData(9, null, false, true)]
    [InlineData(9, -1, false, true)]
    [InlineData(9, 0, true, false)]
    [InlineData(0, -1, false, false)]
    public void RewardDot_LitUntilTodaysReward_OnceTutorialIsDone(int tutorial, int? rewardDay, bool before, bool after)
    {
        Game.Hour(10);
        // A null day saves no reward date, -1 saves yesterday and 0 saves today.
        Game.New(10, "int Tutorial " + tutorial, rewardDay == null ? "" : "string DailyRewardDay " + DateTime.Now.AddDays(rewardDay.Value));
        SpriteRenderer dot = Game.Get<SpriteRenderer>("Menu/DailyRewards/Notif");
        // The dot is forced to the opposite of the expected result, so the assertion proves the
        // tick sets it.
        dot.enabled = before;
        Game.Run("wait 1");
        Assert.Equal(after, dot.enabled);
    }
}
