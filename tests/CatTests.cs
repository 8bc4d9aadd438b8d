/*
 * Checks how the cat puppets are built from the save when the Cats object is activated. It covers
 * how many slots ExtraSlot opens, the body sprites of each chosen cat, the rod, reel, held rod and
 * line a slot with IdleTime wears, and the face picked from bait and climate. Part reads a sprite
 * name under a puppet's body and gives null when no sprite is set. Face joins the names of both
 * eyes and the mouth into one string for comparison.
 */
using UnityEngine;
using Xunit;

public class CatTests
{
    static string Part(int slot, string path) => Game.Sprite("Cats/CatPuppet" + slot + "/Cat/Body" + path);

    static string Face(int slot) => Part(slot, "/FaceEyeLeft") + Part(slot, "/FaceEyeRight") + Part(slot, "/FaceMouth");

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 2)]
    [InlineData(2, 3)]
    [InlineData(3, 0)]
    public void ExtraSlot_OpensItsSlots(int extraSlot, int built)
    {
        // ExtraSlot 0 to 2 builds one more slot than its value, and 3 builds none. Activating must
        // still print no exception.
        Game.New(10, "int ExtraSlot " + extraSlot, "int CatSelected1 1", "int CatSelected2 2", "int CatSelected3 3");
        Assert.DoesNotContain("Exception", Game.Run("active Cats 1"));
        for (int slot = 1; slot < 4; slot++)
            Assert.Equal(slot <= built ? "Cat" + slot + " body" : null, Part(slot, ""));
    }

    // Rod 6 and line 6 chosen but not owned become owned, in their own keys.
    [Fact]
    public void Cat_WearsItsGearBodyAndFace_AndEndsItsJump()
    {
        Game.New(10, "int ExtraSlot 1", "int Tutorial 9", "int ActualClimate 2", "int CatSelected1 2", "int CatSelected2 3",
            "int IdleTime1 40", "int SlotSelectedRod1 6", "int SlotSelectedLine1 6", "int SelectedBait1 3", "int SelectedBait2 2");
        Game.Run("active Cats 1");
        const string rod = "Cats/CatPuppet1/Cat/Body/Arm/Rod";
        Assert.Equal("Rod6 Reel6", Part(1, "/Arm/Rod") + " " + Part(1, "/Arm/Rod/Reel"));
        Assert.True(Game.Get<SpriteRenderer>("Cats/CatPuppet1/Cat/Body/Head/HeldRod").enabled);
        Assert.True(Game.Active(rod + "/Line"));
        Assert.Equal("Line6", Game.Get<LineRenderer>(rod + "/Line").colorGradient.name);
        // Each ownership key reads 1, so their sum is 2.
        Assert.Equal(2, Game.Int("Slot1Rod6") + Game.Int("Slot1Line6"));
        Assert.False(EncryptedPlayerPrefs.HasKey("Slot1Rod1") || EncryptedPlayerPrefs.HasKey("Slot1Line1"));

        // No IdleTime2: no gear, but the tutorial's end gives the slot rod 1.
        Assert.False(Game.Active("Cats/CatPuppet2/Cat/Body/Arm/Rod/Line"));
        Assert.False(Game.Get<SpriteRenderer>("Cats/CatPuppet2/Cat/Body/Head/HeldRod").enabled);
        Assert.Equal(1, Game.Int("SlotSelectedRod2"));

        SpriteRenderer[] body = Game.Get<CatConstructor>("Cats/CatPuppet1/Cat").actualCatBody;
        // Indices 0, 8 and 32 of the body array hold the body, the head and the straight right
        // leg.
        Assert.Equal("Cat2 body, Cat2 head, Cat2 rightLegStraight", body[0].sprite.name + ", " + body[8].sprite.name + ", " + body[32].sprite.name);
        Assert.Equal("Cat3 body", Part(2, ""));
        // Slot 1 has bait 3 in climate 2, which gives the displeased face. Slot 2's bait 2 matches
        // climate 2.
        Assert.Equal("ÒÒc", Face(1));
        Assert.Equal("ooD", Face(2));

        Game.Run("send Cats/CatPuppet1/Cat JumpEnded");
        // JumpEnded on the cat clears the mini game's jumping flag.
        Assert.False(Game.Get<MiniGame1>("Cats/MiniGame").jumping);
    }

    // A bait other than 0, -1 and 7 that misses the weather, out of climates 7 and 8: displeased.
    [Theory]
    [InlineData(3, 5, "ÒÒc")]
    [InlineData(5, 5, "ooD")]
    [InlineData(0, 5, "ooD")]
    [InlineData(-1, 5, "ooD")]
    [InlineData(7, 5, "ooD")]
    [InlineData(3, 7, "ooD")]
    [InlineData(3, 8, "ooD")]
    public void Face_FollowsBaitAndClimate(int bait, int climate, string face)
    {
        Game.New(10, "int CatSelected1 1", "int SelectedBait1 " + bait, "int ActualClimate " + climate);
        Game.Run("active Cats 1");
        Assert.Equal(face, Face(1));
    }
}
