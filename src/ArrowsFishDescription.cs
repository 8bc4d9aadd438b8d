/*
 * Drives one arrow of the fish detail view. Each release puts the displayed puppet fish back into
 * its button slot, moves the shared static currentFish to the nearest unlocked fish in this
 * arrow's direction, and brings that fish's puppet under puppetFishParent. The "FishNumbers"
 * string decides both things: a fish counts as unlocked when its character is not '0', and the
 * character's digit value is its star count. The last nine positions are legendary fishes, spread
 * over two containers. When a puppet goes back its sorting orders drop by 12 (14 for one fish),
 * and they rise by the same amount when it is shown again.
 */
using UnityEngine;
using System.Linq;

public class ArrowsFishDescription : MonoBehaviour {  

	private Vector3 originalSize;
	/// <summary>
	/// Read once in Start. Only its Length is used, to place the common/legendary boundaries at
	/// Length - 9 and beyond.
	/// </summary>
	string totalFishes;
	/// <summary>
	/// False steps toward lower indexes and true toward higher ones.
	/// </summary>
	public bool leftRight;
	/// <summary>
	/// Static, so both arrow instances share the index of the fish on display.
	/// </summary>
	public static int currentFish;
	public GameObject puppetFishParent;
	public GameObject commonFishesButtons;
	public GameObject legendaryFishesButtons, legendaryFishesButtons2;
	public GameObject stars;
	public GameObject circlePages;
	public ArrowsFishCollection arrowCollection;
	public CancelFishDescription cancelFishDescription;
	public SpriteRenderer typeFishImage;
	public EasyFontTextMesh nameFish, descriptionFish;
	public Animator[] poings;
	/// <summary>
	/// Indexed by climateNumber - 1, so climate numbers start at 1.
	/// </summary>
	public Sprite[] climateSprites;

	void Start ()
	{
		// Kept so OnMouseUp can undo the press shrink.
		originalSize = transform.localScale;
		EncryptedPlayerPrefs.Init ();
        totalFishes = EncryptedPlayerPrefs.GetString("FishNumbers");
	}
  
	void OnMouseDown()
	{
		transform.localScale *= 0.8f;
	}

