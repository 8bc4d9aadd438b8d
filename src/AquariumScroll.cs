using UnityEngine;

/// <summary>
/// Aquarium scrolling, switched back on by CancelFishCollection when the fish collection closes.
/// </summary>
public class AquariumScroll : MonoBehaviour
{
}
