using UnityEngine;

/// <summary>
/// Shows the scene parts of the saved climate. climates[0] belongs to climate 1.
/// </summary>
public class ClimateLogic : MonoBehaviour
{
    public GameObject[] climates;

    /// <summary>
    /// Activates only climates[ActualClimate - 1] and deactivates all the others.
    /// </summary>
    public void ChangeComponents()
    {
        for (int i = 0; i < climates.Length; i++)
        {
            if (i == EncryptedPlayerPrefs.GetInt("ActualClimate") - 1)
            {
                climates[i].SetActive(true);
            }
            else
            {
                climates[i].SetActive(false);
            }
        }
    }
}