	void OnMouseUp ()
	{
		transform.localScale = originalSize;
		GetComponent<AudioFromAnim>().PlayAudioSFX(0, 1f);

		// Read again on every release, so unlocks made after Start are included.
		char[] fishesUnlocked = EncryptedPlayerPrefs.GetString("FishNumbers").ToCharArray();

		for (int i = 0; i < poings.Length; i++)
			poings[i].SetTrigger("Boing");

		// For example, with a 120-character string, indexes 0–110 are common and 111–119 are
		// legendary.
		if (currentFish < totalFishes.Length - 9)
		{
			// Rebind resets the pose before the Animator is switched off, so the puppet is stored
			// at rest.
			puppetFishParent.transform.GetChild(0).GetComponent<Animator>().Rebind();
			puppetFishParent.transform.GetChild(0).GetComponent<Animator>().enabled = false;
			// The slot is currentFish % 15; fish 37 goes back to slot 7 of its page.
			puppetFishParent.transform.GetChild(0).parent = commonFishesButtons.transform.GetChild(currentFish % 15);
			// The new child lands last; moving it to index 1 puts it where the inspect step later
			// reads GetChild(1).
			commonFishesButtons.transform.GetChild(currentFish % 15).GetChild(commonFishesButtons.transform.GetChild(currentFish % 15).childCount - 1).SetSiblingIndex(1);
			commonFishesButtons.transform.GetChild(currentFish % 15).GetChild(1).localScale = new Vector3(0.8f, 0.8f, 1);
			commonFishesButtons.transform.GetChild(currentFish % 15).GetChild(1).localPosition = Vector3.zero;

			// Undoes the +12 given when the fish was shown.
			foreach (SpriteRenderer child in commonFishesButtons.transform.GetChild(currentFish % 15).GetChild(1).GetComponentsInChildren<SpriteRenderer>())
				child.sortingOrder = child.sortingOrder - 12;
		}
		else
		{
			// Legendary puppets keep their Animator one level deeper than common ones.
			puppetFishParent.transform.GetChild(0).GetChild(0).GetComponent<Animator>().Rebind();
			puppetFishParent.transform.GetChild(0).GetChild(0).GetComponent<Animator>().enabled = false;
			// Index within the legendary set; with length 120, fish 114 gives 3.
			int fishNumber = (currentFish - (totalFishes.Length - 9));

			// This is the page of the fish being left. The second-last circle is the first
			// legendary page and the last circle is the second one.
			if (ArrowsFishCollection.pagesSection == circlePages.transform.childCount - 2)
			{
				puppetFishParent.transform.GetChild(0).parent = legendaryFishesButtons.transform.GetChild(fishNumber);
				legendaryFishesButtons.transform.GetChild(fishNumber).GetChild(7).SetSiblingIndex(1);
				legendaryFishesButtons.transform.GetChild(fishNumber).GetChild(1).localPosition = Vector3.zero;
				legendaryFishesButtons.transform.GetChild(fishNumber).GetChild(1).GetChild(0).localScale = new Vector3(0.7f, 0.7f, 1f);

				SpriteRenderer[] puppetRenderers = legendaryFishesButtons.transform.GetChild(fishNumber).GetChild(1).GetChild(0).GetComponentsInChildren<SpriteRenderer>();
				for (int i = 0; i < puppetRenderers.Length; i++)
				{
					// The fish at Length - 3 uses 14, which matches the +14 applied at the end.
					if (currentFish == totalFishes.Length - 3)
						puppetRenderers[i].sortingOrder = puppetRenderers[i].sortingOrder - 14;
					else
						puppetRenderers[i].sortingOrder = puppetRenderers[i].sortingOrder - 12;
				}

				if (currentFish == totalFishes.Length - 7)
					for (int i = 0; i < 4; i++)
						legendaryFishesButtons.transform.GetChild(fishNumber).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetChild(i).GetComponent<SpriteRenderer>().enabled = false;
			}
			else if (ArrowsFishCollection.pagesSection == circlePages.transform.childCount - 1)
			{
				// The second container holds legendary indexes 7 and up, so fishNumber 8 maps to
				// child 1.
				puppetFishParent.transform.GetChild(0).parent = legendaryFishesButtons2.transform.GetChild(fishNumber - 7);
				legendaryFishesButtons2.transform.GetChild(fishNumber - 7).GetChild(7).SetSiblingIndex(1);
				legendaryFishesButtons2.transform.GetChild(fishNumber - 7).GetChild(1).localPosition = Vector3.zero;
				legendaryFishesButtons2.transform.GetChild(fishNumber - 7).GetChild(1).GetChild(0).localScale = new Vector3(0.7f, 0.7f, 1f);

				foreach (SpriteRenderer child in legendaryFishesButtons2.transform.GetChild(fishNumber - 7).GetChild(1).GetChild(0).GetComponentsInChildren<SpriteRenderer>())
					child.sortingOrder = child.sortingOrder - 12;
			}
		}

		if (!leftRight)
		{
			// Counts the unlocked fishes found in the scan, capped at 2.
			int canPress = 0;

			// The nearest unlocked lower index becomes currentFish, and later hits only raise
			// canPress. From 5 with unlocked 3 and 1, currentFish becomes 3 and canPress 2. If
			// nothing is found, currentFish stays the same.
			for (int i = currentFish - 1; i >= 0; i--)
			{
				if (fishesUnlocked[i] != '0')
				{
					if (canPress == 0)
					{
						currentFish = i;
						canPress = 1;
					}
					else if (canPress == 1)
						canPress = 2;
				}
			}
			
			// A count of 1 means nothing unlocked lies below the new fish, so this arrow hides and
			// sibling 1 is shown.
			if (canPress == 1)
			{
				GetComponent<BoxCollider2D>().enabled = false;
				GetComponent<SpriteRenderer>().enabled = false;
				transform.parent.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
				transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = true;
			}
			else
			{
				GetComponent<BoxCollider2D>().enabled = true;
				GetComponent<SpriteRenderer>().enabled = true;
				transform.parent.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
				transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		else
		{
			int canPress = 0;

			// The same scan runs upward to the end of the string.
			for (int i = currentFish + 1; i < fishesUnlocked.Length; i++)
			{
				if (fishesUnlocked[i] != '0')
				{
					if (canPress == 0)
					{
						currentFish = i;
						canPress = 1;
					}
					else if (canPress == 1)
						canPress = 2;
				}
			}
					
			// A count of 1 means nothing unlocked lies above, so this arrow hides and sibling 0 is
			// shown.
			if (canPress == 1)
			{
				GetComponent<BoxCollider2D>().enabled = false;
				GetComponent<SpriteRenderer>().enabled = false;
				transform.parent.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
				transform.parent.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
			}
			else
			{
				GetComponent<BoxCollider2D>().enabled = true;
				GetComponent<SpriteRenderer>().enabled = true;
				transform.parent.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
				transform.parent.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
			}
		}

		// Dims every star before the new count is lit.
		for (int i = 0; i < stars.transform.childCount; i++)
			stars.transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.3f);

		// The digit lights that many stars starting from the first; '2' lights children 0 and 1.
		if (char.GetNumericValue(fishesUnlocked[currentFish]) != 0)
			for (int i = 1; i <= char.GetNumericValue(fishesUnlocked[currentFish]); i++)
				stars.transform.GetChild(i - 1).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

		// Integer division picks the page; fish 37 is on page 2. The next seven indexes past the
		// fishes count use page 11, and the rest use page 12.
		if (currentFish < GameLogic.Instance.fishes.Count)
			ArrowsFishCollection.pagesSection = Mathf.FloorToInt(currentFish / 15);
		else if (currentFish >= GameLogic.Instance.fishes.Count && currentFish < GameLogic.Instance.fishes.Count + 7)
			ArrowsFishCollection.pagesSection = 11;
		else 
			ArrowsFishCollection.pagesSection = 12;
		
        // Runs after pagesSection is set.
        arrowCollection.ChangeFishNumber();

		#region INSPECT THE FISH
        // Evaluated with the new currentFish.
        if (currentFish < totalFishes.Length - 9)
        {
			// Child 1 is the puppet that was moved to index 1 when it was stored.
			commonFishesButtons.transform.GetChild(currentFish % 15).GetChild(1).parent = puppetFishParent.transform;
			puppetFishParent.transform.GetChild(0).GetComponent<Animator>().Rebind();
			puppetFishParent.transform.GetChild(0).localScale = new Vector3(1.5f, 1.5f, 1);
			puppetFishParent.transform.GetChild(0).localPosition = Vector3.zero;

			// Only the iteration equal to the slot acts. Climate comes from that button's
			// fishNumber.
			for (int i = 0; i < 15; i++)
  				if (currentFish % 15 == i)
				{
                    int climateNumber = GameLogic.Instance.fishes[commonFishesButtons.transform.GetChild(currentFish % 15).GetComponent<FishButton>().fishNumber].climateNumber;
                    typeFishImage.sprite = climateSprites[climateNumber - 1];
				}

			// Keys use the global index, for example "FishName37".
			nameFish.Text = LocalizationText.GetText("FishName" + currentFish);
			descriptionFish.Text = LocalizationText.GetText("FishDescription" + currentFish);

			puppetFishParent.transform.GetChild(0).GetComponent<Animator>().enabled = true;
        }
        else
        {
			int fishNumber = (currentFish - (totalFishes.Length - 9));

			// Uses the newly set page: 11 selects the first container, anything else the second.
			if (ArrowsFishCollection.pagesSection == 11)
				legendaryFishesButtons.transform.GetChild(fishNumber).GetChild(1).parent = puppetFishParent.transform;
			else
				legendaryFishesButtons2.transform.GetChild(fishNumber - 7).GetChild(1).parent = puppetFishParent.transform;

			puppetFishParent.transform.GetChild(0).gameObject.SetActive(true);
			puppetFishParent.transform.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
			puppetFishParent.transform.GetChild(0).GetChild(0).localScale = new Vector3(1f, 1f, 1f);

			// Height by legendary fish: Length - 9 gets 0.9; Length - 8, -7, -5 and -4 get 0.5;
			// the rest get 0.4.
			if (currentFish == totalFishes.Length - 9)
				puppetFishParent.transform.GetChild(0).localPosition = new Vector3(0f, 0.9f, 0f);
			else if (currentFish == totalFishes.Length - 8 || currentFish == totalFishes.Length - 7 || currentFish == totalFishes.Length - 5 || currentFish == totalFishes.Length - 4)
				puppetFishParent.transform.GetChild(0).localPosition = new Vector3(0f, 0.5f, 0f);
			else
				puppetFishParent.transform.GetChild(0).localPosition = new Vector3(0f, 0.4f, 0f);

			if (ArrowsFishCollection.pagesSection == 11)
				typeFishImage.sprite = legendaryFishesButtons.transform.GetChild(fishNumber).GetComponent<FishButton>().climateSprites[0];
			else
				typeFishImage.sprite = legendaryFishesButtons2.transform.GetChild(fishNumber - 7).GetComponent<FishButton>().climateSprites[0];

			// Keys use the legendary index, for example "LegendName3".
			nameFish.Text = LocalizationText.GetText("LegendName" + fishNumber);
			descriptionFish.Text = LocalizationText.GetText("LegendDescription" + fishNumber);

			puppetFishParent.transform.GetChild(0).GetChild(0).GetComponent<Animator>().enabled = true;
		}
		#endregion

        // Mirrors the earlier lowering, so each puppet's sorting orders net to zero across a store
        // and show cycle.
        SpriteRenderer[] inspectedRenderers = puppetFishParent.transform.GetChild(0).GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0; i < inspectedRenderers.Length; i++)
            if (currentFish == totalFishes.Length - 3)
                inspectedRenderers[i].sortingOrder = inspectedRenderers[i].sortingOrder + 14;
            else
				inspectedRenderers[i].sortingOrder = inspectedRenderers[i].sortingOrder + 12;
	}
}
