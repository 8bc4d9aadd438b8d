/*
 * Closes the fish collection view, either from a press on this button or from the Escape key.
 * Escape is polled every 0.02 s on Android and in the macOS editor. The coroutine disables the
 * view's colliders, starts the fade and shrink animations, and waits 0.3 s. It then re-enables
 * input for the tank or aquarium beneath and deactivates the grandparent object.
 */
using UnityEngine;
using System.Collections;

public class CancelFishCollection : MonoBehaviour {

	Vector3 originalSize;
	public Transform backGrounds;
	public GameObject aquarium, touchParticles;
	public GameObject fishDescriptionBanner;
	public Animator fadeFishColllection;
	public Transform aquariumFishesParent;

    void OnEnable ()
    {
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.OSXEditor)
			InvokeRepeating("BackAndroid", 0f, .02f);
	}

	void Start () 
	{
		originalSize = transform.localScale;
	}
    
	void BackAndroid ()
    {
        // Escape counts only while this button's collider is enabled. The coroutine's first step
        // disables it, so the close cannot restart.
        if (GetComponent<CircleCollider2D>().enabled && Input.GetKeyUp(KeyCode.Escape))
            StartCoroutine(DeactivateFishCollection());
    }

	IEnumerator DeactivateFishCollection ()
	{
        foreach (Collider2D childColliders in transform.parent.GetComponentsInChildren<Collider2D>(true))
			childColliders.enabled = false;

        fadeFishColllection.SetBool("Fade", false);

        GetComponent<AudioFromAnim>().PlayAudioSFX(0, 1f);
        transform.parent.GetComponent<Animator>().SetBool("Grow", false);
		yield return new WaitForSeconds(.3f);

		// In tank mode, colliders under child 1 of background 2 + currentTank are re-enabled.
		// Otherwise each aquarium fish's CircleCollider2D is re-enabled.
		if (TanksButton.isTank)
			foreach (Collider2D childColliders in backGrounds.transform.GetChild(2 + TanksButton.currentTank).GetChild(1).GetComponentsInChildren<Collider2D>())
				childColliders.enabled = true;
		else
		{
			for (int i = 0; i < aquariumFishesParent.childCount; i++)
				aquariumFishesParent.GetChild(i).GetComponent<CircleCollider2D>().enabled = true;
		}

		touchParticles.SetActive(true);
		aquarium.transform.GetChild(0).GetComponent<AquariumScroll>().enabled = true;

		foreach (Collider2D childColliders in aquarium.transform.GetComponentsInChildren<Collider2D>())
			childColliders.enabled = true;
			
		// This also disables this object, so OnDisable stops the Escape polling.
		transform.parent.parent.gameObject.SetActive(false);
	}

	void OnMouseDown()
	{
		transform.localScale *= 0.8f;
	}

	void OnMouseUp ()
	{
		transform.localScale = originalSize;
        StartCoroutine(DeactivateFishCollection());
	}

	void OnDisable ()
	{
		CancelInvoke("BackAndroid");
	}
}
