/*
 * Pages through a treasure grid of 15 slots. The static page index is shared by the left and right
 * arrows. OnEnable resets it to 0, but only the left instance (leftRight false) fills the grid
 * there. Each release moves one page and then refreshes the circles, the arrows and the grid in
 * that order. The "Treasures" string colours each slot: '0' gives black and anything else gives
 * white.
 */
using UnityEngine;

public class ArrowsTreasure : MonoBehaviour {

	Vector3 originalSize;
	public bool leftRight;
	/// <summary>
	/// Static, so both arrows move the same page.
	/// </summary>
	static int pagesSection;
	string treasures;
	public GameObject treasureComponents;
	public GameObject circlePages;

	void OnEnable ()
	{
		// Read on each enable, so reopening the view shows new unlocks.
		treasures = EncryptedPlayerPrefs.GetString("Treasures");
		pagesSection = 0;
		CirclesFadeChecker();
		CheckArrowsActivate();

		if (!leftRight)
			CheckTreasuresSeccion();
	}

	void Start ()
	{
		originalSize = transform.localScale;
	}

	/// <summary>
	/// The current page's circle is fully opaque and the others use 0.2 alpha.
	/// </summary>
	public void CirclesFadeChecker ()
	{
		//Fading the paint circles
		for (int i = 0; i < circlePages.transform.childCount; i++)
		{
			if (i == pagesSection)
				circlePages.transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			else
				circlePages.transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.2f);
		}
	}
		
	/// <summary>
	/// Sibling 0 is hidden on the first page and sibling 1 on the last. OnMouseUp does no range
	/// check of its own, so it depends on these hidden arrows to keep the page in range.
	/// </summary>
	void CheckArrowsActivate ()
	{
		if (pagesSection == 0)
		{
			transform.parent.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
			transform.parent.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
				
			transform.parent.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
			transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = true;
		}
		else if (pagesSection == circlePages.transform.childCount - 1)
		{
			transform.parent.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
			transform.parent.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
			
			transform.parent.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
			transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
		}
		else
		{
			transform.parent.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
			transform.parent.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
			
			transform.parent.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
			transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public void CheckTreasuresSeccion ()
	{
		for (int i = 0; i < treasureComponents.transform.childCount; i++)
		{
			treasureComponents.transform.GetChild(i).GetComponent<Animator>().SetTrigger("Boing");
			
			// Slots past the treasure count get no sprite. With 40 treasures, page 2 fills slots
			// 0–9 and leaves 10–14 empty.
			if (i < (GameLogic.Instance.treasures.Count - (15 * pagesSection)))
			{
				// Global indexes 23 and 25 are tilted 45°. Other slots are reset because slots are
				// reused across pages.
				if (((15 * pagesSection) + i) == 23 || ((15 * pagesSection) + i) == 25)
					treasureComponents.transform.GetChild(i).localEulerAngles = new Vector3(0, 0f, 45f);
				else
					treasureComponents.transform.GetChild(i).localEulerAngles = Vector3.zero;
					
                treasureComponents.transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = GameLogic.Instance.treasures[15 * pagesSection + i].img;
				
				// Indexed by the global treasure index.
				if (treasures[(15 * pagesSection) + i] != '0')
					treasureComponents.transform.GetChild(i).GetComponent<SpriteRenderer>().color = Color.white;
				else
					treasureComponents.transform.GetChild(i).GetComponent<SpriteRenderer>().color = Color.black;
			}
			else
				treasureComponents.transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = null;
		}
	}

	void OnMouseDown()
	{
        transform.localScale *= 0.8f;
    }

	void OnMouseUp ()
	{
		transform.localScale = originalSize;
		GetComponent<AudioFromAnim>().PlayAudioSFX(0, 1f);

        if (!leftRight)
			pagesSection--;
		else
			pagesSection++;

		CirclesFadeChecker();
		CheckArrowsActivate();
		CheckTreasuresSeccion();
	}
}
