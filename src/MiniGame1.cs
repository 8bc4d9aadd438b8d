using UnityEngine;

/// <summary>
/// The cat minigame. jumping is true while the cat's jump animation plays.
/// </summary>
public class MiniGame1 : MonoBehaviour
{
    public bool jumping;

    /// <summary>
    /// Called when the cat's jump animation ends.
    /// </summary>
    public void JumpEnded()
    {
        jumping = false;
    }
}
