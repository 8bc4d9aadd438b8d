/*
 * Runs a menu button that opens a rotating promotion banner and, through a CountDown tick that
 * repeats every second, also moves the game's day/night weather state kept in
 * EncryptedPlayerPrefs. OnEnable fills in banner prices from the store, seeds the first-run keys
 * and starts the tick, and OnApplicationPause restarts the tick on resume. Each tick compares the
 * clock band with the stored DayNight and EndTime values. When a change is due it rolls a new
 * ActualClimate, clears the daily fish keys and may show the weather banner. It also updates the
 * promo countdown label and, once ChangeDayPromo has passed, switches to a different promo.
 * Releasing the button hides the child-0 notification sprite and runs ActivateBanner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class PromoButton : MonoBehaviour
{
    /// <summary>
    /// Scale captured on enable; OnMouseDown shrinks the button and OnMouseUp restores this value,
    /// so the press never compounds.
    /// </summary>
    Vector3 originalSize;
    /// <summary>
    /// CountDown sets this flag on every weather change. It is cleared only once the weather banner
    /// is actually shown, so a pending banner carries over ticks where the tutorial or collider
    /// check fails.
    /// </summary>
    [HideInInspector]
    public bool bannerEnter;

    public ClimateLogic climateLogic;
    public WeatherButton weatherButton;
    public GameObject weatherBanner;
    public DailyRewardsButton dailyRewards;
    public GameObject promosBanner;

    public EasyFontTextMesh QuantityText1;
    public EasyFontTextMesh QuantityText2;
    public EasyFontTextMesh QuantityText3;
    public EasyFontTextMesh QuantityText4;

    public SpriteRenderer storePlusSprite;
    public Animator fadePromos;

    /// <summary>
    /// Deadline for the next promo switch. It is kept in memory between ticks and mirrored to
    /// ChangeDayPromo as invariant-culture text, so it parses the same on any device locale.
    /// </summary>
    public DateTime changeDay;
    DateTime actualDate;
    TimeSpan timeLeft;
    string timeString;

    /// <summary>
    /// Candidate promo numbers, rebuilt on each rotation and read only there.
    /// </summary>
    List<int> promoChoice;

    private void OnEnable()
    {
        originalSize = transform.localScale;

        promosBanner.transform.parent.gameObject.SetActive(false);
        // Encrypted prefs are initialised before any encrypted key is read below.
        EncryptedPlayerPrefs.Init();
        // Prices are written only when online and the store controller exists; otherwise the
        // labels keep their current text. Child 1 gets one price (index 7) and children 2–4 get
        // two each (indices 5 and 10), so the banner's child order must match these indices.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if(IAPManager.m_StoreController != null)
            {
                promosBanner.transform.GetChild(1).GetChild(7).GetComponent<EasyFontTextMesh>().Text = IAPManager.m_StoreController.products.WithID("promo1_id").metadata.localizedPriceString;
                promosBanner.transform.GetChild(2).GetChild(5).GetComponent<EasyFontTextMesh>().Text = IAPManager.m_StoreController.products.WithID("pack2_id").metadata.localizedPriceString;
                promosBanner.transform.GetChild(2).GetChild(10).GetComponent<EasyFontTextMesh>().Text = IAPManager.m_StoreController.products.WithID("promo2_id").metadata.localizedPriceString;
                promosBanner.transform.GetChild(3).GetChild(5).GetComponent<EasyFontTextMesh>().Text = IAPManager.m_StoreController.products.WithID("pack3_id").metadata.localizedPriceString;
                promosBanner.transform.GetChild(3).GetChild(10).GetComponent<EasyFontTextMesh>().Text = IAPManager.m_StoreController.products.WithID("promo3_id").metadata.localizedPriceString;
                promosBanner.transform.GetChild(4).GetChild(5).GetComponent<EasyFontTextMesh>().Text = IAPManager.m_StoreController.products.WithID("pack7_id").metadata.localizedPriceString;
                promosBanner.transform.GetChild(4).GetChild(10).GetComponent<EasyFontTextMesh>().Text = IAPManager.m_StoreController.products.WithID("promo4_id").metadata.localizedPriceString;
            }
        }

        // First run starts on PromoNumber 0 with the notification sprite on, and the first switch
        // three days out instead of the usual 24 hours.
        if (!EncryptedPlayerPrefs.HasKey("PromoNumber"))
        {
            EncryptedPlayerPrefs.SetInt("PromoNumber", 0);
            EncryptedPlayerPrefs.SetInt("PromoNotif", 1);
            changeDay = DateTime.Now.AddDays(3);
            EncryptedPlayerPrefs.SetString("ChangeDayPromo", changeDay.ToString(CultureInfo.InvariantCulture));
            promosBanner.transform.GetChild(1).gameObject.SetActive(true);
            promosBanner.transform.GetChild(2).gameObject.SetActive(false);
            promosBanner.transform.GetChild(3).gameObject.SetActive(false);
            promosBanner.transform.GetChild(4).gameObject.SetActive(false);
        }
        else
        {
            // PromoNumber 0 and 1 both show child 1, and any other value n shows child n. A value
            // outside 0–4 leaves all four hidden.
            if(EncryptedPlayerPrefs.GetInt("PromoNumber") == 0)
            {
                promosBanner.transform.GetChild(1).gameObject.SetActive(true);
                promosBanner.transform.GetChild(2).gameObject.SetActive(false);
                promosBanner.transform.GetChild(3).gameObject.SetActive(false);
                promosBanner.transform.GetChild(4).gameObject.SetActive(false);
            }
            else
            {
                for (int i = 1; i < 5; i++)
                {
                    if (i == EncryptedPlayerPrefs.GetInt("PromoNumber"))
                    {
                        promosBanner.transform.GetChild(i).gameObject.SetActive(true);
                    }
                    else
                    {
                        promosBanner.transform.GetChild(i).gameObject.SetActive(false);
                    }
                }
            }
        }

        if (EncryptedPlayerPrefs.GetInt("PromoNotif") == 1)
        {
            transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        }

        // EndTime is seeded to now together with LastDayLogged, so its date equals today. The day
        // reroll check in CountDown (today >= EndTime's date) can therefore pass on the first
        // tick.
        if(!EncryptedPlayerPrefs.HasKey("LastDayLogged"))
        {
            EncryptedPlayerPrefs.SetString("LastDayLogged", DateTime.Now.Date.ToString());
            PlayerPrefs.SetString("EndTime", System.DateTime.Now.ToString());
        }

        actualDate = DateTime.Now;
        // The deadline is read back from storage in every case, including the value just written
        // on a first run.
        changeDay = DateTime.Parse(EncryptedPlayerPrefs.GetString("ChangeDayPromo"), CultureInfo.InvariantCulture);
        // The 0 s delay runs CountDown at once, so the label and weather are current as soon as
        // the button appears.
        InvokeRepeating("CountDown", 0f, 1f);
    }

    /// <summary>
    /// Per-second tick. The weather part runs only while the parent is active and ActualClimate is
    /// below 8. The daily-rewards check and the promo countdown run regardless.
    /// </summary>
    private void CountDown()
    {
        // Clock as an HHmm integer, e.g. 19:05 gives 1905 and 05:59 gives 559, so the bands below
        // compare as plain numbers.
        int time = int.Parse(DateTime.Now.ToString("HHmm"));

        int weatherChoice = 0;
        List<int> choice;

        if (transform.parent.gameObject.activeSelf && EncryptedPlayerPrefs.GetInt("ActualClimate") < 8)
        {
            // DayNight 0: the night band (19:00–05:59) switches to state 1, and 17:00–18:59
            // switches to state 2 once DaysLogged exceeds 1. Otherwise the day weather is rerolled
            // once EndTime's date is reached.
            if (EncryptedPlayerPrefs.GetInt("DayNight") == 0)
            {
                if (time >= 1900 || time <= 559)
                {
                    // Random.Range on ints excludes the max, giving 0–100. Values 0–55 (56 of 101)
                    // pick the first entry, 56–85 (30) the second and 86–100 (15) the third. Night
                    // rolls use 2, 4, 6 and day rolls use 1, 3, 5.
                    weatherChoice = UnityEngine.Random.Range(0, 101);
                    choice = new List<int>();
                    choice.Add(2);
                    choice.Add(4);
                    choice.Add(6);
                    if (weatherChoice <= 55)
                    {
                        weatherChoice = choice[0];
                    }
                    else if (weatherChoice > 55 && weatherChoice <= 85)
                    {
                        weatherChoice = choice[1];
                    }
                    else
                    {
                        weatherChoice = choice[2];
                    }
                    EncryptedPlayerPrefs.SetInt("DayNight", 1);
                    EncryptedPlayerPrefs.SetInt("ActualClimate", weatherChoice);
                    // Each change pushes EndTime one day ahead. It is stored as current-culture
                    // text in plain PlayerPrefs, unlike the encrypted keys.
                    PlayerPrefs.SetString("EndTime", System.DateTime.Now.AddDays(1).ToString());
                    for (int i = 0; i < 5; i++)
                    {
                        // Every change runs the same sequence: state, climate, EndTime, the five
                        // DailyFishes keys removed, flag set, DailyFish, ChangeComponents. A
                        // change to one branch needs matching changes in all of them.
                        EncryptedPlayerPrefs.DeleteKey("DailyFishes" + i);
                    }

                    bannerEnter = true;
                    GameLogic.Instance.DailyFish();
                    climateLogic.ChangeComponents();
                }
                else if(time >= 1700 && time < 1900 && EncryptedPlayerPrefs.GetInt("DaysLogged") > 1)
                {
                    // State 2 always takes climate 7 instead of a roll; the weather banner later
                    // shows its child 8 only for this climate.
                    EncryptedPlayerPrefs.SetInt("DayNight", 2);
                    EncryptedPlayerPrefs.SetInt("ActualClimate", 7);
                    PlayerPrefs.SetString("EndTime", System.DateTime.Now.AddDays(1).ToString());
                    for (int i = 0; i < 5; i++)
                    {
                        EncryptedPlayerPrefs.DeleteKey("DailyFishes" + i);
                    }
                    bannerEnter = true;
                    GameLogic.Instance.DailyFish();
                    climateLogic.ChangeComponents();
                }
                else
                {
                    // Same-state rerolls wait for EndTime's date. With DaysLogged 1 the day band
                    // runs to 18:59; above 1 it stops at 16:59, because 17:00 goes to state 2
                    // instead.
                    if (DateTime.Now.Date >= DateTime.Parse(PlayerPrefs.GetString("EndTime")).Date)
                    {
                        if ((time >= 600 & time < 1900 && EncryptedPlayerPrefs.GetInt("DaysLogged") == 1) || (time >= 600 & time < 1700 && EncryptedPlayerPrefs.GetInt("DaysLogged") > 1))
                        {
                            weatherChoice = UnityEngine.Random.Range(0, 101);
                            choice = new List<int>();
                            choice.Add(1);
                            choice.Add(3);
                            choice.Add(5);
                            if (weatherChoice <= 55)
                            {
                                weatherChoice = choice[0];
                            }
                            else if (weatherChoice > 55 && weatherChoice <= 85)
                            {
                                weatherChoice = choice[1];
                            }
                            else
                            {
                                weatherChoice = choice[2];
                            }
                            EncryptedPlayerPrefs.SetInt("DayNight", 0);
                            EncryptedPlayerPrefs.SetInt("ActualClimate", weatherChoice);
                            PlayerPrefs.SetString("EndTime", System.DateTime.Now.AddDays(1).ToString());
                            for (int i = 0; i < 5; i++)
                            {
                                EncryptedPlayerPrefs.DeleteKey("DailyFishes" + i);
                            }

                            bannerEnter = true;
                            GameLogic.Instance.DailyFish();
                            climateLogic.ChangeComponents();
                        }
                    }
                }
            }
            else if (EncryptedPlayerPrefs.GetInt("DayNight") == 1)
            {
                // DayNight 1: the 06:00–16:59 band switches to day weather whatever DaysLogged is.
                // The evening band needs DaysLogged above 1; with DaysLogged 1 these hours change
                // nothing.
                if (time >= 600 && time <= 1659)
                {
                    weatherChoice = UnityEngine.Random.Range(0, 101);
                    choice = new List<int>();
                    choice.Add(1);
                    choice.Add(3);
                    choice.Add(5);
                    if (weatherChoice <= 55)
                    {
                        weatherChoice = choice[0];
                    }
                    else if (weatherChoice > 55 && weatherChoice <= 85)
                    {
                        weatherChoice = choice[1];
                    }
                    else
                    {
                        weatherChoice = choice[2];
                    }
                    EncryptedPlayerPrefs.SetInt("DayNight", 0);
                    EncryptedPlayerPrefs.SetInt("ActualClimate", weatherChoice);
                    PlayerPrefs.SetString("EndTime", System.DateTime.Now.AddDays(1).ToString());
                    for (int i = 0; i < 5; i++)
                    {
                        EncryptedPlayerPrefs.DeleteKey("DailyFishes" + i);
                    }

                    bannerEnter = true;
                    GameLogic.Instance.DailyFish();
                    climateLogic.ChangeComponents();
                }
                else if (time >= 1700 && time < 1900 && EncryptedPlayerPrefs.GetInt("DaysLogged") > 1)
                {
                    EncryptedPlayerPrefs.SetInt("DayNight", 2);
                    EncryptedPlayerPrefs.SetInt("ActualClimate", 7);
                    PlayerPrefs.SetString("EndTime", System.DateTime.Now.AddDays(1).ToString());
                    for (int i = 0; i < 5; i++)
                    {
                        EncryptedPlayerPrefs.DeleteKey("DailyFishes" + i);
                    }
                    bannerEnter = true;
                    GameLogic.Instance.DailyFish();
                    climateLogic.ChangeComponents();
                }
                else
                {
                    // This night reroll needs a date strictly later than EndTime's date, while the
                    // other two reroll checks accept the same date.
                    if (DateTime.Now.Date > DateTime.Parse(PlayerPrefs.GetString("EndTime")).Date)
                    {
                        if (time >= 1900 || time < 600)
                        {
                            weatherChoice = UnityEngine.Random.Range(0, 101);
                            choice = new List<int>();
                            choice.Add(2);
                            choice.Add(4);
                            choice.Add(6);
                            if (weatherChoice <= 55)
                            {
                                weatherChoice = choice[0];
                            }
                            else if (weatherChoice > 55 && weatherChoice <= 85)
                            {
                                weatherChoice = choice[1];
                            }
                            else
                            {
                                weatherChoice = choice[2];
                            }
                            EncryptedPlayerPrefs.SetInt("DayNight", 1);
                            EncryptedPlayerPrefs.SetInt("ActualClimate", weatherChoice);
                            PlayerPrefs.SetString("EndTime", System.DateTime.Now.AddDays(1).ToString());
                            for (int i = 0; i < 5; i++)
                            {
                                EncryptedPlayerPrefs.DeleteKey("DailyFishes" + i);
                            }

                            bannerEnter = true;
                            GameLogic.Instance.DailyFish();
                            climateLogic.ChangeComponents();
                        }
                    }
                }
            }
            else
            {
                // Any other DayNight (2 or an unexpected value): the night and day bands switch at
                // once regardless of DaysLogged. The evening band only rerolls state 2 once
                // EndTime's date is reached.
                if (time >= 1900 || time <= 559)
                {
                    weatherChoice = UnityEngine.Random.Range(0, 101);
                    choice = new List<int>();
                    choice.Add(2);
                    choice.Add(4);
                    choice.Add(6);
                    if (weatherChoice <= 55)
                    {
                        weatherChoice = choice[0];
                    }
                    else if (weatherChoice > 55 && weatherChoice <= 85)
                    {
                        weatherChoice = choice[1];
                    }
                    else
                    {
                        weatherChoice = choice[2];
                    }
                    EncryptedPlayerPrefs.SetInt("DayNight", 1);
                    EncryptedPlayerPrefs.SetInt("ActualClimate", weatherChoice);
                    PlayerPrefs.SetString("EndTime", System.DateTime.Now.AddDays(1).ToString());
                    for (int i = 0; i < 5; i++)
                    {
                        EncryptedPlayerPrefs.DeleteKey("DailyFishes" + i);
                    }

                    bannerEnter = true;
                    GameLogic.Instance.DailyFish();
                    climateLogic.ChangeComponents();
                }
                else if (time >= 600 && time <= 1659)
                {
                    weatherChoice = UnityEngine.Random.Range(0, 101);
                    choice = new List<int>();
                    choice.Add(1);
                    choice.Add(3);
                    choice.Add(5);
                    if (weatherChoice <= 55)
                    {
                        weatherChoice = choice[0];
                    }
                    else if (weatherChoice > 55 && weatherChoice <= 85)
                    {
                        weatherChoice = choice[1];
                    }
                    else
                    {
                        weatherChoice = choice[2];
                    }
                    EncryptedPlayerPrefs.SetInt("DayNight", 0);
                    EncryptedPlayerPrefs.SetInt("ActualClimate", weatherChoice);
                    PlayerPrefs.SetString("EndTime", System.DateTime.Now.AddDays(1).ToString());
                    for (int i = 0; i < 5; i++)
                    {
                        EncryptedPlayerPrefs.DeleteKey("DailyFishes" + i);
                    }

                    bannerEnter = true;
                    GameLogic.Instance.DailyFish();
                    climateLogic.ChangeComponents();
                }
                else
                {
                    if (DateTime.Now.Date >= DateTime.Parse(PlayerPrefs.GetString("EndTime")).Date)
                    {
                        if (time >= 1700 && time < 1900)
                        {
                            EncryptedPlayerPrefs.SetInt("DayNight", 2);
                            EncryptedPlayerPrefs.SetInt("ActualClimate", 7);
                            PlayerPrefs.SetString("EndTime", System.DateTime.Now.AddDays(1).ToString());
                            for (int i = 0; i < 5; i++)
                            {
                                EncryptedPlayerPrefs.DeleteKey("DailyFishes" + i);
                            }
                            bannerEnter = true;
                            GameLogic.Instance.DailyFish();
                            climateLogic.ChangeComponents();
                        }
                    }
                }
            }

            // The weather banner appears only at tutorial step 9 and while this button's
            // CircleCollider2D is enabled. ActivateBanner disables every collider under the
            // parent, this one included, so a change made while the promo banner is open waits
            // until that collider is back.
            if (bannerEnter == true && EncryptedPlayerPrefs.GetInt("Tutorial") == 9 && GetComponent<CircleCollider2D>().enabled == true)
            {
                if (EncryptedPlayerPrefs.GetInt("ActualClimate") != 7)
                {
                    weatherBanner.transform.GetChild(8).gameObject.SetActive(false);
                }
                else
                {
                    weatherBanner.transform.GetChild(8).gameObject.SetActive(true);
                }
                weatherBanner.transform.GetChild(1).gameObject.SetActive(false);
                weatherButton.StartCoroutine(weatherButton.ActivateBanner());
                bannerEnter = false;
            }

            // DaysLogged grows by one for each tick that finds a newer calendar date, not by the
            // days elapsed, so a week away still adds 1.
            if (DateTime.Now.Date > DateTime.Parse(EncryptedPlayerPrefs.GetString("LastDayLogged")).Date)
            {
                EncryptedPlayerPrefs.SetInt("DaysLogged", EncryptedPlayerPrefs.GetInt("DaysLogged") + 1);
                EncryptedPlayerPrefs.SetString("LastDayLogged", DateTime.Now.Date.ToString());
            }
        }

        // Checked every tick once the tutorial reaches step 9, even when the parent is inactive.
        if(EncryptedPlayerPrefs.GetInt("Tutorial") == 9)
        {
            dailyRewards.ButtonChecker();
        }

        actualDate = DateTime.Now;
        // Example: 26h 5m 30s left shows "26h: 05m", and 0h 42m 7s shows "42m:07s". The cast
        // truncates, so anything under one hour uses the minute-second form.
        timeLeft = changeDay - actualDate;
        if ((int)timeLeft.TotalHours == 0)
        {
            timeString = timeLeft.Minutes.ToString("D2") + "m:" + timeLeft.Seconds.ToString("D2") + "s";
        }
        else
        {
            timeString = ((int)timeLeft.TotalHours).ToString("D2") + "h: " + timeLeft.Minutes.ToString("D2") + "m";
        }
        transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = timeString;
        // On the tick that passes the deadline, the label above was built from the old deadline;
        // the new deadline shows from the next tick.
        if (actualDate >= changeDay)
        {
            // Rotation picks among 2, 3 and 4, leaving out the current promo. From 3 the choice is
            // 2 or 4 at even odds. From 0 or 1 nothing is removed, so each of the three has a
            // one-in-three chance, and this rotation never picks 1.
            if (EncryptedPlayerPrefs.GetInt("PromoNumber") == 0)
            {
                promoChoice = new List<int>();
                promoChoice.Add(2);
                promoChoice.Add(3);
                promoChoice.Add(4);
            }
            else
            {
                promoChoice = new List<int>();
                promoChoice.Add(2);
                promoChoice.Add(3);
                promoChoice.Add(4);
                promoChoice.Remove(EncryptedPlayerPrefs.GetInt("PromoNumber"));
            }
            
            // The exclusive max keeps the index within the list.
            int chosenInt = UnityEngine.Random.Range(0, promoChoice.Count);
            // Each new promo turns the notification sprite back on, even if the player dismissed
            // the previous one.
            EncryptedPlayerPrefs.SetInt("PromoNotif", 1);
            EncryptedPlayerPrefs.SetInt("PromoNumber", promoChoice[chosenInt]);
            for (int i = 1; i < 5; i++)
            {
                if (i == EncryptedPlayerPrefs.GetInt("PromoNumber"))
                {
                    promosBanner.transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    promosBanner.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            if (EncryptedPlayerPrefs.GetInt("PromoNotif") == 1)
            {
                transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
            }
            actualDate = DateTime.Now;
            // The next deadline is 24 hours after the tick that noticed expiry, not after the old
            // deadline, so time spent closed is not caught up.
            changeDay = actualDate.AddHours(24);
            EncryptedPlayerPrefs.SetString("ChangeDayPromo", changeDay.ToString(CultureInfo.InvariantCulture));
        }
    }
    
    /// <summary>
    /// Opens the promo banner. Every collider under this button's parent is disabled first so the
    /// menu can't take taps behind the banner. Texts are localised and sized, and the fade, sound
    /// and grow start. The banner's own colliders are enabled only after 0.3 s, so taps during the
    /// opening are ignored.
    /// </summary>
    public IEnumerator ActivateBanner()
    {
        foreach (Collider2D col in transform.parent.GetComponentsInChildren<Collider2D>())
        {
            col.enabled = false;
        }
        storePlusSprite.enabled = false;

        // Only QuantityText1 is resized, by the stored language index; the other three labels keep
        // their sizes.
        if(PlayerPrefs.GetInt("language") == 1)
        {
            QuantityText1.Size = 0.37f;
        }
        else if(PlayerPrefs.GetInt("language") == 9)
        {
            QuantityText1.Size = 0.36f;
        }
        else
        {
            QuantityText1.Size = 0.417f;
        }

        QuantityText1.Text = LocalizationText.GetText("QuantityText1");
        QuantityText2.Text = LocalizationText.GetText("QuantityText2");
        QuantityText3.Text = LocalizationText.GetText("QuantityText3");
        QuantityText4.Text = LocalizationText.GetText("QuantityText4");

        promosBanner.transform.parent.gameObject.SetActive(true);
        fadePromos.SetBool("Fade", true);
        GetComponent<AudioFromAnim>().PlayAudioSFX(0, 1f);
        promosBanner.GetComponent<Animator>().SetBool("Grow", true);
        yield return new WaitForSeconds(.3f);
        foreach (Collider2D col in promosBanner.GetComponentsInChildren<Collider2D>())
        {
            col.enabled = true;
        }
    }

    private void OnMouseDown()
    {
        // Shrinks to 90% while pressed.
        transform.localScale *= .9f;
    }

    private void OnMouseUp()
    {
        transform.localScale = originalSize;
        // PromoNotif 0 keeps the sprite hidden across restarts until the next rotation sets it
        // back to 1.
        EncryptedPlayerPrefs.SetInt("PromoNotif", 0);
        transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        StartCoroutine(ActivateBanner());
    }

    /// <summary>
    /// On resume the stored deadline is reloaded and the tick restarted. CancelInvoke comes first
    /// so a second repeating CountDown does not stack, and the 0 s delay applies clock changes from
    /// the pause at once.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == false)
        {
            actualDate = DateTime.Now;
            changeDay = DateTime.Parse(EncryptedPlayerPrefs.GetString("ChangeDayPromo"), CultureInfo.InvariantCulture);
            CancelInvoke("CountDown");
            InvokeRepeating("CountDown", 0f, 1f);
        }
    }
}
