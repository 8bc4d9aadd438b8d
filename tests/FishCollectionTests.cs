/*
 * Steps the fish collection's description arrows over the caught fish. At each step it checks the
 * fish's name, description and climate sprite, its stars, the page and the page dot. Digits builds
 * the 174-character FishNumbers save with a non-zero digit for each caught fish. Returned checks
 * that puppets moved out to the description went back to their slots at their own scale and
 * sorting order.
 */
using UnityEngine;
using Xunit;

public class FishCollectionTests
{
    const string D = "FishCollection/Banner/Description/";

    static string Digits(params int[] caught)
    {
        char[] digits = new string('0', 174).ToCharArray();
        foreach (int fish in caught)
            digits[fish] = (char)('1' + fish % 3);
        return new string(digits);
    }

    static void Step(string arrow, int fish, string name, string type, int stars, int page)
    {
        Game.Run("tap " + D + "Arrows/" + arrow);
        Assert.Equal(fish, ArrowsFishDescription.currentFish);
        Assert.Equal(name + " " + name.Replace("Name", "Description") + " " + type,
            Game.Text(D + "Texts/Name") + " " + Game.Text(D + "Texts/Description") + " " + Game.Sprite(D + "Texts/Type"));
        for (int i = 1; i < 4; i++)
            Assert.Equal(i <= stars ? 1f : 0.3f, Game.Get<SpriteRenderer>(D + "Stars/Star" + i).color.a);
        Assert.Equal(page, ArrowsFishCollection.pagesSection);
        // Page dots count from 1, so page 0's dot is Page1.
        Assert.Equal(1f, Game.Get<SpriteRenderer>("FishCollection/Banner/CirclePages/Page" + (page + 1)).color.a);
    }

    static void Shown(bool left, bool right)
    {
        foreach (string arrow in new[] { "Left", "Right" })
        {
            // An arrow counts as shown when both its sprite and its collider are on.
            Assert.Equal(arrow == "Left" ? left : right, Game.Get<SpriteRenderer>(D + "Arrows/" + arrow).enabled);
            Assert.Equal(arrow == "Left" ? left : right, Game.Get<BoxCollider2D>(D + "Arrows/" + arrow).enabled);
        }
    }

    static void Returned(string slot)
    {
        Transform puppet = GameObject.Find("FishCollection/Banner/" + slot).transform.GetChild(1);
        Assert.Equal("Puppet", puppet.name);
        Assert.Equal(slot.Contains("Legend") ? 0.7f : 0.8f, (slot.Contains("Legend") ? puppet.GetChild(0) : puppet).localScale.x);
        Assert.All(puppet.GetComponentsInChildren<SpriteRenderer>(true), r => Assert.Equal(0, r.sortingOrder));
    }

    // Fish 37 is caught after the arrows cached the save: each press reads it again.
    [Fact]
    public void Arrows_StepAcrossCaughtCommonFishAndLegendsBothWays()
    {
        Game.New(10, "string FishNumbers " + Digits(0, 3, 171, 172));
        Game.Run("active FishCollection 1", "string FishNumbers " + Digits(0, 3, 37, 171, 172));

        Step("Right", 3, "FishName3", "Climate4", 1, 0);
        Step("Right", 37, "FishName37", "Climate3", 2, 2);
        Step("Right", 171, "LegendName6", "LegendClimate", 1, 11);
        Shown(true, true);
        Step("Right", 172, "LegendName7", "LegendClimate", 2, 12);
        Shown(true, false);
        // The right arrow is hidden at the last caught legend, so its tap finds nothing.
        Assert.Contains("Nothing to tap", Game.Run("tap " + D + "Arrows/Right"));

        Step("Left", 171, "LegendName6", "LegendClimate", 1, 11);
        Step("Left", 37, "FishName37", "Climate3", 2, 2);
        Step("Left", 3, "FishName3", "Climate4", 1, 0);
        Shown(true, true);
        Step("Left", 0, "FishName0", "Climate1", 1, 0);
        Shown(false, true);

        Returned("CommonFishes/Slot4");
        Returned("CommonFishes/Slot8");
        Returned("LegendaryFishes/Legend7");
        Returned("LegendaryFishes2/Legend8");
        Transform parent = GameObject.Find(D + "PuppetParent").transform;
        Assert.Equal(1, parent.childCount);
        // One puppet stays in PuppetParent with every renderer at sorting order 12, against 0 for
        // the returned ones.
        Assert.All(parent.GetComponentsInChildren<SpriteRenderer>(true), r => Assert.Equal(12, r.sortingOrder));
    }
}
