/*
 * Loads, shows and hides AdMob banners, interstitials and one rewarded video, and forwards the
 * SDK's ad events to registered listeners. Banners and interstitials live in a static registry
 * keyed by ad unit ID; they are created, and start loading, on the first load call for that ID,
 * and listeners can attach only after that. A show request queues a coroutine that waits until the
 * ad reports loaded and then shows it; only one such show can be pending at a time. A shown
 * interstitial is replaced at once by a freshly loading one under the same ID. The rewarded video
 * is a single shared wrapper that loads on demand and shows itself as soon as the load finishes.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System.Collections.Generic;

public class ADMobConnect
{
   

    /// <summary>
    /// Listener contract; every callback receives the Advertising wrapper that raised the event as
    /// its first argument, not the SDK object that sent it.
    /// </summary>
    public interface IADMobEvent
    {
        void onAdLoaded(Advertising _object, System.EventArgs _event);
        void onAdFailedToLoad(Advertising _object, AdFailedToLoadEventArgs _event);
        void onAdOpening(Advertising _object, System.EventArgs _event);
        void onAdClosed(Advertising _object, System.EventArgs _event);
        void onAdLeavingApplication(Advertising _object, System.EventArgs _event);
        void onAdStarted(Advertising _object, System.EventArgs _event);
        void onAdRewarded(Advertising _object, Reward _event);
    }
    
    /// <summary>
    /// Registry of banners and interstitials keyed by ad unit ID, holding at most one wrapper per
    /// ID; the rewarded video is kept apart in vVideo.
    /// </summary>
    static rennotia.Map<string, Advertising> vAdvertisings = new rennotia.Map<string, Advertising>();

    /// <summary>
    /// Creates a banner and starts its ad request straight away; a repeat call with an ID already
    /// registered is ignored, so only the first call's size and position take effect.
    /// </summary>
    public static void onLoadAdMobBanner(string _productID, AdSize _size, AdPosition _pos)
    {
        if (DevicePluginStream.shared() == null)
        {
            return;
        }

        // Only a missing ID creates a wrapper; does nothing when DevicePluginStream.shared() is
        // null, so no ad is registered in that case.
        if (false == vAdvertisings.isExist(_productID))
        {
            var loBanner = new Banner();
            loBanner.onLoadAdMobBanner(_productID, _size, _pos);
            vAdvertisings.push(_productID, loBanner);
        }
    }

    /// <summary>
    /// Same rules as the banner load; onShow also calls this to put a fresh interstitial in place
    /// of one that has just been shown.
    /// </summary>
    public static void onLoadAdMobInterstitial(string _productID)
    {
        if (DevicePluginStream.shared() == null)
        {
            return;
        }

        if (false == vAdvertisings.isExist(_productID))
        {
            var loInterstitialAd = new Interstitial();
            loInterstitialAd.onLoadAdMobInterstitialAd(_productID);
            vAdvertisings.push(_productID, loInterstitialAd);
        }
    }

    /// <summary>
    /// Returns silently for an unregistered ID, so a listener must be connected after the matching
    /// load call.
    /// </summary>
    public static void onConnect(string _productID, IADMobEvent _iADMobEvent)
    {
        if (false == vAdvertisings.isExist(_productID))
        {
            return;
        }

        vAdvertisings.get(_productID).connect(_iADMobEvent);
    }

    public static void onDisconnect(string _productID, IADMobEvent _iADMobEvent)
    {
        if (false == vAdvertisings.isExist(_productID))
        {
            return;
        }

        vAdvertisings.get(_productID).disconnect(_iADMobEvent);
    }

    /// <summary>
    /// Ad whose show coroutine is still pending; while it is set, every onShow(string) call returns
    /// false, and the coroutine clears it when it ends.
    /// </summary>
    static Advertising vCacheAdvertising = null;
    /// <summary>
    /// Returns true once a show has been queued, not once the ad is on screen; returns false for an
    /// unknown ID or while another show is pending.
    /// </summary>
    public static bool onShow(string _productID)
    {
        if (vCacheAdvertising != null)
        {
            return false;
        }        

        Advertising loAdvertising = vAdvertisings.get(_productID);

        if (loAdvertising == null)
        {
            return false;
        }

        // The assignment inside the argument sets vCacheAdvertising before the coroutine is
        // created and handed to EventActionMgr, so a second call made straight afterwards is
        // refused.
        EventActionMgr.eventPush(EventAction.createCoroutine(onShow(vCacheAdvertising = loAdvertising), null));
        // The queued coroutine keeps its reference to the old interstitial and still shows it. The
        // new interstitial starts with an empty listener list, so listeners that should get events
        // from the next ad must connect again.
        if (loAdvertising is Interstitial)
        {
            vAdvertisings.remove(_productID);
            onLoadAdMobInterstitial(_productID);
        }

        return true;
    }

    /// <summary>
    /// Yields one frame at a time until the ad reports loaded, then shows it. vCacheAdvertising
    /// stays set until the ad has loaded and been shown, or until a null ad is passed.
    /// </summary>
    public static IEnumerator onShow(Advertising _advertising)
    {
        // The outer loop runs once; break sends both the null case and the shown case to the reset
        // at the end.
        while (true)
        {
            if(null == _advertising)
            {
                break;
            }
            while(false == _advertising.isLoadDone)
            {
                yield return null;
            }
            _advertising.onShow();
            break;
        }
        vCacheAdvertising = null;
    }

    /// <summary>
    /// Returns false for an unknown ID or for an ad that has not finished loading; otherwise passes
    /// the hide on to the wrapper and returns true.
    /// </summary>
    public static bool onHide(string _productID)
    {
        Advertising loAdvertising = vAdvertisings.get(_productID);

        if (loAdvertising == null)
        {
            return false;
        }

        if (false == loAdvertising.isLoadDone)
        {
            return false;
        }

        loAdvertising.onHide();
        return true;
    }

    /// <summary>
    /// Single video wrapper shared by all product IDs; the ID is only supplied when a load starts.
    /// </summary>
    static Video vVideo = new Video();

    /// <summary>
    /// The first call subscribes to the SDK's video singleton, and later calls return at once from
    /// that step. Returns false while an earlier request is outstanding. Otherwise it starts a
    /// load, and the video is shown from onAdLoaded, so true means only that the request has begun.
    /// </summary>
    public static bool onShowVideo(string _productID)
    {
        vVideo.onLoadAdMobVideo();
        if (true == vVideo.isLoading)
        {
            return false;
        }

        vVideo.onShow(_productID);
        return true;
    }

    /// <summary>
    /// Connects to the shared video wrapper directly, so unlike onConnect this works before any
    /// video load.
    /// </summary>
    public static void onConnectVideo(IADMobEvent _iADMobEvent)
    {
        vVideo.connect(_iADMobEvent);
    }

    public static void onDisconnectVideo(IADMobEvent _iADMobEvent)
    {
        vVideo.disconnect(_iADMobEvent);
    }

    /// <summary>
    /// Base wrapper that keeps the listener list and relays SDK events to it. Subclasses own the
    /// SDK object and override isLoadDone, onShow and onHide.
    /// </summary>
    public class Advertising
    {        
        /// <summary>
        /// Listener list that never holds null or duplicates: connect rejects both, and disconnect
        /// ignores a listener that is not in the list.
        /// </summary>
        rennotia.Vector<IADMobEvent> vADMobEvents = new rennotia.Vector<IADMobEvent>();
        protected string vProductID = string.Empty;

        public virtual void connect(IADMobEvent _iADMobEvent)
        {
            if (null == _iADMobEvent)
            {
                return;
            }

            if (true == vADMobEvents.isExist(_iADMobEvent))
            {
                return;
            }

            vADMobEvents.push(_iADMobEvent);
        }

        public virtual void disconnect(IADMobEvent _iADMobEvent)
        {
            if (null == _iADMobEvent)
            {
                return;
            }

            if (false == vADMobEvents.isExist(_iADMobEvent))
            {
                return;
            }

            vADMobEvents.remove(_iADMobEvent);
        }

        /// <summary>
        /// The base wrapper never counts as loaded, so the show coroutine keeps waiting on a plain
        /// Advertising.
        /// </summary>
        public virtual bool isLoadDone
        {
            get { return false; }
        }

        /// <summary>
        /// Subclasses call this first, so vProductID is set before they build the SDK object from
        /// it.
        /// </summary>
        protected virtual void onLoad(string _productID)
        {
            vProductID = _productID;

        }
        public virtual void onShow()
        {

        }

        public virtual void onHide()
        {

        }

        /// <summary>
        /// Each relay loops by index over the current listeners, skips null entries and passes this
        /// wrapper rather than the SDK sender to every listener.
        /// </summary>
        public virtual void onAdLoaded(object _object, System.EventArgs _event)
        {
            for(int i = 0; i < vADMobEvents.count; ++i)
            {
                IADMobEvent lo = vADMobEvents.get(i);
                if (null == lo)
                {
                    continue;
                }

                lo.onAdLoaded(this, _event);
            }
            
        }

        public virtual void onAdFailedToLoad(object _object, AdFailedToLoadEventArgs _event)
        {
            for (int i = 0; i < vADMobEvents.count; ++i)
            {                
                IADMobEvent lo = vADMobEvents.get(i);
                if (null == lo)
                {
                    continue;
                }

                lo.onAdFailedToLoad(this, _event);
            }
        }

        public virtual void onAdOpening(object _object, System.EventArgs _event)
        {
            for (int i = 0; i < vADMobEvents.count; ++i)
            {
                IADMobEvent lo = vADMobEvents.get(i);
                if (null == lo)
                {
                    continue;
                }

                lo.onAdOpening(this, _event);
            }
        }

        public virtual void onAdClosed(object _object, System.EventArgs _event)
        {
            for (int i = 0; i < vADMobEvents.count; ++i)
            {
                IADMobEvent lo = vADMobEvents.get(i);
                if (null == lo)
                {
                    continue;
                }

                lo.onAdClosed(this, _event);
            }
        }

        public virtual void onAdLeavingApplication(object _object, System.EventArgs _event)
        {
            for (int i = 0; i < vADMobEvents.count; ++i)
            {
                IADMobEvent lo = vADMobEvents.get(i);
                if (null == lo)
                {
                    continue;
                }

                lo.onAdLeavingApplication(this, _event);
            }
        }

        public virtual void onAdStarted(object _object, System.EventArgs _event)
        {
            for (int i = 0; i < vADMobEvents.count; ++i)
            {
                IADMobEvent lo = vADMobEvents.get(i);
                if (null == lo)
                {
                    continue;
                }

                lo.onAdStarted(this, _event);
            }
        }

        public virtual void onAdRewarded(object _object, Reward _event)
        {
            for (int i = 0; i < vADMobEvents.count; ++i)
            {
                IADMobEvent lo = vADMobEvents.get(i);
                if (null == lo)
                {
                    continue;
                }

                lo.onAdRewarded(this, _event);
            }
        }
    }

    /// <summary>
    /// Banner wrapper; its loaded state comes from the SDK's load events rather than from a query
    /// to the SDK.
    /// </summary>
    public class Banner : Advertising
    {

        BannerView vBannerView;
        AdPosition vAdPosition = AdPosition.Bottom;
        AdSize vAdSize;
        /// <summary>
        /// True after a loaded event and false again after a failed load, so a later failure hides
        /// the banner from isLoadDone.
        /// </summary>
        bool vIsLoadDone;

        public override bool isLoadDone
        {
            get
            {
                if (null == vBannerView)
                {
                    return false;
                }

                return vIsLoadDone;
            }
        }
        /// <summary>
        /// Size and position are stored before onLoad because onLoad reads those fields to build
        /// the BannerView; a second call on the same wrapper returns without reloading.
        /// </summary>
        public void onLoadAdMobBanner(string _productID, AdSize _size, AdPosition _pos)
        {
            if (null != vBannerView)
            {
                return;
            }
            vAdSize = _size;
            vAdPosition = _pos;
            onLoad(_productID);
        }


        protected override void onLoad(string _productID)
        {
            if (null != vBannerView)
            {
                return;
            }

            base.onLoad(_productID);

            var loBanner = new BannerView(vProductID, vAdSize, vAdPosition);

            // Handlers are attached before LoadAd so that the result of this first request reaches
            // the overrides below.
            loBanner.OnAdLoaded += onAdLoaded;
            loBanner.OnAdFailedToLoad += onAdFailedToLoad;
            loBanner.OnAdOpening += onAdOpening;
            loBanner.OnAdClosed += onAdClosed;
            loBanner.OnAdLeavingApplication += onAdLeavingApplication;

            var request = new AdRequest.Builder()
                .Build();

            loBanner.LoadAd(request);
            
            // The view is stored only after the request has been issued; isLoadDone needs both a
            // view and a loaded event.
            vBannerView = loBanner;            
        }

        /// <summary>
        /// Shows only after a successful load; until then the call does nothing.
        /// </summary>
        public override void onShow()
        {
            if (false == isLoadDone)
            {
                return;
            }
            vBannerView.Show();
        }

        public override void onHide()
        {
            if (false == isLoadDone)
            {
                return;
            }
            vBannerView.Hide();
        }

        /// <summary>
        /// The flag is set before the listeners run, so a listener that checks isLoadDone inside
        /// onAdLoaded already sees true.
        /// </summary>
        public override void onAdLoaded(object _object, System.EventArgs _event)
        {
            vIsLoadDone = true;
            base.onAdLoaded(_object, _event);
        }
        public override void onAdFailedToLoad(object _object, AdFailedToLoadEventArgs _event)
        {
            vIsLoadDone = false;
            base.onAdFailedToLoad(_object, _event);
        }
        public override void onAdOpening(object _object, System.EventArgs _event)
        {
            base.onAdOpening(_object, _event);
        }

        public override void onAdClosed(object _object, System.EventArgs _event)
        {
            base.onAdClosed(_object, _event);
        }

        public override void onAdLeavingApplication(object _object, System.EventArgs _event)
        {
            base.onAdLeavingApplication(_object, _event);
        }

        public override void onAdStarted(object _object, System.EventArgs _event)
        {
            base.onAdStarted(_object, _event);
        }

        public override void onAdRewarded(object _object, Reward _event)
        {
            base.onAdRewarded(_object, _event);
        }
    }

    /// <summary>
    /// Interstitial wrapper; its loaded state is read from the SDK's IsLoaded on each access.
    /// </summary>
    public class Interstitial : Advertising
    {
        InterstitialAd vInterstitialAd;

        public override bool isLoadDone
        {
            get
            {
                if (null == vInterstitialAd)
                {
                    return false;
                }

                return vInterstitialAd.IsLoaded();
            }
        }

        /// <summary>
        /// Each wrapper requests its ad once; a new interstitial needs a new wrapper, which is what
        /// onShow creates.
        /// </summary>
        public void onLoadAdMobInterstitialAd(string _productID)
        {
            if (null != vInterstitialAd)
            {
                return;
            }
            onLoad(_productID);
          
        }

        protected override void onLoad(string _productID)
        {
            if (null != vInterstitialAd)
            {
                return;
            }

            base.onLoad(_productID);

            // Built from the ad unit ID that base.onLoad stored, with the handlers attached before
            // the request is sent.
            InterstitialAd lo = new InterstitialAd(vProductID);
            lo.OnAdLoaded += onAdLoaded;
            lo.OnAdFailedToLoad += onAdFailedToLoad;
            lo.OnAdOpening += onAdOpening;
            lo.OnAdClosed += onAdClosed;
            lo.OnAdLeavingApplication += onAdLeavingApplication;
         
            AdRequest loAdRequest = new AdRequest.Builder().
                Build();
  
            lo.LoadAd(loAdRequest);
            vInterstitialAd = lo;
        }

        /// <summary>
        /// Shows only when the SDK reports the ad as loaded.
        /// </summary>
        public override void onShow()
        {
            if (false == isLoadDone)
            {
                return;
            }

            vInterstitialAd.Show();

        }

        public override void onHide()
        {
            if (false == isLoadDone)
            {
                return;
            }
        }

        public override void onAdLoaded(object _object, System.EventArgs _event)
        {
            base.onAdLoaded(_object, _event);
        }

        public override void onAdFailedToLoad(object _object, AdFailedToLoadEventArgs _event)
        {
            base.onAdFailedToLoad(_object, _event);
        }

        public override void onAdOpening(object _object, System.EventArgs _event)
        {
            base.onAdOpening(_object, _event);
        }

        public override void onAdClosed(object _object, System.EventArgs _event)
        {
            base.onAdClosed(_object, _event);
        }

        public override void onAdLeavingApplication(object _object, System.EventArgs _event)
        {
            base.onAdLeavingApplication(_object, _event);
        }
    }

    /// <summary>
    /// Rewarded video wrapper over the SDK's RewardBasedVideoAd singleton; a non-null vAdRequest
    /// marks a request that has not yet ended in a close or reward.
    /// </summary>
    public class Video : Advertising
    {
        RewardBasedVideoAd vRewardBasedVideoAd;
        AdRequest vAdRequest = null;

        public override bool isLoadDone
        {
            get
            {
                if (null == vRewardBasedVideoAd)
                {
                    return false;
                }

                return vRewardBasedVideoAd.IsLoaded();
            }
        }

        /// <summary>
        /// True from the moment onShow(string) builds a request until onAdClosed or onAdRewarded
        /// clears it.
        /// </summary>
        public bool isLoading
        {
            get
            {
                if (vAdRequest != null)
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// The null check lets this run once per wrapper, so repeated onShowVideo calls do not
        /// attach the handlers again and listeners are not called twice per event.
        /// </summary>
        public void onLoadAdMobVideo()
        {            
            if (null != vRewardBasedVideoAd)
            {
                return;
            }
            vRewardBasedVideoAd = RewardBasedVideoAd.Instance;
            vRewardBasedVideoAd.OnAdLoaded += onAdLoaded;
            vRewardBasedVideoAd.OnAdFailedToLoad += onAdFailedToLoad;
            vRewardBasedVideoAd.OnAdOpening += onAdOpening;
            vRewardBasedVideoAd.OnAdStarted += onAdStarted;
            vRewardBasedVideoAd.OnAdRewarded += onAdRewarded;
            vRewardBasedVideoAd.OnAdClosed += onAdClosed;
            vRewardBasedVideoAd.OnAdLeavingApplication += onAdLeavingApplication;
        }

        protected override void onLoad(string _productID)
        {
            if (null != vAdRequest)
            {
                return;
            }

            base.onLoad(_productID);

            vRewardBasedVideoAd = RewardBasedVideoAd.Instance;                        
        }

        public override void onShow()
        {            
        }

        /// <summary>
        /// Returns at once while a request is outstanding; otherwise it builds a request and starts
        /// the load, and the video is shown later in onAdLoaded.
        /// </summary>
        public void onShow(string _productID)
        {
            if (null != vAdRequest)
            {
                return;
            }
      

            if (null == vAdRequest)
            {
                vAdRequest = new AdRequest.Builder().                                        
                    Build();
            }

            vAdRequest = new AdRequest.Builder().                       
                        Build();

     

            // Needs vRewardBasedVideoAd to be set, which onShowVideo ensures by calling
            // onLoadAdMobVideo first.
            vRewardBasedVideoAd.LoadAd(vAdRequest, _productID);
        }

        public override void onHide()
        {
            
        }

        /// <summary>
        /// Listeners are told about the load before the video is shown, so loading and showing
        /// happen as one step started by onShowVideo.
        /// </summary>
        public override void onAdLoaded(object _object, System.EventArgs _event)
        {
            base.onAdLoaded(_object, _event);
            vRewardBasedVideoAd.Show();
        }

        public override void onAdFailedToLoad(object _object, AdFailedToLoadEventArgs _event)
        {
            base.onAdFailedToLoad(_object, _event);
        }

        public override void onAdOpening(object _object, System.EventArgs _event)
        {
            base.onAdOpening(_object, _event);
        }

        /// <summary>
        /// Clearing the request after the listeners have run lets the next onShowVideo call start a
        /// new load.
        /// </summary>
        public override void onAdClosed(object _object, System.EventArgs _event)
        {
            base.onAdClosed(_object, _event);

            vAdRequest = null;
          
        }

        public override void onAdLeavingApplication(object _object, System.EventArgs _event)
        {
            base.onAdLeavingApplication(_object, _event);
        }

        public override void onAdStarted(object _object, System.EventArgs _event)
        {
            base.onAdStarted(_object, _event);
        }

        /// <summary>
        /// A reward also clears the request, so a new load can start once the reward has been
        /// granted, even before the close event.
        /// </summary>
        public override void onAdRewarded(object _object, Reward _event)
        {
            base.onAdRewarded(_object, _event);
            vAdRequest = null;
        }
    }
}
