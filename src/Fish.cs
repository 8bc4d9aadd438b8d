using UnityEngine;

/// <summary>
/// One common fish of GameLogic.fishes. climateNumber is the 1-based climate it lives in.
/// </summary>
[System.Serializable]
public class Fish
{
    public int climateNumber;
}
