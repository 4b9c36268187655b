/*
 * Drives the boss mode panel: it shows the maximum and current admission tickets, regenerates
 * tickets on a cooldown, grants two tickets after an ok Unity Ads result, and sells extra ticket
 * capacity for gold. Entering the layer runs onStart, which rebuilds the saved boss stages and
 * calls onParserPresentBox. That method loads static items 101 and 1, finds their saved records,
 * and runs the present box and ticket checks. The two timers advance only in onUpdateFromLayer,
 * and their finish callbacks rerun those checks. Each SaveInfomation notification repeats the
 * parse.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using rennotia;

public class E_BossModeUI : Entity, IDataInfomation, ADMobConnect.IADMobEvent, UnityAdsConnect.IUnityAdsEvent
{
    staticData.advertisingItem vAdvertisingItem;
    /// <summary>
    /// Saved record of the last ad reward; its end is when the next reward opens. Null counts as
    /// available.
    /// </summary>
    SaveInfomation.AdvertisingItem vPresentBox;
    /// <summary>
    /// Static ticket cooldown definition; coolTime is the regeneration interval in seconds.
    /// </summary>
    staticData.CooltimeItem vCooltimeItem;
    /// <summary>
    /// Saved ticket countdown; cooltimeEnd is when the next ticket is due. Null means no countdown
    /// is stored.
    /// </summary>
    SaveInfomation.CooltimeItem vTicketCooltimeItem;

    bool isTicketCooltime = false;

    [SerializeField]
    UILabel vMaxticket;
    [SerializeField]
    UILabel vNowticket;
    [SerializeField]
    UILabel vUpgradeText;
    [SerializeField]
    UILabel vAvailabletext;
    [SerializeField]
    UILabel vTimertext;
    [SerializeField]
    UISprite vAvailablebutton;
    [SerializeField]
    UILabel vLeft;
    [SerializeField]
    UILabel vRight;

    utillity.Timer vPresentBoxTimer = new utillity.Timer();
    utillity.Timer vTicketTimer = new utillity.Timer();

    E_BossModeScroll vBossModeScroll;

    public override void init()
    {
        vType = define.EntityType.bossmodeui;
        base.init();

        vAvailablebutton.GrayScale(true);
    }

    public override void destroy()
    {
        base.destroy();
    }

    public override void enterLayer()
    {
        base.enterLayer();

        onStart();
    }

    public override void outLayer()
    {
        base.outLayer();
    }

    public override void setLayer()
    {
        base.setLayer();
    }

    public override void pushGameData()
    {
        base.pushGameData();
        conectGameData(define.GameDataType.SaveInfomation);

        // AdMob interstitial g01 callbacks reach this object while its data is connected;
        // removeGameData undoes both in the same pairing.
        ADMobConnect.onConnect(ADs.InterstitialList.g01, this);
    }

    public override void removeGameData()
    {
        base.removeGameData();
        disconectGameData(define.GameDataType.SaveInfomation);

        ADMobConnect.onDisconnect(ADs.InterstitialList.g01, this);
    }

    public override bool onBackPressed()
    {
        // Back is consumed only while the panel is active and has a parent; otherwise returning
        // false lets another handler take it.
        if (gameObject.activeSelf && null != gameObject.transform.parent)
        {
            onPressedExit();
            return true;
        }

        return false;
    }

    public override void onUpdateFromLayer()
    {
        // Both timers move only here, by uiTime each frame; without these calls neither finish
        // callback fires.
        vPresentBoxTimer.updateTimer(global.sFunction.uiTime);
        vTicketTimer.updateTimer(global.sFunction.uiTime);
    }

    public override void onLateUpdateFromLayer()
    {
    }

    public void onParserPresentBox()
    {
        StaticDataInfomation vStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        vAdvertisingItem = vStaticDataInfomation.advertisingItems.get(101);
        vPresentBox = vSaveInfomation.getAdvertisingItem(vAdvertisingItem.idx);

        vCooltimeItem = vStaticDataInfomation.cooltimeItems.get(1);
        vTicketCooltimeItem = vSaveInfomation.getCooltimeItem(vCooltimeItem.idx);

        // The maximum is the purchased ticketcount plus the base gBasicsTicket.
        vMaxticket.text = global.sFunction.moneyToString(vSaveInfomation.ticketcount + StaticDataInfomation.gBasicsTicket);
        vNowticket.text = global.sFunction.moneyToString(vSaveInfomation.admissionticket);

        onStartPresentBoxTimer();
        onTicketCK();
    }

    public bool isAvailablePresentBox()
    {
        if (null == vPresentBox) return true;

        SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        // An end equal to now already counts as available here, while the ticket check below needs
        // an end strictly in the past.
        return vPresentBox.end <= DateTime.UtcNow;

    }

    public bool isAvailableTicketCooltime()
    {
        if (null == vTicketCooltimeItem) return true;

        return vTicketCooltimeItem.cooltimeEnd < DateTime.UtcNow;
    }

    public void onRequestPresentBox()
    {
        SingletonObject<AdvertisingMgr>.instance.onShow(this);
    }

    public void onRecivePresentBox(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result)
    {
        // Only a non-null advertisement with result ok grants the reward.
        if (null == _object || _result != UnityAdsConnect.eResult.ok) return;
        
        SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        vPresentBox = vSaveInfomation.pushAdvertisingItem(vAdvertisingItem);
        // Two tickets are added without a cap; onTicketCK clamps any count at or above the maximum
        // down to it.
        vSaveInfomation.admissionticket += 2;

        bossModeScroll.onReload();

        vSaveInfomation.onSave();

        onStartPresentBoxTimer();
    }

    public void onTicketCK()
    {
        SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        ulong vMaxticket = vSaveInfomation.ticketcount + StaticDataInfomation.gBasicsTicket;

        // At or above the maximum, regeneration stops: the countdown record is removed, the count
        // is clamped, and the button is grayed with its collider disabled.
        if(vMaxticket <= vSaveInfomation.admissionticket)
        {
            if(vTicketCooltimeItem != null)
                vSaveInfomation.removeCooltimeItem(vCooltimeItem);

            vSaveInfomation.admissionticket = vMaxticket;

            vTimertext.text = global.sFunction.onLabelLoadText(68);
            vAvailablebutton.GrayScale(1.0f);
            BoxCollider2D vBoxCollider2D = vAvailablebutton.gameObject.GetComponent<BoxCollider2D>();
            vBoxCollider2D.enabled = false;
        }
        else
        {
            vAvailablebutton.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            if(isAvailableTicketCooltime() == true)
            {
                if(vMaxticket > vSaveInfomation.admissionticket)
                {
                    DateTime vToday = DateTime.UtcNow;
                    DateTime vCooltimeEnd = vToday + TimeSpan.FromSeconds(vCooltimeItem.coolTime);

                    TimeSpan vCooltime = TimeSpan.Zero;
                    TimeSpan vTime = TimeSpan.Zero;

                    // With a stored record, vCooltime is the time until the old end (negative,
                    // since it has passed) and vTime is the time since it. After the addition
                    // below, vCooltimeEnd equals the old end plus one coolTime.
                    if (vTicketCooltimeItem != null)
                    {
                        vCooltime = vTicketCooltimeItem.cooltimeEnd - vToday;
                        vTime = vToday - vTicketCooltimeItem.cooltimeEnd;
                    }
                    vCooltimeEnd += vCooltime;

                    // count is the number of whole periods since the old end. Example: coolTime
                    // 600 s and an old end 1500 s ago give count 2, so two tickets are added and
                    // the new end is the old end plus 1200 s, which is still 300 s ago.
                    int totalTime = Mathf.FloorToInt((float)vTime.TotalSeconds);
                    int gapTime = Mathf.FloorToInt(vCooltimeItem.coolTime);
                    int count = totalTime / gapTime;
                    vCooltimeEnd += TimeSpan.FromSeconds(Mathf.Max(count - 1, 0) * vCooltimeItem.coolTime);

                    // When there is no record, or less than one full period has passed, exactly
                    // one ticket is granted and the list is reloaded.
                    if (count <= 0)
                    {
                        vSaveInfomation.admissionticket++;
                        bossModeScroll.onReload();
                        count = 0;
                    }
                    else
                    {
                        vSaveInfomation.admissionticket += (ulong)count;
                    }
                    vTicketCooltimeItem = vSaveInfomation.pushCooltimeItem(vCooltimeItem);
                    vTicketCooltimeItem.cooltimeEnd = vCooltimeEnd;

                }
            }
            else
            {
                // The countdown is still running, so the time left is shown and the ticket timer's
                // finish calls onTicketCK again.
                TimeSpan vCooldown = vTicketCooltimeItem.cooltimeEnd - DateTime.UtcNow;

                // Minutes are total minutes floored, so 75 min 5 s shows as 75:05.
                vTimertext.text = global.sFunction.toString("{0:D2}:{1:D2}", new object[] { Mathf.FloorToInt((float)vCooldown.TotalMinutes), vCooldown.Seconds });

                vTicketTimer.onStartTimer(1, onUpdatePresentBoxTimer, onFinishPresentTicketCooltime);

                vSaveInfomation.onSave();
            }
        }
    }

    public void doPushTicketCooltime()
    {
        // An existing countdown is kept, so spending a ticket or buying capacity while it runs
        // does not restart it.
        if (null == vTicketCooltimeItem)
        {
            SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            vTicketCooltimeItem = vSaveInfomation.pushCooltimeItem(vCooltimeItem);
            vSaveInfomation.onSave();
        }
    }

    public void onStartPresentBoxTimer()
    {
        if (isAvailablePresentBox())
        {
            vAvailabletext.text = global.sFunction.onLabelLoadText(69);
            return;
        }

        // onTicketCK also grays this same button sprite when tickets are full.
        vAvailablebutton.GrayScale(1.0f);

        TimeSpan vCooldown = vPresentBox.end - DateTime.UtcNow;

        vAvailabletext.text = global.sFunction.toString("{0:D2}:{1:D2}", new object[] { Mathf.FloorToInt((float)vCooldown.TotalMinutes), vCooldown.Seconds });

        vPresentBoxTimer.onStartTimer(1, onUpdatePresentBoxTimer, onFinishPresentBoxTimer);
    }

    public void onUpdatePresentBoxTimer(float _deltaTime)
    {
        // nothing
    }

    public void onFinishPresentBoxTimer()
    {
        // Clears the gray, then checks again; if the end is still ahead, the button is grayed
        // again and the timer restarts.
        vAvailablebutton.GrayScale(0.0f);
        onStartPresentBoxTimer();
    }

    public void onFinishPresentTicketCooltime()
    {
        onTicketCK();
    }

    public E_BossModeScroll bossModeScroll
    {
        get
        {
            if (null == vBossModeScroll)
            {
                Vector<Entity> vEntityList = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.bossmodescroll);
                vBossModeScroll = vEntityList.get(0) as E_BossModeScroll;
            }

            return vBossModeScroll;
        }
    }

    //////////// Button Function ///////////

    public void onStart()
    {
        SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        // Saved boss stages are cleared on every opening, and new ones are created only when the
        // list is then empty.
        vSaveInfomation.ClearBossStage();

        if (vSaveInfomation.bossstages.Count == 0)
            vSaveInfomation.createBossStage();

        vLeft.text = global.sFunction.onLabelLoadText(82);
        vRight.text = global.sFunction.onLabelLoadText(83);
        vUpgradeText.text = global.sFunction.onLabelLoadText(70);
        onParserPresentBox();
    }

    public void onPressedExit()
    {
        SingletonObject<LayerMgr>.instance.remove(this);
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    public void onPressedUpgrade()
    {
        GameObject vUpgradeUI = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "upgradeui");
        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
        SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
    }

    public void onPressedPlus()
    {
        StaticDataInfomation vStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        // The price doubles with each purchase: ticketcount 0 costs 5000 gold, and ticketcount 3
        // costs 5000 * 8 = 40000.
        float vNeedGold = (5000 * Mathf.Pow((float)2, vSaveInfomation.ticketcount));
        
        E_YesOrNoBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(71), new object[] { vNeedGold }), doPlusTicket);

        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
        SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
    }

    void doRemoveLayer()
    {
    }

    public void onPressedAdvertisement()
    {
        if (global.sFunction.isAvailableNetwork == true)
        {
            // An unready ad shows label 63. A ready ad whose reward is still cooling down gets no
            // box, only the click sounds.
            if (SingletonObject<AdvertisingMgr>.instance.isReady == false)
            {
                E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(63), null);
            }
            else if (isAvailablePresentBox() == true)
            {
                E_YesOrNoBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(16), new object[0]), AdvertisementCK);
            }

            SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
            SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
        }
        else
        {
            // The callback, doRemoveLayer, does nothing.
            E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(17), doRemoveLayer);
        }
    }

    public void AdvertisementCK(bool _value)
    {
        if (_value == true)
            onRequestPresentBox();

        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
        SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
    }

    private void doPlusTicket(bool _isValue)
    {
        if (_isValue == true)
        {
            StaticDataInfomation vStaticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
            SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

            // The price is computed again at confirmation time from the current ticketcount.
            float vNeedGold = (5000 * Mathf.Pow((float)2, vSaveInfomation.ticketcount));

            if (vSaveInfomation.gold < (ulong)vNeedGold)
            {
                E_OkBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(27), new object[] { vNeedGold - vSaveInfomation.gold }), onCallGoldShop);
            }
            else
            {
                vSaveInfomation.ticketcount += 1;
                // Ensures a countdown exists, so tickets regenerate toward the new maximum.
                doPushTicketCooltime();
                vSaveInfomation.gold -= (ulong)vNeedGold;
                vMaxticket.text = global.sFunction.toString(string.Empty, new object[] { vSaveInfomation.ticketcount + StaticDataInfomation.gBasicsTicket });
                vSaveInfomation.onSave();
            }
        }
        else
        {

        }
    }

    public void onCallGoldShop()
    {
        GameObject vGoldShopUI = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "goldshopui");
    }

    /// <summary>
    /// The AdMob callbacks only write a debug log; tickets come only through the Unity Ads onResult
    /// path.
    /// </summary>
    public void onAdLoaded(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global.sFunction.debugLog("onAdLoaded");
    }

    public void onAdFailedToLoad(ADMobConnect.Advertising _object, AdFailedToLoadEventArgs _event)
    {
        global.sFunction.debugLog("onAdFailedToLoad");
    }

    public void onAdOpening(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global.sFunction.debugLog("onAdOpening");
    }

    public void onAdClosed(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global.sFunction.debugLog("onAdClosed");
    }

    public void onAdLeavingApplication(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global.sFunction.debugLog("onAdLeavingApplication");
    }

    public void onAdStarted(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global.sFunction.debugLog("onAdStarted");
    }

    public void onAdRewarded(ADMobConnect.Advertising _object, Reward _event)
    {
        global.sFunction.debugLog(global.sFunction.toString("onAdRewarded {0} {1}", new object[] { _event.Type, _event.Amount }));
    }

    public void onResult(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result)
    {
        // skip and failed change nothing; expired shows label 63.
        switch (_result)
        {
            case UnityAdsConnect.eResult.skip:
                break;
            case UnityAdsConnect.eResult.failed:
                break;
            case UnityAdsConnect.eResult.expired:
                E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(63), null);
                break;
            case UnityAdsConnect.eResult.ok:
                // 보상획득
                EventActionMgr.eventPush(EventAction.createWithTwo<UnityAdsConnect.Advertising, UnityAdsConnect.eResult>(onRecivePresentBox, _object, _result));
                break;
        }
    }

    public void readFromDataInfomation(GameData _GameData)
    {
        switch (_GameData.p_DataType)
        {
            case define.GameDataType.SaveInfomation:
                SaveInfomation vTestSaveInfomation = _GameData as SaveInfomation;

                // onParserPresentBox already starts the present box timer, so the next call
                // repeats that check.
                onParserPresentBox();

                onStartPresentBoxTimer();
                break;
        }
    }

    public void updateFromDataInfomation(GameData _GameData)
    {
        switch (_GameData.p_DataType)
        {
            case define.GameDataType.SaveInfomation:
                SaveInfomation vTestSaveInfomation = _GameData as SaveInfomation;

                onParserPresentBox();
                onStartPresentBoxTimer();
                break;
        }
    }
}
