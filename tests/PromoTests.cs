/*
 * Tests for the rotating promo offer, which hangs on a saved deadline string, ChangeDayPromo. Each
 * test starts a game at a given hour with setup strings, may run commands such as waits, taps or
 * resume, then reads back saved values and scene objects. Deadlines are written and parsed with
 * the invariant culture so that the two helpers agree. The offline test changes global
 * reachability and restores it in a finally block.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class PromoTests
{
    const string Timer = "Menu/PromoButton/Timer";

    /// <summary>
    /// Gives the seconds between the saved deadline and now, minus the expected span, so zero means
    /// the deadline sits exactly that span ahead; a deadline 3 days and 0.5 s ahead, checked
    /// against 3 days, gives 0.5.
    /// </summary>
    static double FromNow(TimeSpan span) => (DateTime.Parse(Game.Str("ChangeDayPromo"), CultureInfo.InvariantCulture) - DateTime.Now - span).TotalSeconds;

    /// <summary>
    /// Builds a setup string that saves a deadline this far from now, as an invariant-culture time
    /// that FromNow can parse back.
    /// </summary>
    static string Deadline(TimeSpan fromNow) => "string ChangeDayPromo " + DateTime.Now.Add(fromNow).ToString(CultureInfo.InvariantCulture);

    static void Shown(int offer, int notif)
    {
        Assert.Equal(offer, Game.Int("PromoNumber"));
        // Offer numbers 0 and 1 both expect the Offer1 banner, and exactly one of Offer1 to Offer4
        // may be active.
        for (int i = 1; i < 5; i++)
            Assert.Equal(i == Math.Max(offer, 1), GameObject.Find("Promos/Banner/Offer" + i).activeSelf);
        Assert.Equal(notif, Game.Int("PromoNotif"));
        Assert.Equal(notif == 1, Game.Get<SpriteRenderer>("Menu/PromoButton/Notif").enabled);
    }

    // A fresh save by day: the first offer for three days, and a first tick without errors.
    [Fact]
    public void FreshSave_ShowsFirstOfferForThreeDays()
    {
        Assert.DoesNotContain("Exception", Game.New(10));
        Assert.NotEqual("", PlayerPrefs.GetString("EndTime"));
        Shown(0, 1);
        // The range allows for the seconds that pass between setup and this check.
        Assert.InRange(FromNow(TimeSpan.FromDays(3)), -2, 1);
        // Three days is 72 h, and with a few seconds gone the display truncates to 71 h 59 m.
        Assert.Equal("71h: 59m", Game.Text(Timer));
    }

    [Fact]
    public void Countdown_ShowsMinutesUnderAnHour_AndResumeRereadsTheDeadline()
    {
        Game.Hour(10);
        Game.New(10, "int PromoNumber 0", Deadline(new TimeSpan(0, 30, 30)));
        // A 30 m 30 s deadline allows seconds from 20 to 39 for the time taken by setup.
        Assert.Matches("^30m:[23][0-9]s$", Game.Text(Timer));
        Game.Run(Deadline(new TimeSpan(5, 10, 30)), "wait 1");
        // Rewriting the saved deadline leaves the running countdown alone until resume reads it
        // again.
        Assert.StartsWith("30m:", Game.Text(Timer));
        Game.Run("resume");
        Assert.Equal("05h: 10m", Game.Text(Timer));
    }

    // Seeded for the pick that would give offer 3 again, had it not been left out.
    [Theory]
    [InlineData(0)]
    [InlineData(3)]
    public void PastDeadline_RotatesToAnotherOffer(int current)
    {
        Game.Hour(10);
        Game.Seed(1, 3);
        Game.New(10, "int PromoNumber " + current, "int PromoNotif 0", Deadline(TimeSpan.FromMinutes(-5)));
        int next = Game.Int("PromoNumber");
        // The rotation picks from offers 2 to 4 and skips the current one.
        Assert.InRange(next, 2, 4);
        Assert.NotEqual(current, next);
        Shown(next, 1);
        // Rotation sets a new 24-hour deadline and raises the notification again, although setup
        // saved it as 0.
        Assert.InRange(FromNow(TimeSpan.FromHours(24)), -2, 1);
    }

    [Fact]
    public void Tap_OpensBannerWithStorePrices()
    {
        Game.New(10);
        Game.CollidersOff("Promos");
        Game.Run("tap Menu/PromoButton");
        Assert.True(Game.Active("Promos"));
        Shown(0, 0);
        Assert.False(Game.Get<SpriteRenderer>("Menu/StoreButton/Plus").enabled);
        // While the banner is open, every collider under Menu is off.
        Assert.All(GameObject.Find("Menu").GetComponentsInChildren<Collider2D>(), c => Assert.False(c.enabled));
        Assert.False(Game.Get<Collider2D>("Promos/Banner/Close").enabled);
        Game.Run("wait 0.3");
        // The close and buy colliders turn on only after a short delay, so 0.3 s of waiting is
        // needed.
        Assert.True(Game.Get<Collider2D>("Promos/Banner/Close").enabled && Game.Get<Collider2D>("Promos/Banner/Offer1/Buy").enabled);

        string[] labels = { "Offer1/Price", "Offer2/PackPrice", "Offer2/PromoPrice", "Offer3/PackPrice", "Offer3/PromoPrice", "Offer4/PackPrice", "Offer4/PromoPrice" };
        // Label i is expected to read $(i+1).99, so the seven labels run from $1.99 to $7.99.
        for (int i = 0; i < labels.Length; i++)
            Assert.Equal("$" + (i + 1) + ".99", Game.Text("Promos/Banner/" + labels[i]));
    }

    [Fact]
    public void Offline_LeavesPricesUnfilled()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        try
        {
            Game.New(10);
            Assert.Null(Game.Text("Promos/Banner/Offer1/Price"));
            Assert.Null(Game.Text("Promos/Banner/Offer4/PromoPrice"));
        }
        finally
        {
            // Later tests expect the network to be reachable again.
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }
}
