/*
 * Follows the rewarded ad's cycle. Building the scene requests an ad, and showing it prints and
 * requests the next one. Resuming requests another, while pausing does not. Offline, the show
 * still runs but no ad loads.
 */
using UnityEngine;
using Xunit;

public class AdsTests
{
    [Fact]
    public void RewardedAd_LoadsShowsAndReloadsAfterCloseAndOnResume()
    {
        AdsController.Loaded = false;
        Assert.Contains("Ad requested", Game.New(10));
        Assert.True(AdsController.Loaded);

        string shown = Game.Run("send Ads ShowRewardedAd 0");
        Assert.StartsWith("Ad shown", shown);
        Assert.Contains("Ad requested", shown);
        Assert.True(AdsController.Loaded);

        Assert.Equal(0, Game.Count(Game.Run("pause"), "Ad requested"));
        Assert.Equal(1, Game.Count(Game.Run("resume"), "Ad requested"));

        // Offline, the ad closes and the next one fails to load: none is ready.
        Application.internetReachability = NetworkReachability.NotReachable;
        try
        {
            Assert.Contains("Ad shown", Game.Run("send Ads ShowRewardedAd 0"));
            Assert.False(AdsController.Loaded);
        }
        finally
        {
            // Reachability and AdsController.Loaded are static, so the connection is put back for
            // later tests.
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }
}
