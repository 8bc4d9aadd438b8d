/*
 * Drives the eight-entry achievement panel from stored progress counters. Awake registers the
 * first instance as the shared Instance and seeds per-achievement tier and MaxLevel keys in
 * EncryptedPlayerPrefs. AchievementProgressLogic then reads two values for each index i: the stat
 * stored under PPAchievements[i] and the tier stored under MasteryAchievement(i+1). It uses row i
 * of the threshold and reward tables to give achievementButtons[i] a claimable, in-progress or
 * finished look. PPAchievements, both tables and achievementButtons are parallel by index, so
 * adding or reordering an achievement means changing all four together.
 */
using UnityEngine;

public class AchievementVerifier : MonoBehaviour
{

    /// <summary>
    /// Full-width scale used by the in-progress bar formula; it is reassigned on every pass, 6.93
    /// at tier 0 and 7 at any later tier.
    /// </summary>
    private float barLength;

    public Material pixelPerfect;

    public Material blackWhite;

    /// <summary>
    /// Turned on when any achievement becomes claimable; nothing in this class turns it back off.
    /// </summary>
    public SpriteRenderer notifLevelButton;

    /// <summary>
    /// Each button is expected to have child 0 holding the bar (child 0) and progress text (child
    /// 1), child 1 holding one marker per tier, and child 2 holding the claim widget with an
    /// Animator, three sprites, a label (child 3) and a reward group (child 4).
    /// </summary>
    public GameObject[] achievementButtons;

    /// <summary>
    /// Stat keys read from EncryptedPlayerPrefs; index i pairs with row i of both tables and with
    /// the MasteryAchievement(i+1) and MaxLevel(i+1) keys.
    /// </summary>
    string[] PPAchievements = { "DaysLogged", "Level", "FishPorcentage", "TotalCapture", "CatCollection", "GearUnlock", "RepairGear", "TotalBait" };
    /// <summary>
    /// Eight rows by five tiers; the column is the current tier. For example, Level (row 1) at tier
    /// 2 needs a stat of 50.
    /// </summary>
    int[,] achievementsValues = new int[,] { { 7, 20, 35, 50, 70 }, { 10, 25, 50, 75, 99 }, { 10, 25, 50, 75, 100 },
    { 25, 75, 150, 400, 900 }, { 2, 4, 6, 8, 9 }, { 3, 7, 15, 24, 36 }, { 1, 5, 25, 50, 100 }, { 50, 100, 200, 350, 500 } };

    /// <summary>
    /// Same shape as achievementsValues and indexed the same way, so Level at tier 2 pays 20 and is
    /// shown as "x20".
    /// </summary>
    int[,] rewardsValues = new int[,] { { 5, 10, 15, 20, 25}, { 5, 10, 20, 35, 50}, { 3, 5, 10, 15, 20},
    {1000, 3000, 5000, 10000, 20000}, {1000, 2000, 3000, 5000, 10000}, {1000, 2000, 3000, 5000, 10000}, {1000, 2000, 3000, 5000, 10000}, {1000, 2000, 3000, 5000, 10000} };

    private Vector3 EmptyBar = new Vector3(7, 0.55f, 1);
    /// <summary>
    /// The bar's x scale counts down toward 0 as progress grows, so x = 0 means complete and x = 7
    /// means empty.
    /// </summary>
    private Vector3 fullBar = new Vector3(0, 0.55f, 1);


    static private AchievementVerifier _instance;
    static public AchievementVerifier Instance
    {
        get { return _instance; }
        set
        {
            if (value != _instance)
            {
                _instance = value;
            }
        }
    }

    private void Awake()
    {

        // Only the first instance becomes Instance; later ones still run the seeding below but do
        // not replace it.
        if (Instance == null)
        {
            Instance = this;
        }

        EncryptedPlayerPrefs.Init();

        // Seeding runs only when slot 1 is missing; the inner HasKey checks keep any existing
        // values in slots 1 to 8.
        if (!EncryptedPlayerPrefs.HasKey("MasteryAchievement1"))
        {
            for (int i = 1; i < 9; i++)
            {
                if (!EncryptedPlayerPrefs.HasKey("MasteryAchievement" + i))
                {
                    EncryptedPlayerPrefs.SetInt("MasteryAchievement" + i, 0);
                }

                if (!EncryptedPlayerPrefs.HasKey("MaxLevel" + i))
                {
                    EncryptedPlayerPrefs.SetInt("MaxLevel" + i, 0);
                }
            }
        }
    }

