/*
 * Checks the two-page treasure gallery. A saved digit string marks each treasure's state. The
 * tests then page with the arrow taps and check sprites, colours, rotation and page indicators.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TreasureTests
{
    const string B = "Treasures/Banner/";

    static SpriteRenderer Slot(int n) => Game.Get<SpriteRenderer>(B + "Slots/Slot" + n);

    /// <summary>
    /// The current page dot has alpha 1 and the other 0.2. The left arrow shows and collides only
    /// on page 2, the right arrow only on page 1.
    /// </summary>
    static void Page(int page)
    {
        for (int i = 1; i < 3; i++)
            Assert.Equal(page == i ? 1f : 0.2f, Game.Get<SpriteRenderer>(B + "CirclePages/Page" + i).color.a);
        Assert.Equal(page == 2, Game.Get<SpriteRenderer>(B + "Arrows/Left").enabled && Game.Get<BoxCollider2D>(B + "Arrows/Left").enabled);
        Assert.Equal(page == 1, Game.Get<SpriteRenderer>(B + "Arrows/Right").enabled && Game.Get<BoxCollider2D>(B + "Arrows/Right").enabled);
    }

    // Found: 0, 2, 23 and 27. Treasures 23 and 25 lie turned by 45°.
    [Fact]
    public void Gallery_PagesFoundUnfoundEmptiedAndTurnedTreasures()
    {
        Game.New(10, "string Treasures 1020000000000000000000010001");
        Game.Run("active Treasures 1");
        Page(1);
        Assert.Equal("Treasure1 Treasure15", Slot(1).sprite.name + " " + Slot(15).sprite.name);
        Assert.Equal(new[] { Color.white, Color.black, Color.white }, new[] { Slot(1).color, Slot(2).color, Slot(3).color });

        Game.Run("tap " + B + "Arrows/Right");
        Page(2);
        // Page 2 shifts the numbering by 15, so slot 1 shows Treasure16 and slot 9 shows
        // Treasure24.
        Assert.Equal("Treasure16 Treasure24", Slot(1).sprite.name + " " + Slot(9).sprite.name);
        Assert.Equal(new[] { Color.white, Color.black, Color.white }, new[] { Slot(9).color, Slot(10).color, Slot(13).color });
        Assert.Equal(new[] { 45f, 0f, 45f }, new[] { Slot(9), Slot(10), Slot(11) }.Select(s => s.transform.localEulerAngles.z));
        // Slot 13 already holds Treasure28, so the two slots after it stay empty.
        Assert.Null(Slot(14).sprite);
        Assert.Null(Slot(15).sprite);

        Game.Run("tap " + B + "Arrows/Left");
        Page(1);
        // Going back to page 1 resets the rotation that page 2 gave slot 9.
        Assert.Equal(0f, Slot(9).transform.localEulerAngles.z);
        Assert.Equal("Treasure14", Slot(14).sprite.name);
        Assert.Equal(Color.black, Slot(14).color);

        // Closing and reopening the gallery returns it to page 1 even if page 2 was showing.
        Game.Run("tap " + B + "Arrows/Right", "active Treasures 0", "active Treasures 1");
        Page(1);
    }
}
