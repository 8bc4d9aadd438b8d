/*
 * Checks how the aquarium answers touches and what closing the fish collection window over it
 * gives back. The closing theory first turns off the colliders and scroll that an open window
 * would leave off. It then checks that after the 0.3 s fade the aquarium's fish, the bubbles and
 * the scroll take input again, and so does the shown tank's fish when a tank is shown.
 */
using UnityEngine;
using Xunit;

public class AquariumTests
{
    [Fact]
    public void Bubbles_RiseWhereAFishIsTouched_NotElsewhere_NorWhenHidden()
    {
        Game.New(10);
        ParticleSystem bubbles = Game.Get<ParticleSystem>("Aquarium/Bubbles");
        void Bubbles(int count, params string[] commands)
        {
            Game.Run(commands);
            Assert.Equal(new Vector3(-2, 0, 0), bubbles.transform.position);
            Assert.Equal(count, bubbles.particleCount);
        }
        Bubbles(10, "touch Aquarium/Fishes/Fish1");
        // The 1 s wait lets the first burst die out, so a count of 0 shows the rock emitted none.
        Bubbles(0, "wait 1", "touch Aquarium/Rock");
        Bubbles(0, "active Aquarium/Bubbles 0", "touch Aquarium/Fishes/Fish4");
    }

    // Closing gives the touches back to the aquarium, or to the shown tank, after the 0.3 s fade.
    [Theory]
    [InlineData(false, "back")]
    [InlineData(true, "tap FishCollection/Banner/Close")]
    public void CloseFishCollection_GivesInputBack(bool tank, string close)
    {
        Game.New(10);
        Game.Run("active FishCollection 1");
        // In the checks below, currentTank 1 matches Backgrounds/Tank2, whose fish follow isTank,
        // while Tank1's stay off.
        TanksButton.isTank = tank;
        TanksButton.currentTank = 1;
        Game.CollidersOff("Aquarium");
        Game.CollidersOff("Backgrounds");
        Game.Get<AquariumScroll>("Aquarium/Scroll").enabled = false;
        Game.Run("active Aquarium/Bubbles 0", close, "wait 0.2");
        Assert.True(Game.Active("FishCollection"));
        Assert.False(Game.Get<CircleCollider2D>("FishCollection/Banner/Close").enabled);

        Game.Run("wait 0.1");
        Assert.False(Game.Active("FishCollection"));
        Assert.True(Game.Active("Aquarium/Bubbles"));
        Assert.True(Game.Get<AquariumScroll>("Aquarium/Scroll").enabled);
        Assert.True(Game.Get<CircleCollider2D>("Aquarium/Fishes/Fish5").enabled);
        for (int i = 1; i < 4; i++)
        {
            Assert.Equal(tank, Game.Get<CircleCollider2D>("Backgrounds/Tank2/Fishes/Fish" + i).enabled);
            Assert.False(Game.Get<CircleCollider2D>("Backgrounds/Tank1/Fishes/Fish" + i).enabled);
        }
    }

    [Fact]
    public void BackKey_ClosesOnceDuringTheFade()
    {
        Game.New(10, "pref SFX 1");
        // Neither the second back, during the fade, nor the third, after it, plays a tap, so there
        // is one PlayOneShot in all.
        string output = Game.Run("active FishCollection 1", "back", "back", "wait 0.3", "back");
        Assert.Equal(1, Game.Count(output, "PlayOneShot Tap"));
        Assert.False(Game.Active("FishCollection"));
    }
}
