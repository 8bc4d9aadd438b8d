using UnityEngine;

/// <summary>
/// One treasure of GameLogic.treasures, with the image the treasure gallery shows.
/// </summary>
[System.Serializable]
public class Treasure
{
    public Sprite img;
}
