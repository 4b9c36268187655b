// Stand-in for the AdColony SDK: configures at once with every zone, each interstitial loads at once and is watched to the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdColony
{
    public enum AdOrientationType { AdColonyOrientationPortrait, AdColonyOrientationLandscape, AdColonyOrientationAll }
    public enum AdsIAPEngagementType { AdColonyIAPEngagementEndCard, AdColonyIAPEngagementOverlay }

    public class AppOptions
    {
        public string UserId { get; set; }
        public AdOrientationType AdOrientation { get; set; }
    }

    public class AdOptions
    {
        public bool ShowPrePopup { get; set; }
        public bool ShowPostPopup { get; set; }
    }

    public class Zone
    {
        public string Identifier { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class InterstitialAd
    {
        public string ZoneId { get; set; }
        public bool Expired { get; set; }
    }

    public static class Ads
    {
        public static GameObject SharedGameObject { get; private set; }
        // how many ads were shown, as the phone's screen would tell
        public static int shownCount { get; private set; }
        public static event Action<List<Zone>> OnConfigurationCompleted;
        public static event Action<InterstitialAd> OnRequestInterstitial;
        public static event Action<string> OnRequestInterstitialFailedWithZone;
        public static event Action OnRequestInterstitialFailed;
        public static event Action<InterstitialAd> OnOpened;
        public static event Action<InterstitialAd> OnClosed;
        public static event Action<InterstitialAd> OnExpiring;
        public static event Action<InterstitialAd, string, AdsIAPEngagementType> OnIAPOpportunity;
        public static event Action<string, bool, string, int> OnRewardGranted;
        public static event Action<string, string> OnCustomMessageReceived;

        public static void Configure(string appId, AppOptions options, params string[] zoneIds)
        {
            if (SharedGameObject == null) SharedGameObject = new GameObject("AdColony");
            List<Zone> zones = new List<Zone>();
            foreach (string z in zoneIds) zones.Add(new Zone { Identifier = z });
            PlayerLoop.post(() => { if (OnConfigurationCompleted != null) OnConfigurationCompleted(zones); });
        }

        public static void RequestInterstitialAd(string zoneId, AdOptions options)
        {
            // A request always succeeds here, so OnRequestInterstitialFailed and
            // OnRequestInterstitialFailedWithZone never fire, whereas the real SDK can fail when
            // no ad is available.
            PlayerLoop.post(() => { if (OnRequestInterstitial != null) OnRequestInterstitial(new InterstitialAd { ZoneId = zoneId }); });
        }

        public static void ShowAd(InterstitialAd ad)
        {
            shownCount++;
            Debug.Log("AdColony ad shown: " + ad.ZoneId);
            PlayerLoop.post(() =>
            {
                if (OnOpened != null) OnOpened(ad);
                // Every shown ad grants a reward named "reward" worth 1 here, whatever the zone.
                // The real SDK grants rewards only for zones set up as rewarded, with their
                // configured amount.
                if (OnRewardGranted != null) OnRewardGranted(ad.ZoneId, true, "reward", 1);
                if (OnClosed != null) OnClosed(ad);
            });
        }
    }
}
