/*
 * Drives the in-game HUD entity. It turns touches on one touch object into unit movement and
 * two-finger skill shots, plays the 3-2-1-GO countdown before play and after resurrection, and
 * mirrors the shared InGameInfomation data into bars, labels and item slots. The layer system
 * calls init, then pushGameData, enterLayer and onUpdateFromLayer each frame, and finally outLayer
 * and removeGameData. Every timer and signal here advances only inside onUpdateFromLayer, so their
 * callbacks fire only while the layer updates. The unit and map are looked up lazily from LayerMgr
 * and cached. In boss stages a cooldown timer ends the run by saving the boss HP and opening the
 * result UI.
 */
using System;

using UnityEngine;

using define;
using rennotia;


/// <summary>
/// HUD entity that receives touch events through TouchMgr.ITouchEvent and game data through
/// IDataInfomation; its EntityType is set to ingameui in init.
/// </summary>
public class E_InGameUI : Entity, TouchMgr.ITouchEvent, IDataInfomation
{
    /// <summary>
    /// Finger ID that owns movement, where -1 means no finger is tracked. The first finger that
    /// touches vTouchObject claims it, onTouchOut releases it, and the countdown start clears it.
    /// </summary>
    private int vTouchID = -1;
    /// <summary>
    /// The single touch target registered in pushGameData. Its active state also gates input
    /// through isTouchOn, and it is turned off while a countdown plays.
    /// </summary>
    [SerializeField]
    private GameObject   vTouchObject;

    /// <summary>
    /// Filled on first use by getMap/getUnit from LayerMgr lists. vUnit is cleared in OnEnable and
    /// OnDisable so it is looked up again.
    /// </summary>
    private E_Map     vMap;
    private E_Unit    vUnit;

    /// <summary>
    /// Root of the countdown digits; shown by the countdown starters and hidden at the final step.
    /// </summary>
    [SerializeField]
    GameObject vStartCount;
    [SerializeField]
    UISprite vStartCount03;
    [SerializeField]
    UISprite vStartCount02;
    [SerializeField]
    UISprite vStartCount01;
    [SerializeField]
    UISprite vStartCountGO;

    /// <summary>
    /// Stage info panels. The first is shown for normal stages and the second for boss stages; the
    /// choice is made in onStartGameCount.
    /// </summary>
    [SerializeField]
    GameObject vImpormation;
    [SerializeField]
    GameObject vBossImpormation;
    /// <summary>
    /// Stage type captured in onStartGameCount. The data callbacks use it to decide whether 100 is
    /// subtracted from the stage index.
    /// </summary>
    StageType vStageType;

    /// <summary>
    /// Last values written to the HUD labels. updateFromDataInfomation compares against them so a
    /// label is rewritten only when its value changes, and onStart zeroes them.
    /// </summary>
    ulong vScoreValue = 0;
    ulong vGoldValue = 0;
    int vCashValue  = 0;
    ulong vStageIndex = 0;
    int vSkillPower = 0;
    #region Snake It
    private Camera vCamera;
    private ShakeIt vShakeIt;
    #endregion

    /// <summary>
    /// Shared InGameInfomation fetched once in onInit; supplies the resurrection flag, item icon
    /// flags and boss icon/name.
    /// </summary>
    private InGameInfomation vInGameInfomation;

    #region bar

    /// <summary>
    /// Play point bar, showing progress toward the boss call point or the boss gauge; its sprite
    /// name switches between the two modes.
    /// </summary>
    [SerializeField]
    private UIProgressBar vPlayPointBar;
    [SerializeField]
    private UISprite vPlayPointBarSprite;

    [SerializeField]
    private UILabel vScore;
    [SerializeField]
    private UILabel vGold;
    [SerializeField]
    private UILabel vGem;

    [SerializeField]
    private UISprite vBossBG;
    [SerializeField]
    private UISprite vBossWarnning;

    /// <summary>
    /// Boss warning flash counter: set to 3 in onStartBossWarnning, decremented in
    /// onFinishoBossWarnning, zeroed in onInitBoss.
    /// </summary>
    private int vLoofCount=0;

    /// <summary>
    /// Drives the boss warning fade and is advanced with world time.
    /// </summary>
    utillity.Timer vBossTime = new utillity.Timer();

    #endregion

    #region stream bar
    [SerializeField]
    private UISprite vSkillPointSprite;
    [SerializeField]
    private UISprite vSkillPointBG;
    [SerializeField]
    private UILabel vSkillPointLabel;
    /// <summary>
    /// Set when the skill point is nearly full and the sprite pulse starts. Cleared once power
    /// reaches 3, after the label pulse has been started.
    /// </summary>
    private bool isLigtingReady;

    /// <summary>
    /// Shared by both lighting pulses, so starting one replaces the other's callbacks; onTouchIn
    /// resets it when a skill fires.
    /// </summary>
    utillity.Signal  vLightingPointLabelSignal = new utillity.Signal();

    [SerializeField]
    UILabel  vSkillFiringPowerCount;
    #endregion

    #region item slot
    [SerializeField]
    UISprite[] vInGameItems;
    [SerializeField]
    UILabel[] vInGameItemTexts;
    [SerializeField]
    ItemIconView vItemIconView;

    /// <summary>
    /// Active item slots in display order. Entry i is drawn by vInGameItems[i] and
    /// vInGameItemTexts[i], so the two arrays are indexed together and must be the same length.
    /// </summary>
    Vector<InGameItemSlotInfo> vInGameItemSlotInfos = new Vector<InGameItemSlotInfo>();
    #endregion

    #region start count
    /// <summary>
    /// Scales each countdown digit in; while it runs, onPressedPause opens no pause menu.
    /// </summary>
    utillity.Signal vStartCountSignal = new utillity.Signal();
    /// <summary>
    /// Countdown step: 0 shows 3, 1 shows 2, 2 shows 1, 3 shows GO, and 4 starts play.
    /// </summary>
    int vGameStartCountCount = 0;

    [SerializeField]
    UILabel vStageLabel;
    #endregion

    #region black bg
    [SerializeField]
    UISprite vBlackBg;
    /// <summary>
    /// Re-armed every 0.05 s by onMoveBlackBg until the background has risen far enough.
    /// </summary>
    utillity.Timer vMoveBlackBgTimer = new utillity.Timer();
    #endregion