    public void AchievementProgressLogic()
    {

        // Loop index i is 0-based while the MasteryAchievement and MaxLevel keys are numbered 1 to
        // 8.
        for (int i = 0; i < 8; i++)
        {
            // Tiers 0 to 4 still have a goal; a tier of 5 or more means every tier has been
            // claimed and takes the finished branch.
            if (EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1)) <= 4)
            {
                // Claimable when the stat reaches the current tier's threshold and MaxLevel is 0.
                // For example, TotalCapture at 30 with tier 0 (threshold 25) becomes claimable and
                // sets the price to 1000.
                if (EncryptedPlayerPrefs.GetInt(PPAchievements[i]) >= achievementsValues[i, EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1))] && EncryptedPlayerPrefs.GetInt("MaxLevel" + (i + 1)) == 0)
                {
                    notifLevelButton.enabled = true;
                    achievementButtons[i].transform.GetComponent<BoxCollider2D>().enabled = true;
                    achievementButtons[i].transform.GetChild(0).GetChild(0).localScale = fullBar;
                    achievementButtons[i].transform.GetChild(2).GetComponent<Animator>().SetBool("Toing", true);
                    achievementButtons[i].transform.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().sharedMaterial = pixelPerfect;
                    achievementButtons[i].transform.GetChild(2).GetChild(1).GetComponent<SpriteRenderer>().sharedMaterial = pixelPerfect;
                    achievementButtons[i].transform.GetChild(2).GetChild(2).GetComponent<SpriteRenderer>().sharedMaterial = pixelPerfect;
                    achievementButtons[i].transform.GetChild(2).GetChild(3).GetComponent<EasyFontTextMesh>().Text = LocalizationText.GetText("Claim");
                    // priceAchievement is written only in this claimable branch, so the button's
                    // price always matches the tier that was just reached.
                    achievementButtons[i].transform.GetComponent<AchievementButton>().priceAchievement = rewardsValues[i, EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1))];
                    if (PlayerPrefs.GetInt("language") == 9)
                    {
                        achievementButtons[i].transform.GetChild(2).GetChild(3).GetComponent<EasyFontTextMesh>().Size = 0.23f;
                    }
                    else
                    {
                        achievementButtons[i].transform.GetChild(2).GetChild(3).GetComponent<EasyFontTextMesh>().Size = 0.27f;
                    }
                }
                else
                {
                    // When MaxLevel is nonzero, neither branch runs, so the button keeps its
                    // previous look and only the texts below are refreshed.
                    if (EncryptedPlayerPrefs.GetInt(PPAchievements[i]) < achievementsValues[i, EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1))] && EncryptedPlayerPrefs.GetInt("MaxLevel" + (i + 1)) == 0)
                    {
                        if (EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1)) == 0)
                        {
                            barLength = 6.93f;
                        }
                        else
                        {
                            barLength = 7;
                        }
                        achievementButtons[i].transform.GetComponent<BoxCollider2D>().enabled = false;
                        // The bar scale is barLength - barLength / threshold * stat, clamped to
                        // [0, barLength]. For TotalCapture at tier 0 (threshold 25) with 10
                        // captures, that gives 6.93 - 0.2772 * 10 = 4.158.
                        achievementButtons[i].transform.GetChild(0).GetChild(0).localScale = new Vector3(Mathf.Clamp(barLength - (barLength / achievementsValues[i, EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1))] * EncryptedPlayerPrefs.GetInt(PPAchievements[i])), 0, barLength), 0.55f, 1);
                        achievementButtons[i].transform.GetChild(2).GetComponent<Animator>().SetBool("Toing", false);
                        achievementButtons[i].transform.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().sharedMaterial = blackWhite;
                        achievementButtons[i].transform.GetChild(2).GetChild(1).GetComponent<SpriteRenderer>().sharedMaterial = blackWhite;
                        achievementButtons[i].transform.GetChild(2).GetChild(2).GetComponent<SpriteRenderer>().sharedMaterial = blackWhite;
                        achievementButtons[i].transform.GetChild(2).GetChild(3).GetComponent<EasyFontTextMesh>().Text = LocalizationText.GetText("Locked");
                        // Languages 1, 2 and 6 get the smaller font for the locked label, while
                        // the claim label shrinks only for language 9.
                        if (PlayerPrefs.GetInt("language") == 1 || PlayerPrefs.GetInt("language") == 2 || PlayerPrefs.GetInt("language") == 6)
                        {
                            achievementButtons[i].transform.GetChild(2).GetChild(3).GetComponent<EasyFontTextMesh>().Size = 0.23f;
                        }
                        else
                        {
                            achievementButtons[i].transform.GetChild(2).GetChild(3).GetComponent<EasyFontTextMesh>().Size = 0.27f;
                        }
                    }
                }

                // Index 2 (FishPorcentage) gets a percent suffix, e.g. "40/50%".
                if (i == 2)
                {
                    achievementButtons[i].transform.GetChild(0).GetChild(1).GetComponent<EasyFontTextMesh>().Text = EncryptedPlayerPrefs.GetInt(PPAchievements[i]) + "/" + achievementsValues[i, EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1))] + "%";
                }
                else
                {
                    achievementButtons[i].transform.GetChild(0).GetChild(1).GetComponent<EasyFontTextMesh>().Text = EncryptedPlayerPrefs.GetInt(PPAchievements[i]) + "/" + achievementsValues[i, EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1))];
                }

                // N0 adds group separators for the current culture, so 10000 shows as "x10,000"
                // under en-US.
                achievementButtons[i].transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<EasyFontTextMesh>().Text = "x" + rewardsValues[i, EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1))].ToString("N0");
            }
            else
            {

                // Finished state: the claim label and reward are hidden, and the texts use the
                // last reached tier's column (tier - 1).
                achievementButtons[i].transform.GetComponent<BoxCollider2D>().enabled = false;
                achievementButtons[i].transform.GetChild(0).GetChild(0).localScale = fullBar;
                achievementButtons[i].transform.GetChild(2).GetComponent<Animator>().SetBool("Toing", false);
                achievementButtons[i].transform.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().sharedMaterial = blackWhite;
                achievementButtons[i].transform.GetChild(2).GetChild(1).localPosition = Vector3.zero;
                achievementButtons[i].transform.GetChild(2).GetChild(1).GetComponent<SpriteRenderer>().sharedMaterial = blackWhite;
                achievementButtons[i].transform.GetChild(2).GetChild(2).gameObject.SetActive(false);
                achievementButtons[i].transform.GetChild(2).GetChild(2).GetComponent<SpriteRenderer>().sharedMaterial = blackWhite;
                achievementButtons[i].transform.GetChild(2).GetChild(3).gameObject.SetActive(false);
                achievementButtons[i].transform.GetChild(2).GetChild(4).gameObject.SetActive(false);

                if (i == 2)
                {
                    // For example, Level at tier 5 reads column 4 and shows "stat/99".
                    achievementButtons[i].transform.GetChild(0).GetChild(1).GetComponent<EasyFontTextMesh>().Text = EncryptedPlayerPrefs.GetInt(PPAchievements[i]) + "/" + achievementsValues[i, EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1)) - 1] + "%";
                }
                else
                {
                    achievementButtons[i].transform.GetChild(0).GetChild(1).GetComponent<EasyFontTextMesh>().Text = EncryptedPlayerPrefs.GetInt(PPAchievements[i]) + "/" + achievementsValues[i, EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1)) - 1];
                }

                achievementButtons[i].transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<EasyFontTextMesh>().Text = "x" + rewardsValues[i, EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1)) - 1].ToString("N0");
            }
            // Tints one marker per completed tier, e.g. tier 3 whitens markers 0 to 2; no marker
            // is set back to another colour here.
            for (int k = 0; k < EncryptedPlayerPrefs.GetInt("MasteryAchievement" + (i + 1)); k++)
            {
                achievementButtons[i].transform.GetChild(1).GetChild(k).GetComponent<SpriteRenderer>().color = Color.white;
            }
        }

    }
}
