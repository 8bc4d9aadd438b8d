// Stand-in for the EasyTouch touch-input package: a static touch-start event the host raises with Touch.
using UnityEngine;

public class EasyTouch
{
    public delegate void TouchStartHandler(Gesture gesture);

    public static event TouchStartHandler On_TouchStart;

    /// <summary>
    /// Host call: a first finger touches pickObject at its screen position.
    /// </summary>
    public static void Touch(GameObject pickObject)
    {
        Gesture gesture = new Gesture();
        gesture.pickObject = pickObject;
        gesture.fingerIndex = 0;
        gesture.position = Camera.main.WorldToScreenPoint(pickObject.transform.position);

        TouchStartHandler handler = On_TouchStart;
        if (handler != null)
        {
            handler(gesture);
        }
    }
}

public class Gesture
{
    public GameObject pickObject;
    public int fingerIndex;
    /// <summary>
    /// Screen position of the touch.
    /// </summary>
    public Vector3 position;

    public Vector3 GetTouchToWordlPoint(float z)
    {
        return Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, z));
    }
}
