/*
 * Controls a tappable envelope on the main menu. When touched, it opens an events banner showing
 * two catch counts out of 16, read from FishNumbers. Touches arrive through the EasyTouch event,
 * which is subscribed on enable and removed on disable or destroy. Once ClickedBrownEnvelope
 * exists, the envelope leaves the screen by itself after about 7 seconds unless tapped first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RedEnvelopeButton : MonoBehaviour
{
	public int clicked;
	public GameObject mainMenu;
	public GameObject allEventsBanner;
	public EasyFontTextMesh botTag1;
	public EasyFontTextMesh botTag2;
	public BoxCollider2D storeButton;
	public CircleCollider2D settingsButton;
	public Animator fadeEvent;
	public Sprite[] bgImages;

	private void OnEnable()
	{
		EasyTouch.On_TouchStart += On_TouchStart;
		clicked = EncryptedPlayerPrefs.GetInt("ClickedBrownEnvelope");
		// The envelope becomes tappable only while the settings button's collider is enabled, so
		// it stays inert while another banner has the menu's input turned off.
		if (settingsButton.enabled == true)
		{
			GetComponent<BoxCollider2D>().enabled = true;
		}
		// Only the key's presence is checked, not its value, so any earlier tap makes the envelope
		// leave on its own.
		if(EncryptedPlayerPrefs.HasKey("ClickedBrownEnvelope"))
		{
			StartCoroutine(LeaveScreen());
		}
	}

	IEnumerator LeaveScreen()
    {
		// Stays 5 s, then clears Stay, then waits 2 s before the parent is hidden.
		yield return new WaitForSeconds(5);
		GetComponent<Animator>().SetBool("Stay", false);
		yield return new WaitForSeconds(2);
		transform.parent.gameObject.SetActive(false);
	}

	void LeaveCatnip()
    {
		GetComponent<BoxCollider2D>().enabled = false;
    }

	IEnumerator Finish()
    {
		// Waits until the particle system on child 3 has no live particles, so the burst finishes
		// before the parent hides.
		yield return new WaitUntil(() => transform.GetChild(3).GetComponent<ParticleSystem>().particleCount == 0);
		transform.parent.gameObject.SetActive(false);
	}

	void EmitParticles()
    {
		transform.GetChild(3).GetComponent<ParticleSystem>().Emit(10);
    }

	IEnumerator OpenWindow()
	{
		foreach (var item in mainMenu.GetComponentsInChildren<Collider2D>())
		{
			item.enabled = false;
		}
		int caughtFirst = 0;
		int caughtSecond = 0;

		var fishCapture = EncryptedPlayerPrefs.GetString("FishNumbers").ToCharArray();

		// Any character other than '0' counts as caught. The first total is indices 135–149 plus
		// the second-to-last character, and the second is 150–164 plus the last. For example, four
		// non-'0' characters in 135–149 and a '1' second-to-last give "5/16". The string must be
		// at least 165 characters long.
		for (int i = 135; i < 150; i++)
		{
			if (fishCapture[i] - '0' != 0)
			{
				caughtFirst = caughtFirst + 1;
			}
		}
		if (fishCapture[fishCapture.Length - 2] - '0' != 0)
		{
			caughtFirst = caughtFirst + 1;
		}

		botTag1.Text = caughtFirst + "/16";

		for (int i = 150; i < 165; i++)
		{
			if (fishCapture[i] - '0' != 0)
			{
				caughtSecond = caughtSecond + 1;
			}
		}
		if (fishCapture[fishCapture.Length - 1] - '0' != 0)
		{
			caughtSecond = caughtSecond + 1;
		}

		botTag2.Text = caughtSecond + "/16";

		// Children 0 and 1 are shown and 2 and 3 hidden, so the banner opens on this event's page.
		allEventsBanner.transform.GetChild(0).gameObject.SetActive(true);
		allEventsBanner.transform.GetChild(1).gameObject.SetActive(true);
		allEventsBanner.transform.GetChild(2).gameObject.SetActive(false);
		allEventsBanner.transform.GetChild(3).gameObject.SetActive(false);

		if(PlayerPrefs.GetInt("language") == 6)
        {
            allEventsBanner.transform.GetChild(1).GetChild(5).GetComponent<EasyFontTextMesh>().Size = 0.7f;
        }
		else if(PlayerPrefs.GetInt("language") == 9)
        {
			allEventsBanner.transform.GetChild(1).GetChild(5).GetComponent<EasyFontTextMesh>().Size = 0.87f;
		}
		else
        {
            allEventsBanner.transform.GetChild(1).GetChild(5).GetComponent<EasyFontTextMesh>().Size = 0.91f;
        }

		allEventsBanner.transform.parent.gameObject.SetActive(true);
		fadeEvent.SetBool("Fade", true);
		allEventsBanner.GetComponent<Animator>().SetBool("Grow", true);
		// After 0.3 s only the store button and the four listed banner colliders are enabled; the
		// main menu stays blocked.
		yield return new WaitForSeconds(.3f);
		storeButton.enabled = true;


		allEventsBanner.transform.GetChild(0).GetComponent<CircleCollider2D>().enabled = true;
		allEventsBanner.transform.GetChild(1).GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
		allEventsBanner.transform.GetChild(1).GetChild(1).GetComponent<BoxCollider2D>().enabled = true;
		allEventsBanner.transform.GetChild(1).GetChild(2).GetComponent<BoxCollider2D>().enabled = true;
	}

	void On_TouchStart(Gesture gesture)
	{
		// Only the first finger on this object counts. StopAllCoroutines cancels a pending
		// LeaveScreen so the envelope doesn't hide mid-open, and disabling the collider blocks
		// repeat taps.
		if (gesture.pickObject == gameObject && gesture.fingerIndex == 0)
		{
			GetComponent<AudioFromAnim>().PlayAudioSFX(0, .7f);
			StopAllCoroutines();
			GetComponent<Animator>().SetTrigger("Touch");
			GetComponent<BoxCollider2D>().enabled = false;
			EncryptedPlayerPrefs.SetInt("ClickedBrownEnvelope", (EncryptedPlayerPrefs.GetInt("ClickedBrownEnvelope") + 1));
			clicked++;
			StartCoroutine(OpenWindow());
		}
	}

	/// <summary>
	/// Unsubscribing here and in OnDestroy keeps the static event from calling into a disabled or
	/// destroyed envelope.
	/// </summary>
	private void OnDisable()
	{
		EasyTouch.On_TouchStart -= On_TouchStart;
	}

	private void OnDestroy()
	{
		EasyTouch.On_TouchStart -= On_TouchStart;
	}
}
