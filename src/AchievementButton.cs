using UnityEngine;

/// <summary>
/// Claim button of an achievement. AchievementVerifier sets priceAchievement to the reward of the
/// tier it claims.
/// </summary>
public class AchievementButton : MonoBehaviour
{
    public int priceAchievement;
}
