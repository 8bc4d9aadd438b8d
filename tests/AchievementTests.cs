/*
 * Checks the Achievements panel after it gets its AchievementProgressLogic message. A button's
 * collider is on when a tier can be claimed, its bar's x scale shrinks as the counter nears the
 * next tier, and its labels and tier lights follow the saved mastery. A fresh save is first
 * checked to hold zeroed MasteryAchievement and MaxLevel keys for indices 1 to 8. The theory then
 * seeds its own counters and reads them back.
 */
using UnityEngine;
using Xunit;

public class AchievementTests
{
    static Transform Button(int n) => GameObject.Find("Achievements/Button" + n).transform;

    /// <summary>
    /// Reads the label at child index label under the button's child index child. For example,
    /// Text(4, 0, 1) is button 4's progress count.
    /// </summary>
    static string Text(int n, int child, int label) => Button(n).GetChild(child).GetChild(label).GetComponent<EasyFontTextMesh>().Text;

    [Fact]
    public void FreshSave_GetsZeroKeys_ThenPanelShowsClaimableInProgressAndMastered()
    {
        Game.New(10);
        for (int i = 1; i < 9; i++)
        {
            Assert.True(EncryptedPlayerPrefs.HasKey("MasteryAchievement" + i) && EncryptedPlayerPrefs.HasKey("MaxLevel" + i));
            Assert.Equal(0, Game.Int("MasteryAchievement" + i) + Game.Int("MaxLevel" + i));
        }
        Game.Run("int DaysLogged 7", "int TotalCapture 10", "int FishPorcentage 100", "int MasteryAchievement3 5",
            "send Achievements AchievementProgressLogic");

        // DaysLogged 7 reaches the first tier (7): claimable.
        Assert.True(Button(1).GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(0f, Button(1).GetChild(0).GetChild(0).localScale.x);
        Assert.Equal("PixelPerfect", Button(1).GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().sharedMaterial.name);
        Assert.Equal("Claim", Text(1, 2, 3));
        Assert.Equal(5, Button(1).GetComponent<AchievementButton>().priceAchievement);

        // TotalCapture 10 of 25: in progress.
        Assert.False(Button(4).GetComponent<BoxCollider2D>().enabled);
        // The bar is 6.93 × (1 − 10/25) = 4.158 long.
        Assert.Equal(4.158f, Button(4).GetChild(0).GetChild(0).localScale.x, 3);
        Assert.Equal("10/25", Text(4, 0, 1));
        Assert.Equal("Locked", Text(4, 2, 3));

        // Mastery 5: mastered, labelled from the last tier, every tier lit.
        Assert.False(Button(3).GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(0f, Button(3).GetChild(0).GetChild(0).localScale.x);
        Assert.Equal("100/100%", Text(3, 0, 1));
        Assert.False(Button(3).GetChild(2).GetChild(4).gameObject.activeSelf);
        Assert.All(Button(3).GetChild(1).GetComponentsInChildren<SpriteRenderer>(), t => Assert.Equal(Color.white, t.color));
    }

    // A save holding some keys keeps them. TotalCapture tiers: 25, 75, .., 900; the first tier's bar
    // is 6.93 long, the others 7.
    [Theory]
    [InlineData(0, 25, 0f, true)]
    [InlineData(1, 30, 4.2f, false)]
    [InlineData(4, 450, 3.5f, false)]
    public void Bar_ScalesWithProgressAndTier(int mastery, int captures, float x, bool claimable)
    {
        Game.New(10, "int MasteryAchievement4 " + mastery, "int TotalCapture " + captures);
        Game.Run("send Achievements AchievementProgressLogic");
        Assert.Equal(mastery, Game.Int("MasteryAchievement4"));
        // Traced: mastery 1 with 30 of 75 gives 7 × (1 − 30/75) = 4.2, and mastery 4 with 450 of
        // 900 gives 3.5. With 25 of 25 the bar is empty and the button is claimable.
        Assert.Equal(x, Button(4).GetChild(0).GetChild(0).localScale.x, 3);
        Assert.Equal(claimable, Button(4).GetComponent<BoxCollider2D>().enabled);
        // Tiers below the mastery count are lit at red 1, and the rest are dimmed to 0.3.
        for (int k = 0; k < 5; k++)
            Assert.Equal(k < mastery ? 1f : 0.3f, Button(4).GetChild(1).GetChild(k).GetComponent<SpriteRenderer>().color.r);
    }
}
