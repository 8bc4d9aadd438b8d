using System;
using UnityEngine;

/// <summary>
/// Menu button of the daily rewards. Its notification dot is lit while the day's reward is
/// unclaimed.
/// </summary>
public class DailyRewardsButton : MonoBehaviour
{
    /// <summary>
    /// Child 0 is the dot. It is lit when "DailyRewardDay" is missing or dated before today
    /// (current-culture format).
    /// </summary>
    public void ButtonChecker()
    {
        if (!EncryptedPlayerPrefs.HasKey("DailyRewardDay") || DateTime.Parse(EncryptedPlayerPrefs.GetString("DailyRewardDay")).Date < DateTime.Now.Date)
        {
            transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
