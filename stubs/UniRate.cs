// Stand-in for the UniRate rate-this-app package: opens the app's store page.
using UnityEngine;

public class UniRate
{
    const string appId = "com.example.app";

    static UniRate instance;

    public static UniRate Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UniRate();
            }
            return instance;
        }
    }

    public void OpenRatePage()
    {
        Application.OpenURL("market://details?id=" + appId);
    }
}
