/*
 * Loads and shows rewarded videos through the Google Mobile Ads rewarded-video singleton, setting
 * Unity Ads mediation consent first. Awake initializes the SDK and requests the first ad. The
 * Loaded flag tracks whether an ad is ready and is flipped by the SDK event handlers wired in
 * LoadRewardBasedAd. A new ad is requested after every close and whenever the app resumes, so that
 * one is ready for the next ShowRewardedAd call.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api.Mediation.UnityAds;

public class AdsController : MonoBehaviour
{

    public static int platform;
    public static RewardBasedVideoAd rewardBasedVideoAd;

    string unitID;

    static private AdsController _instance;
    static public AdsController Instance
    {
        get { return _instance; }
        set
        {
            _instance = value;
        }
    }

    static private bool _loaded;
    public static bool Loaded
    {
        get { return _loaded; }
        set
        {
            if (value != _loaded)
            {
                _loaded = value;
            }
        }
    }

    private void Awake()
    {


        // Consent is set before MobileAds.Initialize so that the mediation adapter has it when the
        // SDK starts.
        UnityAds.SetGDPRConsentMetaData(true);
        Instance = this;
        string appId = "ca-app-pub-0000000000000000~0000000000";
        platform = 0;

        unitID = "ca-app-pub-0000000000000000/0000000000"; 

        MobileAds.Initialize(appId);

        LoadRewardBasedAd();
    }

    public void LoadRewardBasedAd()
    {
        // RewardBasedVideoAd.Instance is a shared object, and the static field keeps it for
        // ShowRewardedAd and the reload handlers.
        rewardBasedVideoAd = RewardBasedVideoAd.Instance;
        rewardBasedVideoAd.OnAdLoaded += this.OnAdLoaded;
        rewardBasedVideoAd.OnAdLeavingApplication += this.RewardBasedVideoAd_OnAdLeavingApplication;
        rewardBasedVideoAd.OnAdFailedToLoad += VideoFailedToLoad;
        rewardBasedVideoAd.OnAdClosed += OnAdClosed;

        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("TEST_DEVICE_ID_1")
            .AddTestDevice("TEST_DEVICE_ID_2")
            .AddTestDevice("TEST_DEVICE_ID_3")
            .Build();

        rewardBasedVideoAd.LoadAd(request, unitID);
    }

    private void VideoFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        Loaded = false;
    }

    void OnAdLoaded(object sender, EventArgs e)
    {
        // Loaded becomes true here and false when a load fails or the ad closes or leaves the app.
        Loaded = true;
    }

    /// <summary>
    /// Static and reads the field set in LoadRewardBasedAd, so that method must have run first.
    /// </summary>
    public static void ShowRewardedAd(int ad)
    {
            rewardBasedVideoAd.Show();
    }

    void OnAdClosed(object sender, EventArgs e)
    {
        Loaded = false;
        // Reloading on close keeps a fresh ad queued for the next show.
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("TEST_DEVICE_ID_1")
            .AddTestDevice("TEST_DEVICE_ID_2")
            .Build();

        rewardBasedVideoAd.LoadAd(request, unitID);
    }

    /// <summary>
    /// pause == false means the app has resumed, and the ad is reloaded then.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause == false)
        {
            AdRequest request = new AdRequest.Builder()
                .AddTestDevice("TEST_DEVICE_ID_1")
                .AddTestDevice("TEST_DEVICE_ID_2")
                .Build();

            rewardBasedVideoAd.LoadAd(request, unitID);
        }
    }

    void RewardBasedVideoAd_OnAdLeavingApplication(object sender, EventArgs e)
    {
        Loaded = false;
    }


}