    #region boss mode
    [SerializeField]
    UILabel vBossModeTimerLabel;
    /// <summary>
    /// Reset to zero when boss mode ends.
    /// </summary>
    float addtime = 0.0f;
    [SerializeField]
    UISprite vFillBoseModeTimer;
    [SerializeField]
    UISprite vMonsterIcon;
    [SerializeField]
    UILabel vMonsterLabel;

    /// <summary>
    /// Counts down the boss stage time limit, calling doUpdateBossModeTimer on each tick and
    /// doEndBossMode when it expires.
    /// </summary>
    utillity.Timer vBossStageCoolTimer = new utillity.Timer();
    /// <summary>
    /// Remaining boss time shown on the label; it starts at gBossModeCooltime seconds in
    /// onStartGameCount.
    /// </summary>
    TimeSpan vTimeSpan = TimeSpan.Zero;
    #endregion

    public override void OnApplicationFocus(bool _FocusStatus)
    {
    }
    /// <summary>
    /// When the app pauses, the pause menu opens only if no pause, mission result, result or game
    /// over UI is already in the layer, so a backgrounded app never stacks a pause menu over
    /// another overlay.
    /// </summary>
    public override void OnApplicationPause(bool _PauseStatus)
    {
        if(_PauseStatus == true)
        {
            bool current = true;
            Vector<Entity> _entitys = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.pauseui);
            if (_entitys.count != 0)
            {
                current = false;
            }

            _entitys = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.missionresultui);
            if (_entitys.count != 0)
            {
                current = false;
            }

