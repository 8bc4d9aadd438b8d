/*
 * Handles the buttons of a rating prompt. Each press records a choice in EncryptedPlayerPrefs, and
 * one choice also opens the store rating page. Every press then closes the prompt and hands input
 * back to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RateButtons : MonoBehaviour
{
    Vector3 originalSize;
    public int buttonNumber;
    public GameObject mainMenu;
    public Animator fadeRate;
    public SpriteRenderer plusStore;

    private void Start()
    {
        originalSize = transform.localScale;
    }

    /// <summary>
    /// The colliders on siblings 0–2 go off before the 0.3 s close, so a second press can't start
    /// another close. Main-menu colliders come back only after the wait, and the prompt's
    /// grandparent is deactivated last.
    /// </summary>
    IEnumerator DeactivateBanner()
    {
        plusStore.enabled = false;
        transform.parent.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
        transform.parent.GetChild(1).GetComponent<BoxCollider2D>().enabled = false;
        transform.parent.GetChild(2).GetComponent<BoxCollider2D>().enabled = false;
        transform.parent.GetChild(3).GetComponent<Animator>().enabled = false;
        transform.parent.GetChild(4).GetComponent<Animator>().enabled = false;
        transform.parent.GetChild(5).GetComponent<Animator>().enabled = false;
        transform.parent.GetChild(6).GetComponent<Animator>().enabled = false;
        transform.parent.GetChild(7).GetComponent<Animator>().enabled = false;
        fadeRate.SetBool("Fade", false);
        transform.parent.GetComponent<Animator>().SetBool("Grow", false);
        yield return new WaitForSeconds(.3f);
        foreach (Collider2D col in mainMenu.transform.GetComponentsInChildren<Collider2D>())
        {
            col.enabled = true;
        }
        transform.parent.parent.gameObject.SetActive(false);
    }

    private void OnMouseDown()
    {
        // Shrinks to 80% while pressed; OnMouseUp restores the captured scale.
        transform.localScale *= .8f;
    }

    private void OnMouseUp()
    {
        transform.localScale = originalSize;
        GetComponent<AudioFromAnim>().PlayAudioSFX(0, 1f);

        // buttonNumber 1 stores Later 2. Button 2 stores Later 1 and ShareApp 0. Any other value
        // does the same as 2 and also opens the rate page.
        if (buttonNumber == 1)
        {
            EncryptedPlayerPrefs.SetInt("Later", 2);
        }
        else if(buttonNumber == 2)
        {
            EncryptedPlayerPrefs.SetInt("Later", 1);
            EncryptedPlayerPrefs.SetInt("ShareApp", 0);
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("Later", 1);
            EncryptedPlayerPrefs.SetInt("ShareApp", 0);
            UniRate.Instance.OpenRatePage();
        }
        StartCoroutine(DeactivateBanner());
    }
}
