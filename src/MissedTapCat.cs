using UnityEngine;

/// <summary>
/// Sets the cat's face. A face code is the eyes and the mouth around a comma, such as "o,D"
/// (content) or "Ò,c" (displeased).
/// </summary>
public class MissedTapCat : MonoBehaviour
{
    public SpriteRenderer[] eyes;
    public SpriteRenderer mouth;
    public Sprite[] eyeSprites;
    public Sprite[] mouthSprites;

    /// <summary>
    /// Shows the eye sprite named as the part before the comma on every eye, and the mouth sprite
    /// named as the part after it on the mouth.
    /// </summary>
    public void BuildCatFace(string face)
    {
        string[] parts = face.Split(',');

        for (int i = 0; i < eyeSprites.Length; i++)
        {
            if (eyeSprites[i].name == parts[0])
            {
                for (int k = 0; k < eyes.Length; k++)
                {
                    eyes[k].sprite = eyeSprites[i];
                }
            }
        }

        for (int i = 0; i < mouthSprites.Length; i++)
        {
            if (mouthSprites[i].name == parts[1])
            {
                mouth.sprite = mouthSprites[i];
            }
        }
    }
}
