/*
 * Checks the menu's pop-ups. These are the rate prompt's three buttons, the envelope that opens
 * the events banner with counts of caught fish, a fresh save's empty counts and treasure gallery,
 * and the envelope's timed leave and its hide once its particles die. Several checks fall on
 * either side of a 0.3 s fade, asserting just before and just after it. The menu's colliders stay
 * off through that fade.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    const string Envelope = "Menu/Envelope/RedEnvelope";

    /// <summary>
    /// GetComponentsInChildren without true skips inactive objects, and All is true when there are
    /// none, so only active colliders are checked.
    /// </summary>
    static bool MenuColliders(bool on) => GameObject.Find("Menu").GetComponentsInChildren<Collider2D>().All(c => c.enabled == on);

    [Theory]
    [InlineData("Later", 2, 5, false)]
    [InlineData("No", 1, 0, false)]
    [InlineData("Rate", 1, 0, true)]
    public void RatePrompt_ButtonsSaveTheChoiceAndClose(string button, int later, int shareApp, bool opensStore)
    {
        // ShareApp starts at 5 to show which buttons clear it. Later raises Later to 2 and keeps
        // ShareApp at 5. No and Rate set Later to 1 and ShareApp to 0, and only Rate opens the
        // store.
        Game.New(10, "int ShareApp 5");
        Game.CollidersOff("Menu");
        string output = Game.Run("active Rate 1", "tap Rate/Prompt/" + button);
        Assert.Equal(opensStore, output.Contains("OpenURL market://details?id="));
        Assert.Equal((later, shareApp), (Game.Int("Later"), Game.Int("ShareApp")));
        Assert.False(Game.Get<Collider2D>("Rate/Prompt/" + button).enabled || Game.Get<Animator>("Rate/Prompt/Star5").enabled);

        Game.Run("wait 0.2");
        Assert.True(Game.Active("Rate") && MenuColliders(false));
        Game.Run("wait 0.1");
        Assert.False(Game.Active("Rate"));
        Assert.True(MenuColliders(true));
    }

    // 135-149 and the second-to-last digit; 150-164 and the last. 134 and 165 count for neither.
    [Fact]
    public void Envelope_OpensEventsWithCaughtCounts()
    {
        char[] digits = new string('0', 174).ToCharArray();
        foreach (int fish in new[] { 134, 135, 140, 149, 150, 164, 165, 172 })
            digits[fish] = fish == 140 ? '3' : '1';
        Game.New(10, "string FishNumbers " + new string(digits));
        Game.Run("active Events/Banner/Page1 0", "touch " + Envelope);

        Assert.Equal("4/16 2/16", Game.Text("Events/Banner/Page1/BotTag1") + " " + Game.Text("Events/Banner/Page1/BotTag2"));
        Assert.Equal(1, Game.Int("ClickedBrownEnvelope"));
        Assert.True(Game.Active("Events/Banner/Page1"));
        Assert.False(Game.Active("Events/Banner/Page2") || Game.Active("Events/Banner/Page3"));
        Assert.True(MenuColliders(false));
        Assert.False(Game.Get<Collider2D>("Events/Banner/Store").enabled);
        Game.Run("wait 0.3");
        Assert.True(Game.Get<Collider2D>("Events/Banner/Store").enabled);
    }

    // A new player's save gets FishNumbers and Treasures from GameLogic: nothing caught, nothing found.
    [Fact]
    public void FreshSave_EnvelopeAndGalleryShowNothingCaught()
    {
        Game.New(10);
        Game.Run("touch " + Envelope, "active Treasures 1");
        Assert.Equal("0/16 0/16", Game.Text("Events/Banner/Page1/BotTag1") + " " + Game.Text("Events/Banner/Page1/BotTag2"));
        Assert.All(Enumerable.Range(1, 15), n => Assert.Equal(Color.black, Game.Get<SpriteRenderer>("Treasures/Banner/Slots/Slot" + n).color));
    }

    // Tapped in an earlier visit, the envelope leaves by itself, unless tapped again.
    [Theory]
    [InlineData(true, false, true)]
    [InlineData(false, false, false)]
    [InlineData(true, true, false)]
    public void Envelope_LeavesAfterSevenSeconds(bool tappedBefore, bool tapNow, bool leaves)
    {
        Game.New(10, tappedBefore ? "int ClickedBrownEnvelope 1" : "", "string FishNumbers " + new string('0', 174));
        Animator animator = Game.Get<Animator>(Envelope);
        // Stay still holds at 4.9 s and is cleared by 5.1 s when the envelope leaves. The envelope
        // is then hidden between 6.8 s and 7.0 s.
        Game.Run(tapNow ? "touch " + Envelope : "", "wait 4.9");
        Assert.True(animator.GetBool("Stay"));
        Game.Run("wait 0.2");
        Assert.Equal(leaves, !animator.GetBool("Stay"));
        Game.Run("wait 1.7");
        Assert.True(Game.Active("Menu/Envelope"));
        Game.Run("wait 0.2");
        Assert.Equal(leaves, !Game.Active("Menu/Envelope"));
    }

    [Fact]
    public void Envelope_HidesOnceItsParticlesDie()
    {
        Game.New(10);
        // Ten particles are still alive 0.9 s after Finish, and by 1.05 s the envelope is hidden.
        Game.Run("send " + Envelope + " EmitParticles", "send " + Envelope + " Finish", "wait 0.9");
        Assert.Equal(10, Game.Get<ParticleSystem>(Envelope + "/Particles").particleCount);
        Assert.True(Game.Active("Menu/Envelope"));
        Game.Run("wait 0.15");
        Assert.False(Game.Active("Menu/Envelope"));
    }
}
