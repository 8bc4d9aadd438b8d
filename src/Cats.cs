/*
 * Holds the 31 sprites of one cat look as public fields. Scene.BuildCats fills every field by
 * reflection with a sprite named after the look number and the field name, such as "Cat1 tail",
 * and gives each CatConstructor three such sets.
 */
using UnityEngine;

/// <summary>
/// The sprites of one cat, in the order CatConstructor.BuildCat puts them on the body.
/// </summary>
[System.Serializable]
public class Cats
{
    public Sprite body;
    public Sprite leftArm;
    public Sprite leftLegFlexed;
    public Sprite leftLegStraight;
    public Sprite tail;
    /// <summary>
    /// The capital T stays in the built sprite name, as in "Cat2 TailStraight".
    /// </summary>
    public Sprite TailStraight;
    public Sprite head;
    public Sprite leftEar;
    public Sprite rightEar;
    public Sprite eyeLeft;
    public Sprite pupilLeft;
    public Sprite eyelashesLeft;
    public Sprite blinkLeft;
    public Sprite eyebrowLeft;
    public Sprite eyeRight;
    public Sprite pupilRight;
    public Sprite eyelashesRight;
    public Sprite blinkRight;
    public Sprite eyebrowRight;
    public Sprite mouthIdle;
    public Sprite nose;
    public Sprite eyes9;
    public Sprite helmetFront;
    public Sprite helmetBack;
    public Sprite glasses;
    public Sprite goldenHair;
    public Sprite eyebrowLeft8;
    public Sprite eyebrowRight8;
    public Sprite rightArm;
    public Sprite rightLegFlexed;
    public Sprite rightLegStraight;
}
