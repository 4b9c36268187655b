/*
 * Drives a mission screen where each slot shows a saved mission, or a countdown before a new
 * mission is drawn, using three slot cooldowns. On entry it caches the static cooldown definitions
 * and any saved cooldown entries, fills the slots, then runs a per-slot check. That check either
 * rerolls a finished slot or shows the remaining mm:ss and re-arms a one-second timer, which the
 * layer update ticks. A rewarded ad, offered through yes/no and ok boxes, clears all three
 * cooldowns and rerolls the missions once the ad reports ok. Changes to the save data rerun the
 * per-slot checks.
 */
using UnityEngine;

using System;

/// <summary>
/// Listens for save-data changes and for interstitial and Unity Ads callbacks; the three cooldown
/// arrays below are indexed 0 to 2 and line up with the first three mission slots.
/// </summary>
public class E_MissionUI : Entity
    , IDataInfomation
    , ADMobConnect.IADMobEvent
    , UnityAdsConnect.IUnityAdsEvent
{
    [SerializeField]
    private UILabel vAdPlaybuttonLabel = null;
    [SerializeField]
    private UILabel vGameStartbuttonLabel = null;
    [SerializeField]
    private UILabel vadLabel = null;

    [SerializeField]
    private UISprite vReset = null;
    [SerializeField]
    private UISprite vButton = null;

    private SaveInfomation.Mission vMission = null;
    private staticData.Missions vMissions = null;

    [SerializeField]
    private Missionslot[] vMissionSlots = null;

    /// <summary>
    /// Static cooldown definitions for the three slots, filled in onParserMissionsTimer from
    /// cooltime item ids 3, 4 and 5.
    /// </summary>
    private staticData.CooltimeItem[] vCooltimeItem = new staticData.CooltimeItem[3];
    /// <summary>
    /// Saved cooldown entries per slot; null means the slot has no running cooldown, which
    /// isAvailableMission treats as available.
    /// </summary>
    private SaveInfomation.CooltimeItem[] vMissionCooltimeItem = new SaveInfomation.CooltimeItem[3];
    /// <summary>
    /// Per-slot timers, recreated in onParserMissionsTimer and ticked by onUpdateFromLayer; their
    /// finish callbacks rerun the slot check.
    /// </summary>
    private utillity.Timer[] vMissionCooltimeTimer = new utillity.Timer[3];

    public override void init()
    {
        base.init();

        vType = define.EntityType.missionui;
        vButton.GrayScale(true);
    }

    public override void pushGameData()
    {
        base.pushGameData();

        // Subscribes to save-data changes, delivered to readFromDataInfomation and
        // updateFromDataInfomation; removeGameData undoes both this and the ad registration, so
        // the two methods must stay paired.
        conectGameData(define.GameDataType.SaveInfomation);

        ADMobConnect.onConnect(ADs.InterstitialList.g01, this);
    }

    public override void removeGameData()
    {
        base.removeGameData();

        disconectGameData(define.GameDataType.SaveInfomation);

        ADMobConnect.onDisconnect(ADs.InterstitialList.g01, this);
    }

    public override void enterLayer()
    {
        base.enterLayer();

        onStart();
    }

    public override void outLayer()
    {
        base.outLayer();

        onFinish();
    }

    public override void setLayer()
    {
        base.setLayer();
    }

    public override bool onBackPressed()
    {
        // Handles back only while the layer is active and attached under a parent; returning true
        // consumes the press, while false lets it pass on.
        if (base.gameObject.activeSelf && null != base.gameObject.transform.parent)
        {
            onPressedExit();

            return true;
        }

        return false;
    }

    public void onStart()
    {
        vGameStartbuttonLabel.text = global.sFunction.onLabelLoadText(33);
        vadLabel.text = global.sFunction.onLabelLoadText(12);
        vAdPlaybuttonLabel.text = global.sFunction.onLabelLoadText(31);

        // Order matters: the cooldown arrays and timers must be filled before onParserMissions,
        // which may push a cooldown for an empty slot, and before the slot checks below read them.
        onParserMissionsTimer();
        onParserMissions();

        // Slot numbers here are 1-based; onStartMissionCooltimeTimer subtracts one to index the
        // arrays.
        this.onStartMissionCooltimeTimer(1);
        this.onStartMissionCooltimeTimer(2);
        this.onStartMissionCooltimeTimer(3);
    }

    public void onFinish()
    {

    }

    public void onLoadMission()
    {
        SaveInfomation saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        StaticDataInfomation staticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {

    }

    public void onPressedGameStart()
    {
        SaveInfomation saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        // Loads the game start prefab before this layer removes itself from LayerMgr.
        GameObject gameObject =
            SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", "gamestartui", false);

        SingletonObject<LayerMgr>.instance.remove(this);


        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
        SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
    }

    public void onPressedAdvertisement()
    {
        // Without network, an ok box is shown and no sound plays; with network, the ad manager's
        // readiness decides between a notice and a yes/no confirmation.
        if (global.sFunction.isAvailableNetwork)
        {
            if (false == SingletonObject<AdvertisingMgr>.instance.isReady)
            {
                E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(63), null);
            }
            else
            {
                E_YesOrNoBox.create(string.Empty, global.sFunction.toString(global.sFunction.onLabelLoadText(16)), AdvertisementCK);
            }

            SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
            SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
        }
        else
        {
            E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(17), doRemoveLayer);
        }
    }

    /// <summary>
    /// Confirmation callback for the ad offer: true requests the ad, and the click sounds play for
    /// either answer.
    /// </summary>
    public void AdvertisementCK(bool _value)
    {
        if (_value)
        {
            onRequestPresentBox();
        }

        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
        SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
    }

    public void onPressedExit()
    {
        SingletonObject<LayerMgr>.instance.remove(this);

        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    private void doRemoveLayer()
    {
    }

    public void onParserMissions()
    {
        StaticDataInfomation staticDataInfomation =
            SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);

        SaveInfomation saveInfomation =
            SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        // A slot whose index has a saved mission shows that mission's static data; any other slot
        // is cleared and gets a cooldown started if it has none.
        for (int i = 0; i < vMissionSlots.Length; ++i)
        {
            SaveInfomation.Mission mission = null;

            if (i < saveInfomation.missions.Count)
            {
                mission = saveInfomation.missions[i];
                staticData.Missions tMissions = staticDataInfomation.missions.get(mission.missionidx);

                vMissionSlots[i].onParser(tMissions);
            }

            if (null == mission)
            {
                vMissionSlots[i].onParser(null);

                // Pushes a cooldown only when none is cached, so re-parsing does not restart a
                // countdown already running.
                onPushMissionCooltime((ulong)i);
            }
        }
    }

    private void onParserMissionsTimer()
    {
        StaticDataInfomation staticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        SaveInfomation saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        for (int i = 0; i < 3; ++i)
        {
            // Slot i maps to cooltime item id i + 3, e.g. slot 0 to id 3 and slot 2 to id 5; the
            // saved entry is looked up by that item's idx and may be null.
            vCooltimeItem[i] = staticDataInfomation.cooltimeItems.get((ulong)i + 3);
            vMissionCooltimeItem[i] = saveInfomation.getCooltimeItem(vCooltimeItem[i].idx);
            vMissionCooltimeTimer[i] = new utillity.Timer();
        }
    }

    private bool isAvailableMission(ulong _MissionIdx)
    {
        // Looks up the slot's cached cooldown entry; missionIdx must be 0 to 2.
        SaveInfomation.CooltimeItem cooltimeItemInfo = vMissionCooltimeItem[_MissionIdx];

        if( null == cooltimeItemInfo )
            return true;

        // Compared against UtcNow, so cooltimeEnd is read as a UTC time; a countdown ending
        // exactly now counts as finished.
        return cooltimeItemInfo.cooltimeEnd <= DateTime.UtcNow;
    }

    private void onPushMissionCooltime(ulong _MissionIdx)
    {
        if (null == vMissionCooltimeItem[_MissionIdx])
        {
            SaveInfomation saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            // pushCooltimeItem builds the saved entry from the static definition; saving right
            // after keeps stored data in step with the cached entry.
            vMissionCooltimeItem[_MissionIdx] = saveInfomation.pushCooltimeItem(vCooltimeItem[_MissionIdx]);
            saveInfomation.onSave();
        }
    }

    /// <summary>
    /// Checks one slot's cooldown; the three cases differ only in which timer callbacks they pass,
    /// so each slot re-arms only itself.
    /// </summary>
    private void onStartMissionCooltimeTimer(ulong _MissionSlotIdx)
    {
        SaveInfomation saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        ulong missionIdx = _MissionSlotIdx - 1;

        switch (missionIdx)
        {
            case 0ul:
                {
                    // With a finished or absent cooldown, an existing entry is cleared locally and
                    // from the save, a random mission is requested for that index, and the slots
                    // are re-parsed; with no entry nothing happens.
                    if (isAvailableMission(missionIdx))
                    {
                        if (null != vMissionCooltimeItem[missionIdx])
                        {
                            vMissionCooltimeItem[missionIdx] = null;

                            saveInfomation.removeCooltimeItem(vCooltimeItem[missionIdx]);

                            saveInfomation.getRandomMission(missionIdx);

                            onParserMissions();
                        }
                    }
                    else
                    {
                        // Remaining time example: 125.7 s left gives TotalMinutes 2.095, floored
                        // to 2, and Seconds 5, shown as 02:05; past 99 minutes more digits print,
                        // since D2 is only a minimum width.
                        TimeSpan timeOffset = vMissionCooltimeItem[missionIdx].cooltimeEnd - DateTime.UtcNow;

                        vMissionSlots[missionIdx].onParserTimer(global.sFunction.toString("{0:D2}:{1:D2}", Mathf.FloorToInt((float)timeOffset.TotalMinutes), timeOffset.Seconds));

                        // A one-second timer whose finish callback calls this method again for
                        // slot 1, giving a once-per-second redraw until the cooldown ends.
                        vMissionCooltimeTimer[missionIdx].onStartTimer(1f, this.onUpdateMissionCooltimeTimer01, this.onFinishMissionCooltimeTimer01);

                        // Saves on every tick while the countdown runs, not only when the cooldown
                        // changes.
                        saveInfomation.onSave();
                    }
                }
                break;

            case 1ul:
                {
                    // Same steps as slot 1, using the second timer and its callbacks.
                    if (isAvailableMission(missionIdx))
                    {
                        if (null != vMissionCooltimeItem[missionIdx])
                        {
                            vMissionCooltimeItem[missionIdx] = null;

                            saveInfomation.removeCooltimeItem(vCooltimeItem[missionIdx]);

                            saveInfomation.getRandomMission(missionIdx);

                            onParserMissions();
                        }
                    }
                    else
                    {
                        TimeSpan timeOffset = vMissionCooltimeItem[missionIdx].cooltimeEnd - DateTime.UtcNow;

                        vMissionSlots[missionIdx].onParserTimer(global.sFunction.toString("{0:D2}:{1:D2}", Mathf.FloorToInt((float)timeOffset.TotalMinutes), timeOffset.Seconds));

                        vMissionCooltimeTimer[missionIdx].onStartTimer(1f, this.onUpdateMissionCooltimeTimer02, this.onFinishMissionCooltimeTimer02);

                        saveInfomation.onSave();
                    }
                }
                break;

            case 2ul:
                {
                    // Same steps as slot 1, using the third timer and its callbacks.
                    if (isAvailableMission(missionIdx))
                    {
                        if (null != vMissionCooltimeItem[missionIdx])
                        {
                            vMissionCooltimeItem[missionIdx] = null;

                            saveInfomation.removeCooltimeItem(vCooltimeItem[missionIdx]);

                            saveInfomation.getRandomMission(missionIdx);

                            onParserMissions();
                        }
                    }
                    else
                    {
                        TimeSpan timeOffset = vMissionCooltimeItem[missionIdx].cooltimeEnd - DateTime.UtcNow;

                        vMissionSlots[missionIdx].onParserTimer(global.sFunction.toString("{0:D2}:{1:D2}", Mathf.FloorToInt((float)timeOffset.TotalMinutes), timeOffset.Seconds));

                        vMissionCooltimeTimer[missionIdx].onStartTimer(1f, this.onUpdateMissionCooltimeTimer03, this.onFinishMissionCooltimeTimer03);

                        saveInfomation.onSave();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Per-tick update callbacks do nothing; all work happens when a timer finishes.
    /// </summary>
    private void onUpdateMissionCooltimeTimer01(float _Value)
    {

    }

    /// <summary>
    /// Reruns the slot 1 check, which either redraws the countdown and re-arms the timer or rerolls
    /// the mission.
    /// </summary>
    private void onFinishMissionCooltimeTimer01()
    {
        this.onStartMissionCooltimeTimer(1);
    }

    private void onUpdateMissionCooltimeTimer02(float _Value)
    {

    }

    /// <summary>
    /// Reruns the slot 2 check when its one-second timer finishes.
    /// </summary>
    private void onFinishMissionCooltimeTimer02()
    {
        this.onStartMissionCooltimeTimer(2);
    }

    private void onUpdateMissionCooltimeTimer03(float _Value)
    {

    }

    /// <summary>
    /// Reruns the slot 3 check when its one-second timer finishes.
    /// </summary>
    private void onFinishMissionCooltimeTimer03()
    {
        this.onStartMissionCooltimeTimer(3);
    }

    /// <summary>
    /// Clears all three cooldowns and rerolls every mission regardless of time left; the final
    /// re-parse pushes a new cooldown for any slot still without a mission.
    /// </summary>
    private void onRefreshMission()
    {
        SaveInfomation saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        for (int i = 0; i < 3; ++i)
        {
            vMissionCooltimeItem[i] = null;

            saveInfomation.removeCooltimeItem(vCooltimeItem[i]);

            saveInfomation.getRandomMission((ulong)i);
        }

        onParserMissions();
    }

    public void onParserPresentBox()
    {
        StaticDataInfomation staticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        SaveInfomation saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
    }

    /// <summary>
    /// Acts only on a non-null ad that finished with ok; onResult defers this call through
    /// EventActionMgr, and the save runs after the refresh.
    /// </summary>
    public void onRecivePresentBox(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result)
    {
        if (null == _object || UnityAdsConnect.eResult.ok != _result)
            return;

        StaticDataInfomation staticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        SaveInfomation saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        onRefreshMission();

        saveInfomation.onSave();
    }

    public void onRequestPresentBox()
    {
        // Shows the ad with this object as listener; the outcome comes back through onResult.
        SingletonObject<AdvertisingMgr>.instance.onShow(this);
    }

    public void onUpdatePresentBoxTimer(float _deltaTime)
    {

    }

    /// <summary>
    /// The AdMob callbacks for the g01 interstitial only write debug logs.
    /// </summary>
    public void onAdLoaded(ADMobConnect.Advertising _object, EventArgs _event)
    {
        global.sFunction.debugLog("onAdLoaded");
    }

    public void onAdFailedToLoad(ADMobConnect.Advertising _object, GoogleMobileAds.Api.AdFailedToLoadEventArgs _event)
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

    public void onAdRewarded(ADMobConnect.Advertising _object, GoogleMobileAds.Api.Reward _event)
    {
        // Logs the reward type and amount; no reward is applied here.
        global.sFunction.debugLog(global.sFunction.toString("onAdRewarded {0} {1}", _event.Type, _event.Amount));
    }

    public override void onUpdateFromLayer()
    {
        for (int i = 0; i < 3; ++i)
        {
            // Ticks each slot timer by the UI time value, letting finished timers fire their
            // callbacks.
            vMissionCooltimeTimer[i].updateTimer(global.sFunction.uiTime);
        }
    }

    public override void onLateUpdateFromLayer()
    {

    }

    public void onResult(UnityAdsConnect.Advertising _object, UnityAdsConnect.eResult _result)
    {
        // Skip and failed do nothing; expired shows the same notice as an unready ad; ok defers
        // the reward through EventActionMgr instead of applying it inside the ad callback.
        switch (_result)
        {
            case UnityAdsConnect.eResult.skip:
                break;
            case UnityAdsConnect.eResult.failed:
                break;
            case UnityAdsConnect.eResult.expired:
                {
                    E_OkBox.create(string.Empty, global.sFunction.onLabelLoadText(63), null);
                }
                break;
            case UnityAdsConnect.eResult.ok:
                {
                    EventActionMgr.eventPush(EventAction.createWithTwo<UnityAdsConnect.Advertising, UnityAdsConnect.eResult>(onRecivePresentBox, _object, _result));
                }
                break;
        }
    }

    /// <summary>
    /// When save data is read, every slot check is rerun so cooldowns that ended or changed are
    /// picked up; other data types are ignored.
    /// </summary>
    public void readFromDataInfomation(GameData _GameData)
    {
        define.GameDataType gameDataType = _GameData.p_DataType;

        switch (gameDataType)
        {
            case define.GameDataType.SaveInfomation:
                {
                    SaveInfomation saveInfomation = _GameData as SaveInfomation;

                    this.onParserPresentBox();

                    this.onStartMissionCooltimeTimer(1);
                    this.onStartMissionCooltimeTimer(2);
                    this.onStartMissionCooltimeTimer(3);
                }
                break;
        }
    }

    /// <summary>
    /// Handles save-data updates the same way as readFromDataInfomation: all three slot checks
    /// rerun.
    /// </summary>
    public void updateFromDataInfomation(GameData _GameData)
    {
        define.GameDataType gameDataType = _GameData.p_DataType;

        switch (gameDataType)
        {
            case define.GameDataType.SaveInfomation:
                {
                    SaveInfomation saveInfomation = _GameData as SaveInfomation;

                    this.onParserPresentBox();

                    this.onStartMissionCooltimeTimer(1);
                    this.onStartMissionCooltimeTimer(2);
                    this.onStartMissionCooltimeTimer(3);
                }
                break;
        }
    }
}
