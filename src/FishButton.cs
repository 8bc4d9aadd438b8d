using UnityEngine;

/// <summary>
/// A fish button of the fish collection. fishNumber is the index in GameLogic.fishes of the fish
/// its slot shows, and climateSprites are the climate images of a legendary fish.
/// </summary>
public class FishButton : MonoBehaviour
{
	public int fishNumber;
	public Sprite[] climateSprites;
}
