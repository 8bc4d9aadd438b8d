using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// English texts of the game's text keys. A key it lacks comes back as the key itself.
/// </summary>
public static class LocalizationText
{
    static Dictionary<string, string> texts = new Dictionary<string, string>
    {
        { "Claim", "Claim" },
        { "Locked", "Locked" },
        { "QuantityText1", "Quantity" },
        { "QuantityText2", "Quantity" },
        { "QuantityText3", "Quantity" },
        { "QuantityText4", "Quantity" }
    };

    public static string GetText(string key)
    {
        string text;
        if (texts.TryGetValue(key, out text))
        {
            return text;
        }
        return key;
    }
}
