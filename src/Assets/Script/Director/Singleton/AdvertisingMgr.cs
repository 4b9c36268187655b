/*
 * Sets up ad providers and shows one ad at a time. onInitalize stores a callback, starts Unity Ads
 * and configures AdColony. When AdColony reports its zones, one entry per AdColony zone and then
 * one per Unity zone is listed, and the callback gets true once Unity Ads is initialized, or false
 * at once if no zones came back. onShow takes one listener at a time, locks UI events, tries
 * entries in order until one is ready and shows it with this manager as listener. Each ending path
 * reports to the listener, clears it and unlocks UI events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using AdColony;
using rennotia;
using ADs;
using static UnityAdsConnect;



public class AdvertisingMgr : SingletonObject<AdvertisingMgr>, UnityAdsConnect.IUnityAdsEvent {

    /// <summary>
    /// Listener of the show in progress. While it is non-null, further onShow calls are ignored.
    /// </summary>
    private UnityAdsConnect.IUnityAdsEvent vUnityAdsEvent;

    /// <summary>
    /// Initialization callback; each invocation is followed by clearing it.
    /// </summary>
    private System.Action<bool> vfInitalize;

    private string vUnityProductID = "YOUR_UNITY_ADS_GAME_ID";    
    private string vAdcolonyProductID = "YOUR_ADCOLONY_APP_ID";

    private rennotia.Vector<UnityAdsConnect.Advertising> vAdvertising = new rennotia.Vector<Advertising>();
    /// <summary>
    /// Working queue for one show, filled from vAdvertising and emptied once the search ends.
    /// </summary>
    private rennotia.Vector<UnityAdsConnect.Advertising> vAdvertisingTemp = new rennotia.Vector<Advertising>();

    public AdvertisingMgr() {
        
    }

    public bool isReady {
        get {
            // Gives false when no entries exist, as before configuration completes or after it
            // failed.
            for (int i = 0; i < vAdvertising.count; i++) {
                if (vAdvertising.get(i).isReady) {
                    return true;
                }
            }
            return false;
        }
    }

    public void Awake() {

    }

    public void onInitalize(Action<bool> _caller) {
        vfInitalize = _caller;

        UnityEngine.Advertisements.Advertisement.Initialize(vUnityProductID, false);

        AdColony.Ads.OnConfigurationCompleted += onConfigurationCompleted;
        AppOptions kAppOptions = new AppOptions();
        kAppOptions.UserId = "foo";
        kAppOptions.AdOrientation = AdOrientationType.AdColonyOrientationAll;
        AdColony.Ads.Configure(vAdcolonyProductID , kAppOptions, VidioList.gAdColonyZoneIDs);
    }

    public void onConfigurationCompleted(List<Zone> _zones) {
        // A null or empty zone list counts as a failed configuration, and no entries are created.
        if (null != _zones && _zones.Count > 0) {

            // AdColony entries are pushed first, so onShowUpdate tries them before the Unity
            // entries.
            for (int i = 0; i < VidioList.gAdColonyZoneIDs.Length; i++) {
                string kZoneID = VidioList.gAdColonyZoneIDs[i];
                vAdvertising.push(new AdcolonyAdvertising(vAdcolonyProductID, kZoneID));
            }

            for (int i = 0; i < VidioList.gUnityZoneIDs.Length; i++) {
                string kZoneID = VidioList.gUnityZoneIDs[i];
                vAdvertising.push(new UnityAdvertising(vUnityProductID, kZoneID));
            }

            this.StartCoroutine(onAdvertisingUpdate());
        } else {
            if (null != vfInitalize) {
                vfInitalize.Invoke(false);
            }
            vfInitalize = null;
        }

        // The handler unsubscribes itself on both paths, so a later configuration event does not
        // rebuild the list.
        AdColony.Ads.OnConfigurationCompleted -= onConfigurationCompleted;
    }



    System.Collections.IEnumerator onAdvertisingUpdate() {

        // If Unity Ads is unsupported the wait is skipped and the callback still reports true.
        if (UnityEngine.Advertisements.Advertisement.isSupported) {
            while (!UnityEngine.Advertisements.Advertisement.isInitialized) {
                yield return null;
            }
        }

        if (null != vfInitalize) {
            vfInitalize.Invoke(true);
        }
        vfInitalize = null;
    }

    public void onShow(UnityAdsConnect.IUnityAdsEvent _iUnityAdsEvent) {

        if (null != vUnityAdsEvent) {
            return;
        }

        vUnityAdsEvent = _iUnityAdsEvent;

        this.StartCoroutine(onShowUpdate());
    }

    System.Collections.IEnumerator onShowUpdate() {

        LayerMgr.instance.lockUIEvent(this);

        // An entry reporting waiting or none is polled again each frame; any other state ends the
        // wait for that entry.
        this.vAdvertisingTemp.push(this.vAdvertising);

        UnityAdsConnect.Advertising kUnityAdvertising = this.vAdvertisingTemp.frontPop();
        while (null != kUnityAdvertising) {
            UnityAdsConnect.eReadyType kReadyType = kUnityAdvertising.onRequestReady();
            while (kReadyType == UnityAdsConnect.eReadyType.wating || kReadyType == UnityAdsConnect.eReadyType.none) {
                yield return null;
                kReadyType = kUnityAdvertising.onRequestReady();
            }

            if (kReadyType == UnityAdsConnect.eReadyType.ok) {
                break;
            } else {
                // A refused entry is disposed one frame later and the next queued entry is tried;
                // frontPop giving null ends the search with nothing ready.
                yield return null;
                kUnityAdvertising.onDispose();
                kUnityAdvertising = this.vAdvertisingTemp.frontPop();
            }
        }
        vAdvertisingTemp.allRemove();


        if (null != kUnityAdvertising) {
            // The ad is shown with this manager as listener, so its outcome arrives through
            // onResult, which releases the UI lock.
            bool kbResult = kUnityAdvertising.onShow(this);

            // When showing fails at once, or when no entry became ready, the listener is told
            // expired against the first entry and the lock is released here instead.
            if (!kbResult) {
                if (null != vUnityAdsEvent) {
                    vUnityAdsEvent.onResult(vAdvertising.get(0), UnityAdsConnect.eResult.expired);
                }
                vUnityAdsEvent = null;

                LayerMgr.instance.unLockUIEvent(this);
            }
        } else {
            if (null != vUnityAdsEvent) {
                vUnityAdsEvent.onResult(vAdvertising.get(0), UnityAdsConnect.eResult.expired);
            }
            vUnityAdsEvent = null;

            LayerMgr.instance.unLockUIEvent(this);
        }



    }
    
    public void onResult(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result) {
        
        if (null != vUnityAdsEvent) {
            vUnityAdsEvent.onResult(_object, _result);
        }
        // The finished entry is disposed after the listener has seen the result.
        _object.onDispose();

        vUnityAdsEvent = null;

        LayerMgr.instance.unLockUIEvent(this);
        
    }

}
