using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the scene's common fish and treasures, and picks the five daily fish for the current
/// weather.
/// </summary>
public class GameLogic : MonoBehaviour
{
    /// <summary>
    /// Common fish, filled in the scene. Fish buttons and DailyFishes keys store indices into it.
    /// </summary>
    public List<Fish> fishes;

    public List<Treasure> treasures;

    static private GameLogic _instance;
    static public GameLogic Instance
    {
        get { return _instance; }
        set
        {
            if (value != _instance)
            {
                _instance = value;
            }
        }
    }

    /// <summary>
    /// The first instance to wake becomes Instance. Later ones never replace it. A save that lacks
    /// FishNumbers gets a '0' (not caught) for each common fish and the 9 legends, and one that lacks
    /// Treasures a '0' (not found) for each treasure; a saved value is kept.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        if (!EncryptedPlayerPrefs.HasKey("FishNumbers"))
        {
            EncryptedPlayerPrefs.SetString("FishNumbers", new string('0', fishes.Count + 9));
        }
        if (!EncryptedPlayerPrefs.HasKey("Treasures"))
        {
            EncryptedPlayerPrefs.SetString("Treasures", new string('0', treasures.Count));
        }
    }

    /// <summary>
    /// Fills each missing key DailyFishes0 to DailyFishes4 with the index of a random fish of the
    /// saved ActualClimate. Existing keys are kept.
    /// </summary>
    public void DailyFish()
    {
        List<int> climateFishes = new List<int>();
        for (int i = 0; i < fishes.Count; i++)
        {
            if (fishes[i].climateNumber == EncryptedPlayerPrefs.GetInt("ActualClimate"))
            {
                climateFishes.Add(i);
            }
        }

        for (int i = 0; i < 5; i++)
        {
            if (!EncryptedPlayerPrefs.HasKey("DailyFishes" + i))
            {
                EncryptedPlayerPrefs.SetInt("DailyFishes" + i, climateFishes[Random.Range(0, climateFishes.Count)]);
            }
        }
    }
}
