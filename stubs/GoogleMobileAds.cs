// Stand-in for the Google Mobile Ads service: a rewarded video that loads at once, unless offline, and is watched to the end.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Console.WriteLine("Ads initialized: " + appId);
        }
    }

    public class RewardBasedVideoAd
    {
        static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

        bool loaded;

        RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance
        {
            get { return instance; }
        }

// The stand-in never leaves the app.
#pragma warning disable 0067
        public event EventHandler<EventArgs> OnAdLoaded, OnAdLeavingApplication, OnAdClosed;
#pragma warning restore 0067
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Unlike the SDK, which fetches the ad over the network and raises OnAdLoaded or
        /// OnAdFailedToLoad later, this stub decides at once from internetReachability and raises
        /// the event inside LoadAd.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            Console.WriteLine("Ad requested: " + adUnitId);
            loaded = UnityEngine.Application.internetReachability != UnityEngine.NetworkReachability.NotReachable;
            if (loaded)
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Network error" });
        }

        /// <summary>
        /// Here Show plays nothing: it raises OnAdClosed at once and raises no reward event.
        /// </summary>
        public void Show()
        {
            if (!loaded)
            {
                Console.WriteLine("No ad is loaded");
                return;
            }
            Console.WriteLine("Ad shown");
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class AdRequest
    {
        readonly List<string> testDevices;

        AdRequest(List<string> testDevices)
        {
            this.testDevices = testDevices;
        }

        public class Builder
        {
            readonly List<string> testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest(new List<string>(testDevices));
            }
        }
    }
}

namespace GoogleMobileAds.Api.Mediation.UnityAds
{
    public static class UnityAds
    {
        static bool consent;

        public static void SetGDPRConsentMetaData(bool consent)
        {
            UnityAds.consent = consent;
        }
    }
}
