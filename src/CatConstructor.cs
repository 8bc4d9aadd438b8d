using System.Collections.Generic;
using UnityEngine;

public class CatConstructor : MonoBehaviour
{
    public int catBuild;

    public SpriteRenderer[] actualCatBody;

    public List<Cats> cats = new List<Cats>();

    public Sprite[] rodSprites;
    public Sprite[] reelSprites;

    public Gradient[] lineColors;

    public MiniGame1 miniGame;

    void Start()
    {
        EncryptedPlayerPrefs.Init();

        // ExtraSlot values other than 0, 1 and 2 build nothing.
        if (EncryptedPlayerPrefs.GetInt("ExtraSlot") == 0)
        {
            if (catBuild == 1)
            {
                BuildCat();
            }
        }
        else if (EncryptedPlayerPrefs.GetInt("ExtraSlot") == 1)
        {
            if (catBuild == 1)
            {
                BuildCat();
            }
            else if (catBuild == 2)
            {
                BuildCat();
            }
        }
        else if (EncryptedPlayerPrefs.GetInt("ExtraSlot") == 2)
        {
            if (catBuild == 1)
            {
                BuildCat();
            }
            else if (catBuild == 2)
            {
                BuildCat();
            }
            else if (catBuild == 3)
            {
                BuildCat();
            }
        }
    }

    public void BuildCat()
    {
        // Once Tutorial equals 9, each unlocked slot with no rod key or a value of 0 or less gets
        // rod 1, so the lookups below have a valid 1-based selection.
        if (EncryptedPlayerPrefs.GetInt("Tutorial") == 9)
        {
            for (int i = 0; i < (EncryptedPlayerPrefs.GetInt("ExtraSlot") + 1); i++)
            {
                if (EncryptedPlayerPrefs.HasKey("SlotSelectedRod" + (i + 1)) == false || EncryptedPlayerPrefs.GetInt("SlotSelectedRod" + (i + 1)) <= 0)
                {
                    EncryptedPlayerPrefs.SetInt("SlotSelectedRod" + (i + 1), 1);
                }
            }
        }

        // Rod, reel and line are equipped only for slots that have an IdleTime key; otherwise
        // those parts are left as they are.
        if (EncryptedPlayerPrefs.HasKey("IdleTime" + catBuild) == true)
        {
            // SlotSelectedRod is 1-based, so rod 1 maps to rodSprites[0] and reelSprites[0].
            actualCatBody[0].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = rodSprites[EncryptedPlayerPrefs.GetInt("SlotSelectedRod" + catBuild) - 1];
            actualCatBody[0].transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = reelSprites[EncryptedPlayerPrefs.GetInt("SlotSelectedRod" + catBuild) - 1];
            actualCatBody[0].transform.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
            actualCatBody[0].transform.GetChild(9).GetChild(3).GetComponent<SpriteRenderer>().enabled = true;
            actualCatBody[0].transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<LineRenderer>().colorGradient = lineColors[EncryptedPlayerPrefs.GetInt("SlotSelectedLine" + catBuild) - 1];
        }

        for (int i = 1; i < 4; i++)
        {
            if (EncryptedPlayerPrefs.GetInt("Slot" + i + "Rod6") == 0 && EncryptedPlayerPrefs.GetInt("SlotSelectedRod" + i) == 6)
            {
                EncryptedPlayerPrefs.SetInt("Slot" + i + "Rod6", 1);
            }
            if (EncryptedPlayerPrefs.GetInt("Slot" + i + "Line6") == 0 && EncryptedPlayerPrefs.GetInt("SlotSelectedLine" + i) == 6)
            {
                EncryptedPlayerPrefs.SetInt("Slot" + i + "Line6", 1);
            }
        }

        // CatSelected is 1-based, e.g. 3 reads cats[2]; actualCatBody elements 2 and 3 are not
        // assigned and keep their current sprites.
        actualCatBody[0].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].body;
        actualCatBody[1].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].leftArm;
        actualCatBody[4].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].leftLegFlexed;
        actualCatBody[5].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].leftLegStraight;
        actualCatBody[6].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].tail;
        actualCatBody[7].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].TailStraight;
        actualCatBody[8].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].head;
        actualCatBody[9].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].leftEar;
        actualCatBody[10].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].rightEar;
        actualCatBody[11].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].eyeLeft;
        actualCatBody[12].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].pupilLeft;
        actualCatBody[13].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].eyelashesLeft;
        actualCatBody[14].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].blinkLeft;
        actualCatBody[15].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].eyebrowLeft;
        actualCatBody[16].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].eyeRight;
        actualCatBody[17].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].pupilRight;
        actualCatBody[18].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].eyelashesRight;
        actualCatBody[19].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].blinkRight;
        actualCatBody[20].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].eyebrowRight;
        actualCatBody[21].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].mouthIdle;
        actualCatBody[22].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].nose;
        actualCatBody[23].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].eyes9;
        actualCatBody[24].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].helmetFront;
        actualCatBody[25].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].helmetBack;
        actualCatBody[26].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].glasses;
        actualCatBody[27].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].goldenHair;
        actualCatBody[28].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].eyebrowLeft8;
        actualCatBody[29].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].eyebrowRight8;
        actualCatBody[30].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].rightArm;
        actualCatBody[31].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].rightLegFlexed;
        actualCatBody[32].sprite = cats[EncryptedPlayerPrefs.GetInt("CatSelected" + catBuild) - 1].rightLegStraight;       

        // Only rigs whose parent name contains "Puppet" get a face that depends on bait and
        // climate; every other rig gets "o,D".
        if (transform.parent.name.Contains("Puppet"))
        {
            // "o,D" is chosen for climate 7 or 8, bait 7, bait 0, bait -1, or bait equal to
            // climate, and "Ò,c" otherwise. For example, bait 3 with climate 5 gives "Ò,c", and
            // bait 5 with climate 5 gives "o,D".
            if (EncryptedPlayerPrefs.GetInt("ActualClimate") == 7 || EncryptedPlayerPrefs.GetInt("ActualClimate") == 8 || EncryptedPlayerPrefs.GetInt("SelectedBait" + catBuild) == 7 || EncryptedPlayerPrefs.GetInt("SelectedBait" + catBuild) == 0)
            {
                actualCatBody[0].GetComponent<MissedTapCat>().BuildCatFace("o,D");
            }
            else if (EncryptedPlayerPrefs.GetInt("SelectedBait" + catBuild) == EncryptedPlayerPrefs.GetInt("ActualClimate"))
            {
                actualCatBody[0].GetComponent<MissedTapCat>().BuildCatFace("o,D");
            }
            else if ((EncryptedPlayerPrefs.GetInt("SelectedBait" + catBuild) == -1))
            {
                actualCatBody[0].GetComponent<MissedTapCat>().BuildCatFace("o,D");
            }
            else
            {
                actualCatBody[0].GetComponent<MissedTapCat>().BuildCatFace("Ò,c");
            }
        }
        else
        {
            actualCatBody[0].GetComponent<MissedTapCat>().BuildCatFace("o,D");
        }
    }

    /// <summary>
    /// Relays the jump-end notification to miniGame, which must be assigned for this call to
    /// succeed.
    /// </summary>
    void JumpEnded()
    {
        miniGame.JumpEnded();
    }
}
