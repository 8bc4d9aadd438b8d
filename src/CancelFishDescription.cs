using UnityEngine;

/// <summary>
/// Close button of the fish description, held by ArrowsFishDescription.
/// </summary>
public class CancelFishDescription : MonoBehaviour
{
}
