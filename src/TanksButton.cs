using UnityEngine;

/// <summary>
/// Tank button of the aquarium. isTank tells whether a tank is shown and currentTank which one.
/// </summary>
public class TanksButton : MonoBehaviour
{
	public static bool isTank;
	public static int currentTank;
}