            _entitys = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.resultui);
            if (_entitys.count != 0)
            {
                current = false;
            }

            _entitys = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.gameoverui);
            if (_entitys.count != 0)
            {
                current = false;
            }

            if (current == true)
            {
                onPressedPause();
            }
        }
       
    }

    /// <summary>
    /// Sets the entity type before onInit so the type is in place when the setup helpers run.
    /// </summary>
    public override void init()
    {
        base.init();

        vType = EntityType.ingameui;

        onInit();
    }
    /// <summary>
    /// Registers this entity for touches on vTouchObject and subscribes to InGameInfomation, which
    /// the IDataInfomation methods below handle.
    /// </summary>
    public override void pushGameData()
    {
        base.pushGameData();
        pushTouchRegistry(vTouchObject, this);
        conectGameData(GameDataType.InGameInfomation);
    }
    /// <summary>
    /// Unsubscribes first, then clears the shared InGameInfomation so the next run starts from
    /// empty data. A missing data object is skipped.
    /// </summary>
    public override void removeGameData()
    {
        base.removeGameData();
        disconectGameData(GameDataType.InGameInfomation);

        InGameInfomation data = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(GameDataType.InGameInfomation);
        if(null != data)
        {
            data.onClear();
        }
    }

    /// <summary>
    /// Each time the layer is entered, the HUD resets through onStart.
    /// </summary>
    public override void enterLayer()
    {
        onStart();
    }

    /// <summary>
    /// Each time the layer is left, the HUD tears down through onFinish.
    /// </summary>
    public override void outLayer()
    {
        onFinish();
    }

    public override void setLayer()
    {
        base.setLayer();
    }

    /// <summary>
    /// Back opens the pause menu and consumes the press only when the HUD is active, has a parent,
    /// and world time is above zero. Otherwise it returns false so another handler can act.
    /// </summary>
    public override bool onBackPressed()
    {
        if(true == base.gameObject.activeSelf)
        {
            if(null != base.gameObject.transform.parent)
            {
                if (@global.sFunction.worldTime > 0.0f)
                {
                    onPressedPause();
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// True while the touch object is active, which is false during countdowns and while the entity
    /// is disabled.
    /// </summary>
    public bool isTouchOn
    {
        get
        {
            return vTouchObject.activeSelf;
        }
    }
    #region define method
    /// <summary>
    /// Runs once from init. It caches the world camera and InGameInfomation and empties the play
    /// point bar.
    /// </summary>
    public void onInit()
    {
        onInitCameraShake();

        onInitInGameInfomation();

        onInitBlackBg();

        onInitBarObject();
    }
    /// <summary>
    /// Runs on every enterLayer. It hides the boss warning sprites, restores the skill background
    /// brightness, and empties the item slots and bar. It also zeroes the cached label values so
    /// the next data update sees them as changed.
    /// </summary>
    public void onStart()
    {
        onInitBoss();

        vSkillPointBG.Bright(true);

        onAllRemoveInGameItemSlotInfo();

        onInitBarObject();

        vScoreValue = 0;
        vGoldValue = 0;
        vCashValue = 0;
        vStageIndex = 0;
        vSkillPower = 0;
    }
    /// <summary>
    /// With the counter not above one, onFinishoBossWarnning takes its hide branch and removes any
    /// warning sprites. The boss cooldown timer is also reset here.
    /// </summary>
    public void onFinish()
    {
        onFinishoBossWarnning();
        onAllRemoveInGameItemSlotInfo();
        vBossStageCoolTimer.resetTimer();
        onInitBarObject();
    }

    /// <summary>
    /// On the first call, takes the first entry of the map list and caches it. A null result is
    /// looked up again on the next call.
    /// </summary>
    E_Map getMap()
    {
        if (null == vMap)
        {
            Vector<Entity> _vectorEntity = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.map);
            vMap = _vectorEntity.get(0) as E_Map;
        }

        return vMap;
    }

    /// <summary>
    /// On the first call, takes the first entry of the unit list and caches it. Every caller in
    /// this class reaches the unit through this method.
    /// </summary>
    E_Unit getUnit()
    {
        if (null == vUnit)
        {
            Vector<Entity> _vectorEntity = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.unit);
            vUnit = _vectorEntity.get(0) as E_Unit;
        }

        return vUnit;
    }
    /// <summary>
    /// Turning the touch object off stops onTouchIn and onTouch from matching it, so movement and
    /// skill shots stop.
    /// </summary>
    public void setTouchEnable(bool _value)
    {
        vTouchObject.SetActive(_value);
    }
    #endregion


    /// <summary>
    /// Drops the cached unit and enables touch each time the entity becomes active.
    /// </summary>
    public override void OnEnable()
    {
        vUnit = null;
        setTouchEnable(true);
    }

    /// <summary>
    /// Drops the cached unit and disables touch each time the entity becomes inactive.
    /// </summary>
    public override void OnDisable()
    {
        vUnit = null;
        setTouchEnable(false);
    }

    /// <summary>
    /// While the countdown signal runs, no pause UI opens, but the click sound still plays.
    /// Otherwise the prefab is picked by stage type, and any other stage type loads nothing.
    /// </summary>
    public void onPressedPause()
    {
        if( false == vStartCountSignal.isRunning)
        {
            StageType type = E_StageMgr.gStageMgr.stagetype;
            if (type == StageType.normal)
            {
                GameObject _object = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "pauseui");
            }

            else if (type == StageType.boss)
            {
                GameObject _object = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "bosspauseui");
            }   
        }

        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
    }

    /// <summary>
    /// Opens the game over overlay, which OnApplicationPause later checks for by its entity type.
    /// </summary>
    public void doGameOverUI()
    {
        GameObject _object = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "gameoverui");
    }

    /// <summary>
    /// A normal stage opens the mission result overlay. A boss stage goes through doEndBossMode,
    /// which opens the result UI and saves the boss HP.
    /// </summary>
    public void doResultUI()
    {
        StageType type = E_StageMgr.gStageMgr.stagetype;
        if(type == StageType.normal)
        {
            GameObject _object = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "missionresultui");
        }
        else if (type == StageType.boss)
        {
            doEndBossMode();
        }
    }

    /// <summary>
    /// The single per-frame tick. The shake, bar hooks, boss warning and boss cooldown use world
    /// time, while the black background timer, countdown and lighting signals use UI time.
    /// </summary>
    public override void onUpdateFromLayer()
    {
        shakeIt.update(@global.sFunction.worldTime);
        BarUpdate(@global.sFunction.worldTime);
        ShowUpdate(@global.sFunction.worldTime);
        vBossTime.updateTimer(@global.sFunction.worldTime);
        vMoveBlackBgTimer.updateTimer(@global.sFunction.uiTime);
        // The countdown signal advances by UI time scaled by 360 against its 0 to 180 range, and
        // the lighting signal by 540 against 0 to 1080.
        vStartCountSignal.updateSignal(@global.sFunction.uiTime * 360.0f);
        vLightingPointLabelSignal.updateSignal(@global.sFunction.uiTime * 540.0f);
        vBossStageCoolTimer.updateTimer(@global.sFunction.worldTime);
    }

    public override void onLateUpdateFromLayer()
    {
    }

    #region touch
    /// <summary>
    /// Handles touch-down. It claims the movement finger and, with two or more touches on the touch
    /// object, may fire the skill.
    /// </summary>
    public void onTouchIn(TouchMgr.TouchRegistry _touchRegistry, TouchMgr.TouchInfo _value)
    {
        if (false == base.gameObject.activeSelf)
        {
            return;
        }

        if (null == _value)
        {
            return;
        }

        // Claims the movement finger only if none is tracked and this touch began on the touch
        // object.
        if (-1 == vTouchID && null != _value.touchInObject && _value.touchInObject.Equals(vTouchObject))
        {
            vTouchID = _value.fingerID;
        }

        // Two or more simultaneous touches on the touch object request a skill shot. The request
        // is dropped while the unit is invincible, already shooting or dead.
        if (null != _value.touchInObject && _value.touchInObject.Equals(vTouchObject) && 2 <= _value.touchCount && null != getUnit())
        {
            if (true == getUnit().isInvincibility)
            {
                return;
            }

            if (true == getUnit().isSkillShoot)
            {
                return;
            }

            if (true == getUnit().isDeath)
            {
                return;
            }

            // Stops any lighting pulse and returns the skill background and label to their resting
            // look before firing.
            vLightingPointLabelSignal.resetSignal();
            vSkillPointBG.Bright(1.0f);
            vSkillPointLabel.fontSize = vSkillPointLabel.defaultFontSize;

            SaveInfomation _saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
            InGameInfomation _inGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(GameDataType.InGameInfomation);
            // A shot happens only when InGameInfomation reports the skill as ready. Otherwise the
            // touch just resets the pulse.
            if (true == _inGameInfomation.isSkillFiringReady)
            {
                E_Effect.onCreateEffect(3007, getUnit());

                // The shot count comes from saved data and the power from the power built up this
                // run, both floored; for example, 2.7 fires at power 2.
                int _firingCount = Mathf.FloorToInt((float)_saveInfomation.addSkillFiringCount);
                int _firingPower = Mathf.FloorToInt((float)_inGameInfomation.addskillfiringpower);

                _inGameInfomation.onPushActionSkill(_inGameInfomation.addskillfiringpower);
                getUnit().onSkillShoot(_firingCount, _firingPower);
                // Each shot spends the built-up power. Only a full power-3 shot also empties the
                // skill point gauge.
                _inGameInfomation.addskillfiringpower = 0;

                if (_firingPower == 3)
                {
                    _inGameInfomation.skillfiringpoint = 0;
                }
            }
        }
    }

    /// <summary>
    /// Only the tracked finger moves the unit, by its drag delta times 0.01 times
    /// getBaseWidthPerWidth, so a second finger adds no movement. A touch with no object under it
    /// is ignored.
    /// </summary>
    public void onTouch(TouchMgr.TouchRegistry _touchRegistry, TouchMgr.TouchInfo _value)
    {
        if (false == base.gameObject.activeSelf)
        {
            return;
        }

        if (null == _value)
        {
            return;
        }

        if (null == _value.touchOnObject)
        {
            return;
        }

        if (-1 == vTouchID && null != _value.touchOnObject && _value.touchOnObject.Equals(vTouchObject))
        {
            vTouchID = _value.fingerID;
        }

        if (_value.fingerID == vTouchID && null != _value.touchOnObject && _value.touchOnObject.Equals(vTouchObject) && null != getUnit())
        {
            getUnit().onMove(_value.deltaPosition * 0.01f * @global.sFunction.getBaseWidthPerWidth());
        }
    }

    /// <summary>
    /// Releases the movement finger when that finger lifts; other fingers leaving change nothing.
    /// </summary>
    public void onTouchOut(TouchMgr.TouchRegistry _touchRegistry, TouchMgr.TouchInfo _value)
    {
        if (false == base.gameObject.activeSelf)
        {
            return;
        }

        if (null == _value)
        {
            return;
        }

        if (_value.fingerID == vTouchID)
        {
            vTouchID = -1;
        }
    }
    #endregion

    #region Snake It
    /// <summary>
    /// Adds the ShakeIt component to this object on first access and reuses it afterwards.
    /// </summary>
    public ShakeIt shakeIt
    {
        get
        {
            if (null == vShakeIt)
            {
                vShakeIt = base.gameObject.AddComponent<ShakeIt>();
            }

            return vShakeIt;
        }
    }

    public void onInitCameraShake()
    {
        vCamera = SingletonObject<LayerMgr>.instance.p_WorldCamera;
    }

    /// <summary>
    /// Re-reads the world camera before each shake and returns the command that onStopCameraShake
    /// takes to cancel it.
    /// </summary>
    public ShakeIt.Command onStartCameraShake(ShakeIt.ICommand _invoker, float _duration, float _pow, float _speed)
    {
        onInitCameraShake();
        return shakeIt.pushPosition(vCamera, _invoker, _duration, _pow, _speed);
    }

    public void onStopCameraShake(ShakeIt.Command _command)
    {
        shakeIt.removeReady(_command);
    }
    #endregion

    void onInitInGameInfomation()
    {
        vInGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(GameDataType.InGameInfomation);
    }

    #region bar
    /// <summary>
    /// Empties the play point bar; called on init, start and finish, and refilled by the data
    /// callbacks.
    /// </summary>
    void onInitBarObject()
    {
        vPlayPointBar.value = 0.0f;
    }

    /// <summary>
    /// Called every frame from onUpdateFromLayer with world time.
    /// </summary>
    void BarUpdate(float _deltatime)
    {
    }

    void ShowUpdate(float _deltatime)
    {
    }
    #endregion

    #region boss warnning
    /// <summary>
    /// Vibrates only when the saved vibrator setting is on, passing a four-value pattern and
    /// onRecivetBossVibrate as the response callback.
    /// </summary>
    public void onRequestBossVibrate()
    {
        SaveInfomation _saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);
        if (true == _saveInfomation.vibator)
        {
            long[] _pattern = new long[] { 500, 1000, 500, 1000 };
            DeviceConfigConnect.VibrateCommand.request(_pattern, false, new Action<DevicePluginStream.ResponesStream>(onRecivetBossVibrate));
        }
    }

    public void onRecivetBossVibrate(DevicePluginStream.ResponesStream _origin)
    {
    }

    /// <summary>
    /// Hides the boss overlay and zeroes the flash counter at the start of each run.
    /// </summary>
    void onInitBoss()
    {
        vBossBG.gameObject.SetActive(false);
        vBossWarnning.gameObject.SetActive(false);
        vLoofCount = 0;
    }

    /// <summary>
    /// Shows the boss overlay, plays the boss BGM and warning sound, and requests vibration. It
    /// then starts a 0.5 s fade whose finish callback may restart it.
    /// </summary>
    public void onStartBossWarnning()
    {
        vBossTime.onStartTimer(0.5f, new Action<float>(onUpdateBossWarnning), new Action(onFinishoBossWarnning));
        vBossBG.gameObject.SetActive(true);
        vBossWarnning.gameObject.SetActive(true);
        vLoofCount = 3;

        SingletonObject<SoundMgr>.instance.playBGMFromUI("HereComesTheBoss");
        SingletonObject<SoundMgr>.instance.playEffectFromUI("warning_02_3t");

        onRequestBossVibrate();
    }

    /// <summary>
    /// Fades both overlays as the timer's percent rises; for example, a percent of 0.25 gives alpha
    /// 0.75.
    /// </summary>
    void onUpdateBossWarnning(float _delta)
    {
        vBossBG.alpha = 1.0f - vBossTime.getPercent();
        vBossWarnning.alpha = 1.0f - vBossTime.getPercent();
    }

    /// <summary>
    /// Decrements the counter and, while it stays above zero, restarts a 1 s fade with the warning
    /// sound; otherwise it hides the overlay. The counter is then set to 0, so from a start of 3
    /// the first finish restarts the fade (3 to 2) and the next hides it (0 to -1).
    /// </summary>
    void onFinishoBossWarnning()
    {
        vLoofCount--;
        if (0 < vLoofCount)
        {
            vBossTime.onStartTimer(1.0f, new Action<float>(onUpdateBossWarnning), new Action(onFinishoBossWarnning));
            vBossBG.gameObject.SetActive(true);
            vBossWarnning.gameObject.SetActive(true);
            SingletonObject<SoundMgr>.instance.playEffectFromUI("warning_02_3t");
        }
        else
        {
            vBossBG.gameObject.SetActive(false);
            vBossWarnning.gameObject.SetActive(false);
        }

        vLoofCount = 0;
    }
    #endregion

    #region lighting point
    /// <summary>
    /// Starts a one-shot brightness pulse on the skill background when the skill point is nearly
    /// full.
    /// </summary>
    void onStartLighttingPointSprite()
    {
        vLightingPointLabelSignal.onStartSignal(0.0f, 1080.0f, new Action<float>(onUpdateLighttingPointSprite), new Action(onFinishLighttingPointSprite));
    }

    /// <summary>
    /// Brightness is 1 plus half the signal value; for example, a signal of 0.4 gives 1.2.
    /// </summary>
    void onUpdateLighttingPointSprite(float _value)
    {
        float _signal = vLightingPointLabelSignal.value;
        vSkillPointBG.Bright(1.0f + _signal * 0.5f);
    }

    void onFinishLighttingPointSprite()
    {
        vSkillPointSprite.Bright(1.0f);
    }

    /// <summary>
    /// Starts the label pulse used once skill power reaches 3.
    /// </summary>
    void onStartLighttingPointSpriteLabel()
    {
        vLightingPointLabelSignal.onStartSignal(0.0f, 1080.0f, new Action<float>(onUpdateLighttingPointSpriteLabel), new Action(onFinishLighttingPointSpriteLabel));
    }

    void onUpdateLighttingPointSpriteLabel(float _value)
    {
        float _signal = vLightingPointLabelSignal.value;
        vSkillPointBG.Bright(1.0f + _signal * 0.5f);
        // The font grows by floor(signal × 10) points over its default; for example, a signal of
        // 0.55 adds 5.
        vSkillPointLabel.fontSize = vSkillPointLabel.defaultFontSize + Mathf.FloorToInt(_signal * 10.0f);
    }

    /// <summary>
    /// Restarts the same pulse on finish, so it repeats. onTouchIn resets the signal and the label
    /// size when a skill fires.
    /// </summary>
    void onFinishLighttingPointSpriteLabel()
    {
        vSkillPointSprite.Bright(1.0f);
        vSkillPointLabel.fontSize = vSkillPointLabel.defaultFontSize;
        vLightingPointLabelSignal.onStartSignal(0.0f, 1080.0f, new Action<float>(onUpdateLighttingPointSpriteLabel), new Action(onFinishLighttingPointSpriteLabel));
    }
    #endregion

    /// <summary>
    /// Sets the resurrection flag on the shared data before the countdown so the rest of the game
    /// can see it during the restart.
    /// </summary>
    public void onStartResurrection()
    {
        SingletonObject<SoundMgr>.instance.playBGMFromUI();
        vInGameInfomation.isResurrection = true;
        onStartResurrectionCount();
    }

    #region item slot
    /// <summary>
    /// An item already present is updated in place rather than duplicated. A new item goes to the
    /// end, and then every slot is redrawn. Filled slots show the icon and the value rounded up
    /// (2.1 shows 3), and the rest are hidden. Items beyond the number of slots stay in the list
    /// but are not shown.
    /// </summary>
    public void onPushInGameItemSlotInfo(ulong _itemIdx, float _value)
    {
        if (true == isExistInGameItemSlotInfo(_itemIdx))
        {
            onUpdateInGameItemSlotInfo(_itemIdx, _value);
            return;
        }

        InGameItemSlotInfo _info;
        _info.itemIdx = _itemIdx;
        _info.value = _value;
        vInGameItemSlotInfos.push(_info);

        for (int i = 0; i < vInGameItems.Length; i++)
        {
            UISprite _sprite = vInGameItems[i];
            UILabel _label = vInGameItemTexts[i];
            if (vInGameItemSlotInfos.count > i)
            {
                _sprite.gameObject.SetActive(true);
                _label.text = @global.sFunction.toString("{0}", new object[] { Mathf.CeilToInt(vInGameItemSlotInfos.get(i).value) });
                onInGameItemSlotView(vInGameItemSlotInfos.get(i).itemIdx, _sprite);
            }
            else
            {
                _sprite.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Replaces the entry at the same index so the item keeps its slot position, then redraws only
    /// that slot.
    /// </summary>
    public void onUpdateInGameItemSlotInfo(ulong _itemIdx, float _value)
    {
        for (int i = 0; i < vInGameItemSlotInfos.count; i++)
        {
            if (vInGameItemSlotInfos.get(i).itemIdx == _itemIdx)
            {
                UISprite _sprite = vInGameItems[i];
                UILabel _label = vInGameItemTexts[i];

                InGameItemSlotInfo _info;
                _info.itemIdx = _itemIdx;
                _info.value = _value;

                int _index = i;
                vInGameItemSlotInfos.remove(_index);
                vInGameItemSlotInfos.push(_index, _info);

                onInGameItemSlotView(vInGameItemSlotInfos.get(i).itemIdx, _sprite);
                _sprite.gameObject.SetActive(true);
                _label.text = @global.sFunction.toString("{0}", new object[] { Mathf.CeilToInt(_value) });
            }
        }
    }

    /// <summary>
    /// Removes the first entry with this index, which shifts later items down one slot, then
    /// redraws every slot. An unknown index only triggers the redraw.
    /// </summary>
    public void onRemoveInGameItemSlotInfo(ulong _itemIdx)
    {
        for (int i = 0; i < vInGameItemSlotInfos.count; i++)
        {
            if (vInGameItemSlotInfos.get(i).itemIdx == _itemIdx)
            {
                vInGameItemSlotInfos.remove(i);
                break;
            }
        }

        for (int i = 0; i < vInGameItems.Length; i++)
        {
            UISprite _sprite = vInGameItems[i];
            UILabel _label = vInGameItemTexts[i];
            if (vInGameItemSlotInfos.count > i)
            {
                _sprite.gameObject.SetActive(true);
                _label.text = @global.sFunction.toString("{0}", new object[] { Mathf.CeilToInt(vInGameItemSlotInfos.get(i).value) });
                onInGameItemSlotView(vInGameItemSlotInfos.get(i).itemIdx, _sprite);
            }
            else
            {
                _sprite.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Removing at i and then stepping i back keeps removing index 0 until the list is empty, so
    /// the redraw then hides every slot.
    /// </summary>
    public void onAllRemoveInGameItemSlotInfo()
    {
        for (int i = 0; i < vInGameItemSlotInfos.count; i++)
        {
            vInGameItemSlotInfos.remove(i);
            i--;
        }

        for (int i = 0; i < vInGameItems.Length; i++)
        {
            UISprite _sprite = vInGameItems[i];
            UILabel _label = vInGameItemTexts[i];
            if (vInGameItemSlotInfos.count > i)
            {
                _sprite.gameObject.SetActive(true);
                _label.text = @global.sFunction.toString("{0}", new object[] { Mathf.CeilToInt(vInGameItemSlotInfos.get(i).value) });
                onInGameItemSlotView(vInGameItemSlotInfos.get(i).itemIdx, _sprite);
            }
            else
            {
                _sprite.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Linear search for an item index; the result decides between update and insert in
    /// onPushInGameItemSlotInfo.
    /// </summary>
    public bool isExistInGameItemSlotInfo(ulong _itemIdx)
    {
        bool _exist = false;
        for (int i = 0; i < vInGameItemSlotInfos.count; i++)
        {
            if (vInGameItemSlotInfos.get(i).itemIdx == _itemIdx)
            {
                _exist = true;
                break;
            }
        }

        return _exist;
    }

    /// <summary>
    /// Maps item indices to sprite names. Any other index leaves the sprite's current name
    /// unchanged.
    /// </summary>
    public void onInGameItemSlotView(ulong _itemIdx, UISprite _sprite)
    {
        switch (_itemIdx)
        {
            case 4:
                _sprite.spriteName = "icon_04";
                break;
            case 7:
                _sprite.spriteName = "icon_06";
                break;
            case 8:
                _sprite.spriteName = "icon_07";
                break;
            case 9:
                _sprite.spriteName = "icon_08";
                break;
        }
    }

    /// <summary>
    /// Shows the active item flags during the countdown; step 4 of either countdown hides them.
    /// </summary>
    public void onStartItemIconView()
    {
        vItemIconView.gameObject.SetActive(true);
        vItemIconView.onParser(vInGameInfomation.isMagnet, vInGameInfomation.isThrough, vInGameInfomation.isJump, vInGameInfomation.vIsGoldDouble);
    }
    #endregion

    #region start count
    /// <summary>
    /// Prepares and starts the pre-game countdown. It resets touch, picks the info panel by stage
    /// type and, in boss stages, starts the time-limit timer. It then freezes world time, shows
    /// digit 3 at zero scale and starts the countdown signal.
    /// </summary>
    public void onStartGameCount()
    {
        vTouchID = -1;
        base.gameObject.SetActive(true);

        vStageType = E_StageMgr.gStageMgr.stagetype;
        if (vStageType == StageType.normal)
        {
            vImpormation.SetActive(true);
            vBossImpormation.SetActive(false);
        }
        else if (vStageType == StageType.boss)
        {
            vImpormation.SetActive(false);
            vBossImpormation.SetActive(true);

            // The label shows whole seconds and tenths; for example, 12.35 s left gives "12:3".
            vTimeSpan = TimeSpan.FromSeconds((double)StaticDataInfomation.gBossModeCooltime);
            vFillBoseModeTimer.fillAmount = 1.0f;
            vBossModeTimerLabel.text = @global.sFunction.toString("{0:D0}:{1:D0}", new object[] { Mathf.FloorToInt((float)vTimeSpan.TotalSeconds), Mathf.FloorToInt(vTimeSpan.Milliseconds / 100.0f) });
            vBossStageCoolTimer.onStartTimer((float)StaticDataInfomation.gBossModeCooltime, new Action<float>(doUpdateBossModeTimer), new Action(doEndBossMode));
        }

        // World time is set to 0 and input is disabled until step 4 of the countdown restores
        // both.
        @global.sValue.gWorldTime = 0.0f;
        vTouchObject.SetActive(false);
        vStartCount.SetActive(true);

        vStartCount01.gameObject.SetActive(false);
        vStartCount02.gameObject.SetActive(false);
        vStartCount03.gameObject.SetActive(true);
        vStartCountGO.gameObject.SetActive(false);

        vStartCountSignal.onStartSignal(0.0f, 180.0f, new Action<float>(onUpdateGameCount), new Action(onFinishGameCount));

        // All four digits start at zero scale, so each grows from nothing as onUpdateGameCount
        // applies the signal value.
        vStartCount01.transform.localScale = Vector3.one * 0.0f;
        vStartCount02.transform.localScale = Vector3.one * 0.0f;
        vStartCount03.transform.localScale = Vector3.one * 0.0f;
        vStartCountGO.transform.localScale = Vector3.one * 0.0f;

        vGameStartCountCount = 0;

        onStartBlackBg();
        onStartItemIconView();

        vStageLabel.gameObject.SetActive(true);
        if (vStageType == StageType.boss)
        {
            // The boss icon name uses the boss stage index with two digits; for example, 3 gives
            // bm_icon_a03. The stage label is hidden for boss stages.
            vMonsterIcon.spriteName = @global.sFunction.toString("bm_icon_a{0:D2}", new object[] { vInGameInfomation.bossStageIdx });
            vMonsterLabel.text = vInGameInfomation.bossStageName;
            vStageLabel.gameObject.SetActive(false);
        }

        SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
    }

    /// <summary>
    /// Scales only the digit for the current step to the signal value, so earlier digits keep their
    /// last scale but are already hidden.
    /// </summary>
    void onUpdateGameCount(float _delta)
    {
        switch (vGameStartCountCount)
        {
            case 0:
                vStartCount03.transform.localScale = Vector3.one * vStartCountSignal.value;
                break;
            case 1:
                vStartCount02.transform.localScale = Vector3.one * vStartCountSignal.value;
                break;
            case 2:
                vStartCount01.transform.localScale = Vector3.one * vStartCountSignal.value;
                break;
            case 3:
                vStartCountGO.transform.localScale = Vector3.one * vStartCountSignal.value;
                break;
        }
    }

    /// <summary>
    /// Advances the step on each signal finish. Steps 1 to 3 show the next digit and restart the
    /// signal with a sound. Step 4 hides the counter, enables touch, sets world time to 1, starts
    /// the unit normally or in jump-stage mode, and begins moving the black background.
    /// </summary>
    void onFinishGameCount()
    {
        vGameStartCountCount++;
        switch (vGameStartCountCount)
        {
            case 1:
                vStartCount01.gameObject.SetActive(false);
                vStartCount02.gameObject.SetActive(true);
                vStartCount03.gameObject.SetActive(false);
                vStartCountGO.gameObject.SetActive(false);
                vStartCountSignal.onStartSignal(0.0f, 180.0f, new Action<float>(onUpdateGameCount), new Action(onFinishGameCount));
                SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
                break;
            case 2:
                vStartCount01.gameObject.SetActive(true);
                vStartCount02.gameObject.SetActive(false);
                vStartCount03.gameObject.SetActive(false);
                vStartCountGO.gameObject.SetActive(false);
                vStartCountSignal.onStartSignal(0.0f, 180.0f, new Action<float>(onUpdateGameCount), new Action(onFinishGameCount));
                SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
                break;
            case 3:
                vStartCount01.gameObject.SetActive(false);
                vStartCount02.gameObject.SetActive(false);
                vStartCount03.gameObject.SetActive(false);
                vStartCountGO.gameObject.SetActive(true);
                vStartCountSignal.onStartSignal(0.0f, 180.0f, new Action<float>(onUpdateGameCount), new Action(onFinishGameCount));
                SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
                break;
            case 4:
                vStartCount.SetActive(false);
                vTouchObject.SetActive(true);
                @global.sValue.gWorldTime = 1.0f;

                if (false == E_StageMgr.gStageMgr.isJumpStage)
                {
                    getUnit().onStartGame();
                }
                else
                {
                    getUnit().onStartJumpStageGame();
                }

                vMoveBlackBgTimer.onStartTimer(0.05f, new Action(onMoveBlackBg));
                vItemIconView.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Same countdown as onStartGameCount, but it keeps the current panels and boss timer, puts the
    /// unit into resurrection, and finishes through onFinishResurrectionCount.
    /// </summary>
    public void onStartResurrectionCount()
    {
        @global.sValue.gWorldTime = 0.0f;
        vTouchObject.SetActive(false);
        vStartCount.SetActive(true);

        vStartCount01.gameObject.SetActive(false);
        vStartCount02.gameObject.SetActive(false);
        vStartCount03.gameObject.SetActive(true);
        vStartCountGO.gameObject.SetActive(false);

        vStartCountSignal.onStartSignal(0.0f, 180.0f, new Action<float>(onUpdateGameCount), new Action(onFinishResurrectionCount));

        vStartCount01.transform.localScale = Vector3.one * 0.0f;
        vStartCount02.transform.localScale = Vector3.one * 0.0f;
        vStartCount03.transform.localScale = Vector3.one * 0.0f;
        vStartCountGO.transform.localScale = Vector3.one * 0.0f;

        getUnit().onStartResurrection();

        vGameStartCountCount = 0;

        onStartItemIconView();

        SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
    }

    /// <summary>
    /// Follows the same steps as onFinishGameCount, but step 4 clears the field instead of starting
    /// the unit. Every bullet fired by monsters is destroyed, and every non-boss monster gets
    /// doAllDeath.
    /// </summary>
    void onFinishResurrectionCount()
    {
        vGameStartCountCount++;
        switch (vGameStartCountCount)
        {
            case 1:
                vStartCount01.gameObject.SetActive(false);
                vStartCount02.gameObject.SetActive(true);
                vStartCount03.gameObject.SetActive(false);
                vStartCountGO.gameObject.SetActive(false);
                vStartCountSignal.onStartSignal(0.0f, 180.0f, new Action<float>(onUpdateGameCount), new Action(onFinishResurrectionCount));
                SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
                break;
            case 2:
                vStartCount01.gameObject.SetActive(true);
                vStartCount02.gameObject.SetActive(false);
                vStartCount03.gameObject.SetActive(false);
                vStartCountGO.gameObject.SetActive(false);
                vStartCountSignal.onStartSignal(0.0f, 180.0f, new Action<float>(onUpdateGameCount), new Action(onFinishResurrectionCount));
                SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
                break;
            case 3:
                vStartCount01.gameObject.SetActive(false);
                vStartCount02.gameObject.SetActive(false);
                vStartCount03.gameObject.SetActive(false);
                vStartCountGO.gameObject.SetActive(true);
                vStartCountSignal.onStartSignal(0.0f, 180.0f, new Action<float>(onUpdateGameCount), new Action(onFinishResurrectionCount));
                SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
                break;
            case 4:
                vStartCount.SetActive(false);
                vTouchObject.SetActive(true);
                @global.sValue.gWorldTime = 1.0f;
                vItemIconView.gameObject.SetActive(false);

                Vector<Entity> _entitys = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.firing);
                for (int i = 0; i < _entitys.count; i++)
                {
                    E_Firing _firing = _entitys.get(i) as E_Firing;
                    if (_firing.fromType == E_Firing.FromType.monster)
                    {
                        _firing.doDeath();
                    }
                }

                _entitys = SingletonObject<LayerMgr>.instance.getEntityList(EntityType.monster);
                for (int i = 0; i < _entitys.count; i++)
                {
                    E_Monster _monster = _entitys.get(i) as E_Monster;
                    if (true == _monster.isBoss)
                    {
                        continue;
                    }

                    _monster.doAllDeath();
                }
                break;
        }
    }
    #endregion

    #region black bg
    void onInitBlackBg()
    {
    }

    /// <summary>
    /// Places the black background at local y 1 when a countdown starts; onMoveBlackBg moves it up
    /// after GO.
    /// </summary>
    void onStartBlackBg()
    {
        vBlackBg.transform.localPosition = @global.sFunction.toVector3(0.0f, 1.0f, 0.0f);
    }

    /// <summary>
    /// While its world y is below 2, the background moves up by worldTime × 3 and re-arms the 0.05
    /// s timer. Once y reaches 2 the chain stops.
    /// </summary>
    void onMoveBlackBg()
    {
        if (vBlackBg.transform.position.y < 2.0f)
        {
            vBlackBg.transform.position += Vector3.up * @global.sFunction.worldTime * 3.0f;
            vMoveBlackBgTimer.onStartTimer(0.05f, new Action(onMoveBlackBg));
        }
    }
    #endregion

    #region boss mode
    /// <summary>
    /// Remaining boss seconds, taken from the same TimeSpan the label shows.
    /// </summary>
    public float bossModeLeaveTime
    {
        get
        {
            return (float)vTimeSpan.TotalSeconds;
        }
    }

    /// <summary>
    /// Subtracts the tick's seconds while more than 1 s remains; otherwise it snaps the time to
    /// zero. The fill is the remaining seconds over 100; for example, 50 s gives 0.5.
    /// </summary>
    void doUpdateBossModeTimer(float _timer)
    {
        if (vTimeSpan.TotalSeconds > 1.0)
        {
            TimeSpan _delta = TimeSpan.FromSeconds(_timer);
            vTimeSpan -= _delta;
        }
        else
        {
            vTimeSpan = TimeSpan.Zero;
        }

        vBossModeTimerLabel.text = @global.sFunction.toString("{0:D0}:{1:D0}", new object[] { Mathf.FloorToInt((float)vTimeSpan.TotalSeconds), Mathf.FloorToInt(vTimeSpan.Milliseconds / 100.0f) });
        vFillBoseModeTimer.fillAmount = (float)(vTimeSpan.TotalSeconds / 100.0);
    }

    /// <summary>
    /// Runs when the boss timer expires or doResultUI is called in a boss stage. It empties the
    /// timer fill and opens the result UI.
    /// </summary>
    void doEndBossMode()
    {
        addtime = 0.0f;
        vFillBoseModeTimer.fillAmount = 0.0f;

        GameObject _object = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "resultui");

        InGameInfomation _inGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(GameDataType.InGameInfomation);
        SaveInfomation _saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);

        // Writes the boss HP left in this run into the saved record for the current boss stage and
        // saves it.
        ulong _bossStageIdx = (ulong)E_StageMgr.gStageMgr.bosssatgeidx;
        SaveInfomation.BossStage _bossStage = _saveInfomation.getBossStage(_bossStageIdx);
        _bossStage.bossHp = _inGameInfomation.bossHp;
        _saveInfomation.onSave();
    }
    #endregion

    #region IDataInfomation
    /// <summary>
    /// Initial read of InGameInfomation. It writes every bar and label unconditionally, and only
    /// when a current stage exists.
    /// </summary>
    public void readFromDataInfomation(GameData _GameData)
    {
        switch (_GameData.p_DataType)
        {
            case GameDataType.InGameInfomation:
                {
                    InGameInfomation data = _GameData as InGameInfomation;
                    if (null != data.currentStage)
                    {
                        // With no boss gauge, the bar shows point over bossCallPoint; for example,
                        // 50 of 200 gives 0.25.
                        if (data.bossGuage == 0.0f)
                        {
                            if (data.currentStage.bossCallPoint == 0.0f)
                            {
                                // A call point of 0 would divide by zero, so the raw point is used
                                // instead.
                                vPlayPointBar.value = (float)data.point / 1.0f;
                            }
                            else
                            {
                                vPlayPointBar.value = (float)data.point / data.currentStage.bossCallPoint;
                            }
                            vPlayPointBarSprite.spriteName = "play_bar_04";
                        }
                        else
                        {
                            vPlayPointBar.value = data.bossGuage;
                            // While the boss gauge is shown, the point counter in the shared data
                            // is zeroed.
                            data.point = 0;
                            vPlayPointBarSprite.spriteName = "play_bar_05";
                        }

                        // The skill gauge fill is skill point over gSkillFiringPoint; for example,
                        // 30 of 60 gives 0.5.
                        vSkillPointSprite.fillAmount = data.skillfiringpoint / (float)StaticDataInfomation.gSkillFiringPoint;

                        vSkillPower = Mathf.FloorToInt((float)data.addskillfiringpower);
                        vScoreValue = data.score;
                        vGoldValue = data.inGameGold;
                        vCashValue = data.getcashcount;

                        if (vStageType == StageType.boss)
                        {
                            // Boss stage indices are offset by 100, so idx 103 is shown as STAGE
                            // 3.
                            vStageIndex = data.currentStage.idx - 100;
                        }
                        else
                        {
                            vStageIndex = data.currentStage.idx;
                        }

                        vSkillFiringPowerCount.text = @global.sFunction.toString("{0}", new object[] { vSkillPower });
                        vScore.text = @global.sFunction.moneyToString(vScoreValue);
                        vGold.text = @global.sFunction.moneyToString(vGoldValue);
                        vGem.text = @global.sFunction.moneyToString((ulong)vCashValue);
                        vStageLabel.text = @global.sFunction.toString("STAGE {0}", new object[] { vStageIndex });
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Per-change update of InGameInfomation. It rewrites a label only when its cached value
    /// differs, then drives the lighting pulses from the skill point.
    /// </summary>
    public void updateFromDataInfomation(GameData _GameData)
    {
        switch (_GameData.p_DataType)
        {
            case GameDataType.InGameInfomation:
                {
                    InGameInfomation data = _GameData as InGameInfomation;

                    if (data.bossGuage == 0.0f)
                    {
                        if (data.currentStage.bossCallPoint == 0.0f)
                        {
                            vPlayPointBar.value = (float)data.point / 1.0f;
                        }
                        else
                        {
                            vPlayPointBar.value = (float)data.point / data.currentStage.bossCallPoint;
                        }
                        vPlayPointBarSprite.spriteName = "play_bar_04";
                    }
                    else
                    {
                        vPlayPointBar.value = data.bossGuage;
                        data.point = 0;
                        vPlayPointBarSprite.spriteName = "play_bar_05";
                    }

                    vSkillPointSprite.fillAmount = data.skillfiringpoint / (float)StaticDataInfomation.gSkillFiringPoint;

                    // Each label is rewritten only when its value changed since the last update.
                    if (vSkillPower != Mathf.FloorToInt((float)data.addskillfiringpower))
                    {
                        vSkillPower = Mathf.FloorToInt((float)data.addskillfiringpower);
                        vSkillFiringPowerCount.text = @global.sFunction.toString("{0}", new object[] { vSkillPower });
                    }

                    if (vScoreValue != data.score)
                    {
                        vScoreValue = data.score;
                        vScore.text = @global.sFunction.moneyToString(vScoreValue);
                    }

                    if (vGoldValue != data.inGameGold)
                    {
                        vGoldValue = data.inGameGold;
                        vGold.text = @global.sFunction.moneyToString(vGoldValue);
                    }

                    if (vCashValue != data.getcashcount)
                    {
                        vCashValue = data.getcashcount;
                        vGem.text = @global.sFunction.moneyToString((ulong)vCashValue);
                    }

                    // Compares the cache against the raw idx, while the label shows the
                    // boss-adjusted value.
                    if (vStageIndex != data.currentStage.idx)
                    {
                        if (vStageType == StageType.boss)
                        {
                            vStageIndex = data.currentStage.idx - 100;
                        }
                        else
                        {
                            vStageIndex = data.currentStage.idx;
                        }
                        vStageLabel.text = @global.sFunction.toString("STAGE {0}", new object[] { vStageIndex });
                    }

                    // The cache is written again after the comparisons so the next update compares
                    // against this data.
                    vSkillPower = Mathf.FloorToInt((float)data.addskillfiringpower);
                    vScoreValue = data.score;
                    vGoldValue = data.inGameGold;
                    vCashValue = data.getcashcount;

                    if (vStageType == StageType.boss)
                    {
                        vStageIndex = data.currentStage.idx - 100;
                    }
                    else
                    {
                        vStageIndex = data.currentStage.idx;
                    }

                    // The pulse starts one point before the gauge is full; for example, with
                    // gSkillFiringPoint 100 it starts at 99. Below power 3 the background pulses.
                    // At power 3 the looping label pulse starts once, guarded by isLigtingReady.
                    if (Mathf.FloorToInt((float)StaticDataInfomation.gSkillFiringPoint) - 1 <= data.skillfiringpoint)
                    {
                        if (data.addskillfiringpower != 3)
                        {
                            onStartLighttingPointSprite();
                            isLigtingReady = true;
                        }
                        else
                        {
                            if (true == isLigtingReady)
                            {
                                onStartLighttingPointSpriteLabel();
                            }
                            isLigtingReady = false;
                        }
                    }
                }
                break;
        }
    }
    #endregion

    /// <summary>
    /// One item slot entry: the item index and its remaining value, drawn rounded up on the slot
    /// label.
    /// </summary>
    public struct InGameItemSlotInfo
    {
        public ulong itemIdx;
        public float value;
    }
}
