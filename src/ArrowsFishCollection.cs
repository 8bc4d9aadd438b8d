using UnityEngine;

/// <summary>
/// Pages the fish collection, 15 common fish per page. pagesSection is the page shown, shared
/// with ArrowsFishDescription.
/// </summary>
public class ArrowsFishCollection : MonoBehaviour
{
	public static int pagesSection;
	public GameObject commonFishesButtons;
	public GameObject circlePages;

	/// <summary>
	/// Gives the 15 common fish buttons the fish of their slot on page pagesSection, so slot 7 of
	/// page 2 holds fish 37, and lights that page's circle.
	/// </summary>
	public void ChangeFishNumber ()
	{
		for (int i = 0; i < 15; i++)
			commonFishesButtons.transform.GetChild(i).GetComponent<FishButton>().fishNumber = 15 * pagesSection + i;

		for (int i = 0; i < circlePages.transform.childCount; i++)
		{
			if (i == pagesSection)
				circlePages.transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			else
				circlePages.transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.2f);
		}
	}
}
