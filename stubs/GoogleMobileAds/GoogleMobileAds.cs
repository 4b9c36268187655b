// Stand-in for the Google Mobile Ads SDK (AdMob): banners, interstitials and rewarded videos load at once and are shown to the end.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            /// <summary>
            /// This builder ignores test devices and keywords, whereas the SDK adds them to the
            /// request.
            /// </summary>
            public Builder AddTestDevice(string id) { return this; }
            public Builder AddKeyword(string word) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize SmartBanner = new AdSize(0, 0);
        public AdSize(int width, int height) { Width = width; Height = height; }
        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public bool visible { get; private set; }
        /// <summary>
        /// A banner load always succeeds here, so OnAdFailedToLoad never fires. The real SDK loads
        /// over the network and can fail.
        /// </summary>
        public void LoadAd(AdRequest request) { PlayerLoop.post(() => { if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty); }); }
        public void Show() { visible = true; }
        public void Hide() { visible = false; }
        public void Destroy() { visible = false; }
    }

    public class InterstitialAd
    {
        // how many interstitials were shown, as the phone's screen would tell
        public static int shownCount { get; private set; }
        private bool vLoaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        public InterstitialAd(string adUnitId) { }
        /// <summary>
        /// Loading finishes inside the call here, so OnAdLoaded fires before LoadAd returns. The
        /// real SDK raises it later, or raises OnAdFailedToLoad instead.
        /// </summary>
        public void LoadAd(AdRequest request) { vLoaded = true; if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty); }
        public bool IsLoaded() { return vLoaded; }
        public void Show()
        {
            if (!vLoaded) return;
            vLoaded = false;
            shownCount++;
            Debug.Log("AdMob interstitial shown");
            if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
            PlayerLoop.post(() => { if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty); });
        }
        public void Destroy() { vLoaded = false; }
    }

    public class RewardBasedVideoAd
    {
        static readonly RewardBasedVideoAd gInstance = new RewardBasedVideoAd();
        private bool vLoaded;
        private string vAdUnitId;
        public static RewardBasedVideoAd Instance { get { return gInstance; } }
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        public void LoadAd(AdRequest request, string adUnitId)
        {
            vAdUnitId = adUnitId;
            PlayerLoop.post(() => { vLoaded = true; if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty); });
        }
        public bool IsLoaded() { return vLoaded; }
        public void Show()
        {
            if (!vLoaded) return;
            vLoaded = false;
            PlayerLoop.post(() =>
            {
                if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
                if (OnAdStarted != null) OnAdStarted(this, EventArgs.Empty);
                // The reward's type is the ad unit id and its amount is 1, whereas AdMob gives the
                // type and amount configured for the unit.
                if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = vAdUnitId, Amount = 1 });
                if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
            });
        }
    }
}
