using System.Collections;
using UnityEngine;

/// <summary>
/// Menu button of the weather banner, which PromoButton also opens when the weather changes.
/// </summary>
public class WeatherButton : MonoBehaviour
{
    public GameObject weatherBanner;
    public Animator fadeWeather;

    /// <summary>
    /// Disables the menu's colliders and grows the banner. Banner colliders are enabled only after
    /// the 0.3 s animation, so taps during it are ignored.
    /// </summary>
    public IEnumerator ActivateBanner()
    {
        foreach (Collider2D col in transform.parent.GetComponentsInChildren<Collider2D>())
        {
            col.enabled = false;
        }

        weatherBanner.transform.parent.gameObject.SetActive(true);
        fadeWeather.SetBool("Fade", true);
        weatherBanner.GetComponent<Animator>().SetBool("Grow", true);
        yield return new WaitForSeconds(.3f);
        foreach (Collider2D col in weatherBanner.GetComponentsInChildren<Collider2D>())
        {
            col.enabled = true;
        }
    }
}
