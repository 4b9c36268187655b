/*
 * Drives the in-game HUD of a boss stage. It turns touches on one touch area into player-unit
 * movement and skill shots, and runs a 3-2-1-GO countdown before play and after resurrection, with
 * world time and touch off until it ends. It flashes a boss warning, mirrors InGameInfomation data
 * into the point bar, skill gauge and stage label, and shows collected items in a row of slots.
 * init caches data, pushGameData registers touch and connects the data, and enterLayer and
 * outLayer call onStart and onFinish. onUpdateFromLayer advances every timer and signal each
 * frame, so animations and countdown steps only progress while the layer updates it.
 */
using UnityEngine;

using utillity;
using rennotia;
using guid = System.UInt64;

/// <summary>
/// A layer entity that is also the touch handler for vTouchObject and a listener for game data; the
/// timer and signal fields below are only advanced from onUpdateFromLayer.
/// </summary>
public class E_BossInGameUI : Entity , TouchMgr.ITouchEvent, IDataInfomation
{
	
	#region Parameter
	// ===========================================================================================
	// UI Parameter
	// ===========================================================================================
	[SerializeField]
	private GameObject vTouchObject = null;

	/// <summary>
	/// Filled lazily by getMap from the first map entity in LayerMgr.
	/// </summary>
	private E_Map vMap = null;
	
	/// <summary>
	/// Filled lazily by getUnit; OnEnable and OnDisable clear it so the next lookup fetches the
	/// current unit again.
	/// </summary>
	private E_Unit vUnit = null;

	// Start Count
	[SerializeField]
	private GameObject vStartCount = null;
	[SerializeField]
	private UISprite vStartCount03 = null;
	[SerializeField]
	private UISprite vStartCount02 = null;
	[SerializeField]
	private UISprite vStartCount01 = null;
	[SerializeField]
	private UISprite vStartCountGO = null;

    /// <summary>
    /// Set from LayerMgr's world camera in onInitCameraShake and refreshed before every shake.
    /// </summary>
    private Camera vCamera = null;
    private ShakeIt vShakeIt = null;

    // InGameInfomation
    private InGameInfomation vInGameInfomation = null;

    // 게임 중에 플레이 포인트바
    [SerializeField]
    private UIProgressBar vPlayPointBar = null;
    [SerializeField]
    private UISprite vPlayPointBarSprite = null;

    // Boss
    [SerializeField]
    private UISprite vBossBG = null;
    [SerializeField]
    private UISprite vBossWarnning = null;
    /// <summary>
    /// Drives the boss warning fade; it is advanced with world time, unlike the countdown and black
    /// background, which use UI time.
    /// </summary>
    private Timer vBossTime = new Timer();
    /// <summary>
    /// Number of warning flashes still to play; onStartBossWarnning sets it and
    /// onFinishoBossWarnning counts it down.
    /// </summary>
    private int vLoofCount = 0;

    // SkillFiringSlot
    [SerializeField]
    private UISprite vSkillPointSprite = null;
    [SerializeField]
    private UISprite vSkillPointBG = null;
    [SerializeField]
    private UILabel vSkillPointLabel = null;
    /// <summary>
    /// Shared by the two skill-gauge pulse animations, so starting one replaces the other;
    /// onTouchIn resets it when a skill fires.
    /// </summary>
    private Signal vLightingPointLabelSignal = new Signal();
    /// <summary>
    /// Set while the gauge is full but the power is not 3, so that reaching power 3 afterwards
    /// starts the label pulse exactly once.
    /// </summary>
    private bool isLigtingReady = false;
    [SerializeField]
    private UILabel vSkillFiringPowerCount = null;

    // item slot
    [SerializeField]
    private UISprite[] vInGameItems = null;
    [SerializeField]
    private UILabel[] vInGameItemTexts = null;
    [SerializeField]
    private ItemIconView vItemIconView = null;
    /// <summary>
    /// One collected item: its id and the number shown in its slot, rounded up.
    /// </summary>
    public struct InGameItemSlotInfo 
    {
		public guid itemIdx;
        public float value;
    }
    /// <summary>
    /// Entry i is drawn in vInGameItems[i] and vInGameItemTexts[i], so list order is slot order and
    /// both arrays must be at least as long as the list.
    /// </summary>
    private Vector<InGameItemSlotInfo> vInGameItemSlotInfos = new Vector<InGameItemSlotInfo>();

    /// <summary>
    /// Finger that owns movement; -1 means no finger owns it, and the next touch on vTouchObject
    /// claims it.
    /// </summary>
    private int vTouchID = -1;
    #endregion

    #region Game / Resurrection Count
    /// <summary>
    /// Countdown step from 0 to 4: 0 to 3 select the sprite being scaled, and reaching 4 ends the
    /// countdown.
    /// </summary>
    private int vGameStartCountCount = 0;
    /// <summary>
    /// Its isRunning state also blocks opening the pause UI while a countdown plays.
    /// </summary>
    private Signal vStartCountSignal = new Signal();
    #endregion

    #region Stage Label
    [SerializeField]
    private UILabel vStageLabel = null;

    #endregion

    #region Black Bg
    [SerializeField]
    private UISprite vBlackBg = null;
    /// <summary>
    /// Re-arms itself from onMoveBlackBg to move the black background in small steps; it is
    /// advanced with UI time.
    /// </summary>
    private Timer vMoveBlackBgTimer = new Timer();
    #endregion

    #region Base

	public E_BossInGameUI() : base()
	{

	}

    public override void OnApplicationFocus(bool _FocusStatus) 
    {
    }

    /// <summary>
    /// When the app goes to the background, opens the pause UI unless a pause, result or game-over
    /// UI is already on a layer, so no second overlay stacks on top.
    /// </summary>
    public override void OnApplicationPause(bool _PauseStatus)
    {
        if (_PauseStatus)
        {
            bool vIsPause = true;

            Vector<Entity> vPauseUI = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.pauseui);
            if (0 != vPauseUI.count)
            {
                vIsPause = false;
            }

            vPauseUI = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.resultui);
            if (0 != vPauseUI.count)
            {
                vIsPause = false;
            }

            vPauseUI = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.gameoverui);
            if (0 != vPauseUI.count)
            {
                vIsPause = false;
            }

            if (vIsPause)
            {
                onPressedPause();
            }
        }
    }

    /// <summary>
    /// The type must be set before onInit so LayerMgr lists this entity as bossingameui.
    /// </summary>
    public override void init() 
	{
        base.init();

        vType = define.EntityType.bossingameui;

        onInit();
    }

    /// <summary>
    /// Registers vTouchObject with this object as its touch handler and connects InGameInfomation
    /// so the IDataInfomation methods below receive its changes; removeGameData disconnects it
    /// again.
    /// </summary>
    public override void pushGameData()
    {
		base.pushGameData();

        pushTouchRegistry(vTouchObject, this);

        
        conectGameData(define.GameDataType.InGameInfomation);
    }

	public override void removeGameData()
	{
		base.removeGameData();
		
		disconectGameData(define.GameDataType.InGameInfomation);
	}

	public override void enterLayer()
	{
        onStart();
    }
	
	public override void outLayer()
	{
        onFinish();
    }

    public override void setLayer() 
	{ 
		base.setLayer(); 
	}

    /// <summary>
    /// Consumes the back key only while this UI is active, attached to a parent and world time is
    /// above zero; otherwise it returns false and the key passes on.
    /// </summary>
    public override bool onBackPressed()
    {
        if (gameObject.activeSelf && null != gameObject.transform.parent && global::sFunction.worldTime > 0f)
        {
            onPressedPause();

            return true;
        }
        
        return false;
    }

	#endregion

	public bool isTouchOn
	{
		get { return vTouchObject.activeSelf; }
	}

	public void onInit()
	{
        onInitCameraShake();

        // 게임 플레이 중의 UI를 설정하는 InGameInfomation
        onInitInGameInfomation();

        onInitBlackBg();

    }
	
	public void onStart()
	{
        onInitBoss();
        vSkillPointBG.Bright(true);
    }

	public void onFinish()
	{
        onFinishoBossWarnning();

        onAllRemoveInGameItemSlotInfo();
    }

    /// <summary>
    /// Takes the first map entity; if the cast fails the field stays null and the next call
    /// searches again.
    /// </summary>
    private E_Map getMap()
    {
        if (null == vMap)
        {
            Vector<Entity> vEntity = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.map);
            vMap = vEntity.get(0) as E_Map;
        }

        return vMap;
    }

	private E_Unit getUnit()
	{
        if (null == vUnit)
        {
            Vector<Entity> vEntity = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.unit);
            vUnit = vEntity.get(0) as E_Unit;
        }

		return vUnit;
	}
	
	public void setTouchEnable(bool _value)
	{
		vTouchObject.SetActive(_value);
	}

	/// <summary>
	/// Re-enabling turns the touch area back on and forgets the cached unit.
	/// </summary>
	public override void OnEnable()
	{
        vUnit = null;

        setTouchEnable(true);
    }

	public override void OnDisable()
	{
        vUnit = null;

        setTouchEnable(false);
    }

	#region Pause
	/// <summary>
	/// The pause prefab is loaded only when no countdown is running, but the click sound plays in
	/// both cases.
	/// </summary>
	public void onPressedPause()
	{
        if (!vStartCountSignal.isRunning)
        {
            GameObject vEntityPrefab = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "pauseui", false);
        }

		SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Click_Tap_Knock_Subtle_mono");
	}
	#endregion

	/// <summary>
	/// Shake, bar and boss-warning timers run on world time, while the black background and both
	/// signals run on UI time, so the countdown animates even with world time at zero. The lighting
	/// signal gets 540 per UI-time unit against 360 for the countdown, so it advances 1.5 times as
	/// fast.
	/// </summary>
	public override void onUpdateFromLayer() 
	{
        shakeIt.update(global::sFunction.worldTime);

        BarUpdate(global::sFunction.worldTime);

        vBossTime.updateTimer(global::sFunction.worldTime);

        vMoveBlackBgTimer.updateTimer(global::sFunction.uiTime);

        vStartCountSignal.updateSignal(global::sFunction.uiTime * 360f);
        vLightingPointLabelSignal.updateSignal(global::sFunction.uiTime * 540f);
    }

    public override void onLateUpdateFromLayer() 
	{ }

    /// <summary>
    /// Handles a new touch. The first touch on the touch area claims movement ownership, and two or
    /// more touches fire the skill if the unit is not invincible, already shooting or dead.
    /// </summary>
    public void onTouchIn(TouchMgr.TouchRegistry _touchRegistry, TouchMgr.TouchInfo _value)
	{
        if (!base.gameObject.activeSelf)
        {
            return;
        }

        if (null == _value)
		{ return; }

        if (vTouchID == -1 && null != _value.touchInObject && _value.touchInObject.Equals(vTouchObject))
        {
            vTouchID = _value.fingerID;
        }

        if (null != _value.touchInObject && _value.touchInObject.Equals(vTouchObject) && 2 <= _value.touchCount && null != getUnit())
        {
            if (getUnit().isInvincibility)
            { return; }

            if (getUnit().isSkillShoot)
            { return; }

            if (getUnit().isDeath)
            { return; }

            // Stops any gauge pulse and restores the normal brightness and font size before the
            // shot.
            vLightingPointLabelSignal.resetSignal();
            vSkillPointBG.Bright(1f);
            vSkillPointLabel.fontSize = vSkillPointLabel.defaultFontSize;

            SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
            InGameInfomation vInGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
            
            // Shot count comes from the save data and shot type from the floored power; e.g. power
            // 2.7 gives type 2. The power is always reset to 0, but the skill point only when the
            // type is 3.
            if (vInGameInfomation.isSkillFiringReady)
			{
                E_Effect.onCreateEffect(7ul, getUnit());
				
				int vCount = Mathf.FloorToInt(vSaveInfomation.addSkillFiringCount);
                int vType = Mathf.FloorToInt(vInGameInfomation.addskillfiringpower);
                
                getUnit().onSkillShoot(vCount, vType);
                vInGameInfomation.addskillfiringpower = 0ul;
				if (3 == vType)
				{
					vInGameInfomation.skillfiringpoint = 0;
				}
            }
		}
	}

	/// <summary>
	/// Moves the unit by the drag of the owning finger only; other fingers on the same area are
	/// ignored.
	/// </summary>
	public void onTouch(TouchMgr.TouchRegistry _touchRegistry, TouchMgr.TouchInfo _value)
	{
        if (!base.gameObject.activeSelf)
        {
            return;
        }

        if (null == _value)
		{ return; }

        if (null == _value.touchOnObject)
		{ return; }

        if (vTouchID == -1 && null != _value.touchOnObject && _value.touchOnObject.Equals(vTouchObject))
        {
            vTouchID = _value.fingerID;
        }

        if (_value.fingerID == vTouchID && null != _value.touchOnObject && _value.touchOnObject.Equals(vTouchObject) && null != getUnit())
        {
			// Delta is scaled by 0.01 and by the screen-width ratio; e.g. a delta of (50, 0) with
			// a ratio of 1 moves the unit by (0.5, 0).
			getUnit().onMove(((Vector2)_value.deltaPosition * 0.01f * global::sFunction.getBaseWidthPerWidth()));
        }
	}

	/// <summary>
	/// Releases movement ownership when the owning finger lifts, so the next touch on the area can
	/// claim it.
	/// </summary>
	public void onTouchOut(TouchMgr.TouchRegistry _touchRegistry, TouchMgr.TouchInfo _value)
	{
        if (!base.gameObject.activeSelf)
        {
            return;
        }

        if (null == _value)
		{ return; }

        if (_value.fingerID == vTouchID)
        {
            if (null != _value.touchOutObject)
            { 

            }

            vTouchID = -1;
        }
    }

	#region CameraShake
	/// <summary>
	/// Adds the ShakeIt component on first access and reuses it after that.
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
	/// Refetches the world camera so the shake targets the camera that is current now; the returned
	/// command is what onStopCameraShake takes.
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

    #region InGameInfomation
    private void onInitInGameInfomation()
    {
        vInGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
    }
    #endregion

	#region Bar
    private void BarUpdate(float _deltatime)
    {
    }
	#endregion

    #region Boss
    /// <summary>
    /// Vibrates only when the vibrator option in the save data is on; the pattern array is passed
    /// on unchanged.
    /// </summary>
    public void onRequestBossVibrate()
    {
        SaveInfomation vSaveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        if (vSaveInfomation.vibator)
        {
            long[] vBossPattern = new long[4] { 500, 1000, 500, 1000 };

            DeviceConfigConnect.VibrateCommand.request(vBossPattern, false, onRecivetBossVibrate);
        }
    }

    public void onRecivetBossVibrate(DevicePluginStream.ResponesStream _origin)
    {
    }

    /// <summary>
    /// Hides the boss warning and clears its flash count at each layer entry.
    /// </summary>
    private void onInitBoss()
    {
        vBossBG.gameObject.SetActive(false);
        vBossWarnning.gameObject.SetActive(false);

        vLoofCount = 0;
    }

    /// <summary>
    /// The first flash lasts 0.5 and later ones 1; the boss music and warning sound start here
    /// along with the vibration request.
    /// </summary>
    public void onStartBossWarnning()
    {
        vBossTime.onStartTimer(0.5f, onUpdateBossWarnning, onFinishoBossWarnning);

        vBossBG.gameObject.SetActive(true);
        vBossWarnning.gameObject.SetActive(true);

        vLoofCount = 3;

        SingletonObject<SoundMgr>.instance.playBGMFromUI("HereComesTheBoss");
        SingletonObject<SoundMgr>.instance.playEffectFromUI("warning_02_3t");

        onRequestBossVibrate();
    }

    /// <summary>
    /// Fades both warning sprites from fully opaque toward clear as the timer's percent goes from 0
    /// to 1.
    /// </summary>
    private void onUpdateBossWarnning(float _delta)
    {
        vBossBG.alpha = 1f - vBossTime.getPercent();
        vBossWarnning.alpha = 1f - vBossTime.getPercent();
    }

    /// <summary>
    /// Decrements the flash count and plays another one-second flash while it is still positive,
    /// otherwise hides the warning; onFinish also calls this to hide it when leaving the layer.
    /// </summary>
    private void onFinishoBossWarnning()
    {
        vLoofCount--;

        if (0 < vLoofCount)
        {
            vBossTime.onStartTimer(1f, onUpdateBossWarnning, onFinishoBossWarnning);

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

    // ===========================================================================================
    #region GameCountSlot
    // ===========================================================================================
    #region 스킬버튼 밝아졌다가 어두워졌다가
    private void onStartLighttingPointSprite()
    {
        // Pulses the gauge background over a span of 360 times 3; brightness is 1 plus half the
        // signal value.
        vLightingPointLabelSignal.onStartSignal(0f, 360f * 3f, onUpdateLighttingPointSprite, onFinishLighttingPointSprite);
    }

    private void onUpdateLighttingPointSprite(float _value)
    {
        float vValue = vLightingPointLabelSignal.value;

        vSkillPointBG.Bright(1f + vValue * 0.5f);
    }

    /// <summary>
    /// Puts the skill point sprite back to normal brightness when the pulse ends.
    /// </summary>
    private void onFinishLighttingPointSprite()
    {
        vSkillPointSprite.Bright(1f);
    }
    #endregion

    /// <summary>
    /// Same pulse as above, but the skill point label also grows by floor(value times 10); e.g. a
    /// value of 0.5 adds 5 to the default font size.
    /// </summary>
    private void onStartLighttingPointSpriteLabel()
    {
        vLightingPointLabelSignal.onStartSignal(0f, 360f * 3f, onUpdateLighttingPointSpriteLabel, onFinishLighttingPointSpriteLabel);
    }

    private void onUpdateLighttingPointSpriteLabel(float _value)
    {
        float vValue = vLightingPointLabelSignal.value;

        vSkillPointBG.Bright(1f + vValue * 0.5f);

        vSkillPointLabel.fontSize = vSkillPointLabel.defaultFontSize + Mathf.FloorToInt(vValue * 10f);
    }

    /// <summary>
    /// Restarts the same pulse, so the label keeps pulsing until onTouchIn resets the signal or
    /// another pulse replaces it.
    /// </summary>
    private void onFinishLighttingPointSpriteLabel()
    {
        vSkillPointSprite.Bright(1f);
        vSkillPointLabel.fontSize = vSkillPointLabel.defaultFontSize;
        vLightingPointLabelSignal.onStartSignal(0f, 360f * 3f, onUpdateLighttingPointSpriteLabel, onFinishLighttingPointSpriteLabel);
    }

    #region Game Resurrection Count
    /// <summary>
    /// Marks the run as a resurrection in the shared data before the resurrection countdown starts.
    /// </summary>
    public void onStartResurrection()
	{
        SingletonObject<SoundMgr>.instance.playBGMFromUI();

        vInGameInfomation.isResurrection = true;

        onStartResurrectionCount();
    }
    #endregion
    #endregion

	// ===========================================================================================
    #region Play Update Method
	// ===========================================================================================
    // ===========================================================================================
    //  ItemSlot
	// ===========================================================================================
    #region ItemSlot
    public void onPushInGameItemSlotInfo(guid _itemIdx, float _value)
    {
        // An id already in the list only has its value updated, so each id holds at most one slot.
        if (isExistInGameItemSlotInfo(_itemIdx))
        {
            onUpdateInGameItemSlotInfo(_itemIdx, _value);
            return;
        }

        InGameItemSlotInfo vInGameItemSlotInfo;

        vInGameItemSlotInfo.itemIdx = _itemIdx;
        vInGameItemSlotInfo.value = _value;

        // New items go to the end, and then every slot is redrawn from the list.
        vInGameItemSlotInfos.push(vInGameItemSlotInfo);

        // Slot i is shown when the list has an entry i; its label is the value rounded up, e.g.
        // 2.1 shows "3", and slots past the list end are hidden.
        for (int vLoop = 0 ; vLoop < vInGameItems.Length; vLoop++)
        {
            UISprite vUISprite = vInGameItems[vLoop];
            UILabel vUILabel = vInGameItemTexts[vLoop];

			if (vInGameItemSlotInfos.count > vLoop)
            {
                vUISprite.gameObject.SetActive(true);
                vUILabel.text = global::sFunction.toString("{0}", Mathf.CeilToInt(vInGameItemSlotInfos.get(vLoop).value));

                // 이미지는 따로 . . . 
                onInGameItemSlotView(vInGameItemSlotInfos.get(vLoop).itemIdx, vUISprite);
            }

            else
            {
                vUISprite.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Replaces each entry with this id in place, removing it and inserting at the same index, so
    /// it keeps its slot; only that slot is redrawn.
    /// </summary>
    public void onUpdateInGameItemSlotInfo(guid _itemIdx, float _value)
    {
        for (int vLoop = 0; vLoop < vInGameItemSlotInfos.count; vLoop++)
        {
            if (vInGameItemSlotInfos.get(vLoop).itemIdx == _itemIdx)
            {
                UISprite vUISprite = vInGameItems[vLoop];
                UILabel vUILabel = vInGameItemTexts[vLoop];

                InGameItemSlotInfo vInGameItemSlotInfo;
                vInGameItemSlotInfo.itemIdx = _itemIdx;
                vInGameItemSlotInfo.value = _value;

                int vKindOfItemsIndex = vLoop;
                vInGameItemSlotInfos.remove(vKindOfItemsIndex);
                vInGameItemSlotInfos.push(vKindOfItemsIndex, vInGameItemSlotInfo);

                onInGameItemSlotView(vInGameItemSlotInfos.get(vLoop).itemIdx, vUISprite);

                vUISprite.gameObject.SetActive(true);
                vUILabel.text = global::sFunction.toString("{0}", Mathf.CeilToInt(_value));
            }
        }
    }

    /// <summary>
    /// Removes only the first entry with this id and redraws every slot, so later items move down
    /// one slot; an unknown id changes nothing but still redraws.
    /// </summary>
    public void onRemoveInGameItemSlotInfo(guid _itemIdx)
    {
        for (int vLoop = 0; vLoop < vInGameItemSlotInfos.count; vLoop++)
        {
            if (vInGameItemSlotInfos.get(vLoop).itemIdx == _itemIdx)
            {
                vInGameItemSlotInfos.remove(vLoop);
                break;
            }
        }

        for (int vLoop = 0; vLoop < vInGameItems.Length; vLoop++)
        {
            UISprite vUISprite = vInGameItems[vLoop];
            UILabel vUILabel = vInGameItemTexts[vLoop];

            if (vInGameItemSlotInfos.count > vLoop)
            {
                vUISprite.gameObject.SetActive(true);
                vUILabel.text = global::sFunction.toString("{0}", Mathf.CeilToInt(vInGameItemSlotInfos.get(vLoop).value));
                onInGameItemSlotView(vInGameItemSlotInfos.get(vLoop).itemIdx, vUISprite);
            }

            else
            {
                vUISprite.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Empties the list from the end and then hides every slot, since no entry is left to show.
    /// </summary>
    public void onAllRemoveInGameItemSlotInfo()
    {
        for (int vLoop = vInGameItemSlotInfos.count - 1; vLoop >= 0; vLoop--)
        {
            vInGameItemSlotInfos.remove(vLoop);
        }

        for (int vLoop = 0; vLoop < vInGameItems.Length; vLoop++)
        {
            UISprite vUISprite = vInGameItems[vLoop];
            UILabel vUILabel = vInGameItemTexts[vLoop];

            if (vInGameItemSlotInfos.count > vLoop)
            {
                vUISprite.gameObject.SetActive(true);
                vUILabel.text = global::sFunction.toString("{0}", Mathf.CeilToInt(vInGameItemSlotInfos.get(vLoop).value));
                onInGameItemSlotView(vInGameItemSlotInfos.get(vLoop).itemIdx, vUISprite);
            }

            else
            {
                vUISprite.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Linear search through the list by item id.
    /// </summary>
    public bool isExistInGameItemSlotInfo(guid _itemIdx)
    {
        bool vIsExistInGameItemSlotInfo = false;

        for (int vLoop = 0; vLoop < vInGameItemSlotInfos.count; vLoop++)
        {
            if (vInGameItemSlotInfos.get(vLoop).itemIdx == _itemIdx)
            {
                vIsExistInGameItemSlotInfo = true;
                break;
            }
        }

        return vIsExistInGameItemSlotInfo;
    }

    /// <summary>
    /// Only ids 4 to 9 are mapped, by offset from 4: offsets 0, 3, 4 and 5 set a sprite name, e.g.
    /// id 7 gives offset 3 and "icon_06". Offsets 1 and 2 and ids outside the range leave the
    /// sprite as it was.
    /// </summary>
    public void onInGameItemSlotView(guid _itemIdx, UISprite _sprite)
    {
        if (4 <= _itemIdx && 9 >= _itemIdx)
        {
            switch (_itemIdx - 4)
            {
                case 0:
                    {
						_sprite.spriteName = "icon_04"; // 매그넷
                        break;
                    }

                case 3:
                    {
						_sprite.spriteName = "icon_06"; // 파워업
                        break;
                    }

                case 4:
                    {
						_sprite.spriteName = "icon_07"; // 보호막
                        break;
                    }

                case 5:
                    {
						_sprite.spriteName = "icon_08"; // 점프
                        break;
                    }

            }
        }
    }
    #endregion

    /// <summary>
    /// Shows the item icon panel with the current magnet, through, jump and double-gold flags; both
    /// countdowns hide it again at their last step.
    /// </summary>
    public void onStartItemIconView()
    {
        vItemIconView.gameObject.SetActive(true);
        vItemIconView.onParser(vInGameInfomation.isMagnet, vInGameInfomation.isThrough, vInGameInfomation.isJump, vInGameInfomation.vIsGoldDouble);
    }

    /// <summary>
    /// Starts the opening countdown. World time goes to 0 and the touch area is disabled so nothing
    /// moves or takes input; only the "3" sprite is visible, and the ownership, step and black
    /// background are reset.
    /// </summary>
    public void onStartGameCount()
    {
        vTouchID = -1;
        base.gameObject.SetActive(true);
        global::sValue.gWorldTime = 0f;
        vTouchObject.SetActive(false);

        vStartCount.SetActive(true);
        vStartCount01.gameObject.SetActive(false);
        vStartCount02.gameObject.SetActive(false);
        vStartCount03.gameObject.SetActive(true);
        vStartCountGO.gameObject.SetActive(false);

        vStartCountSignal.onStartSignal(0f, 360f * 0.5f, onUpdateGameCount, onFinishGameCount);

        // All four sprites start at zero scale so each one grows from nothing while its step
        // plays.
        vStartCount01.transform.localScale = Vector3.one * 0f;
        vStartCount02.transform.localScale = Vector3.one * 0f;
        vStartCount03.transform.localScale = Vector3.one * 0f;
        vStartCountGO.transform.localScale = Vector3.one * 0f;

        vGameStartCountCount = 0;

        onStartBlackBg();
        onStartItemIconView();
        
        SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
    }
    
    /// <summary>
    /// Used by both countdowns: scales the sprite of the current step (0 to "3", 1 to "2", 2 to
    /// "1", 3 to GO) by the signal value.
    /// </summary>
    private void onUpdateGameCount(float _delta)
    {
        switch (vGameStartCountCount)
        {
            case 0:
                {
                    vStartCount03.transform.localScale = Vector3.one * vStartCountSignal.value;
                    break;
                }

            case 1:
                {
                    vStartCount02.transform.localScale = Vector3.one * vStartCountSignal.value;
                    break;
                }

            case 2:
                {
                    vStartCount01.transform.localScale = Vector3.one * vStartCountSignal.value;
                    break;
                }

            case 3:
                {
                    vStartCountGO.transform.localScale = Vector3.one * vStartCountSignal.value;
                    break;
                }
        }
    }

    /// <summary>
    /// Advances the step when the signal ends: steps 1 to 3 swap the visible sprite and restart the
    /// signal with a sound, and step 4 ends the countdown.
    /// </summary>
    private void onFinishGameCount()
    {
        vGameStartCountCount++;

        switch (vGameStartCountCount)
        {
            case 1:
                {
                    vStartCount01.gameObject.SetActive(false);
                    vStartCount02.gameObject.SetActive(true);
                    vStartCount03.gameObject.SetActive(false);
                    vStartCountGO.gameObject.SetActive(false);

                    vStartCountSignal.onStartSignal(0f, 360f * 0.5f, onUpdateGameCount, onFinishGameCount);
                    SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
                    break;
                }

            case 2:
                {
                    vStartCount01.gameObject.SetActive(true);
                    vStartCount02.gameObject.SetActive(false);
                    vStartCount03.gameObject.SetActive(false);
                    vStartCountGO.gameObject.SetActive(false);

                    vStartCountSignal.onStartSignal(0f, 360f * 0.5f, onUpdateGameCount, onFinishGameCount);
                    SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
                    break;
                }

            case 3:
                {
                    vStartCount01.gameObject.SetActive(false);
                    vStartCount02.gameObject.SetActive(false);
                    vStartCount03.gameObject.SetActive(false);
                    vStartCountGO.gameObject.SetActive(true);

                    vStartCountSignal.onStartSignal(0f, 360f * 0.5f, onUpdateGameCount, onFinishGameCount);
                    
                    SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
                    break;
                }

            case 4:
                {
                    // Ends the opening countdown: hides it, enables touch, sets world time back to
                    // 1, starts the unit, and begins moving the black background 0.05 later.
                    vStartCount.SetActive(false);
                    vTouchObject.SetActive(true);
                    global::sValue.gWorldTime = 1f;
                    getUnit().onStartGame();

                    vMoveBlackBgTimer.onStartTimer(0.05f, onMoveBlackBg);

                    vItemIconView.gameObject.SetActive(false);
                    break;
                }
        }
    }
    
    /// <summary>
    /// Same countdown as onStartGameCount, but it tells the unit it is resurrecting and ends
    /// through onFinishResurrectionCount. It does not reset touch ownership, the object's active
    /// state or the black background.
    /// </summary>
    public void onStartResurrectionCount()
    {
        global::sValue.gWorldTime = 0f;
        vTouchObject.SetActive(false);

        vStartCount.SetActive(true);
        vStartCount01.gameObject.SetActive(false);
        vStartCount02.gameObject.SetActive(false);
        vStartCount03.gameObject.SetActive(true);
        vStartCountGO.gameObject.SetActive(false);

        vStartCountSignal.onStartSignal(0f, 360f * 0.5f, onUpdateGameCount, onFinishResurrectionCount);

        vStartCount01.transform.localScale = Vector3.one * 0f;
        vStartCount02.transform.localScale = Vector3.one * 0f;
        vStartCount03.transform.localScale = Vector3.one * 0f;
        vStartCountGO.transform.localScale = Vector3.one * 0f;

        getUnit().onStartResurrection();

        vGameStartCountCount = 0;
        onStartItemIconView();
        SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
    }

    /// <summary>
    /// Same step sequence as onFinishGameCount; step 4 does not restart the unit or move the black
    /// background but clears the field instead.
    /// </summary>
    private void onFinishResurrectionCount()
    {
        vGameStartCountCount++;
        
        switch (vGameStartCountCount)
        {
            case 1:
                {
                    vStartCount01.gameObject.SetActive(false);
                    vStartCount02.gameObject.SetActive(true);
                    vStartCount03.gameObject.SetActive(false);
                    vStartCountGO.gameObject.SetActive(false);

                    vStartCountSignal.onStartSignal(0f, 360f * 0.5f, onUpdateGameCount, onFinishResurrectionCount);

                    SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
                    break;
                }

            case 2:
                {
                    vStartCount01.gameObject.SetActive(true);
                    vStartCount02.gameObject.SetActive(false);
                    vStartCount03.gameObject.SetActive(false);
                    vStartCountGO.gameObject.SetActive(false);

                    vStartCountSignal.onStartSignal(0f, 360f * 0.5f, onUpdateGameCount, onFinishResurrectionCount);

                    SingletonObject<SoundMgr>.instance.playEffectFromUI("countdown");
                    break;
                }

            case 3:
                {
                    vStartCount01.gameObject.SetActive(false);
                    vStartCount02.gameObject.SetActive(false);
                    vStartCount03.gameObject.SetActive(false);
                    vStartCountGO.gameObject.SetActive(true);

                    vStartCountSignal.onStartSignal(0f, 360f * 0.5f, onUpdateGameCount, onFinishResurrectionCount);
                    SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_start");
                    break;
                }

            case 4:
                {
                    vStartCount.SetActive(false);
                    vTouchObject.SetActive(true);
                    global::sValue.gWorldTime = 1f;

                    vItemIconView.gameObject.SetActive(false);

                    // Removes every projectile fired by a monster and then every non-boss monster,
                    // so the revived player starts with only the boss left.
                    Vector<Entity> vEnemyFiringList = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.firing);
                    for (int vLoop = 0; vLoop < vEnemyFiringList.count; vLoop++)
                    {
                        E_Firing vFiringEntity = vEnemyFiringList.get(vLoop) as E_Firing;
                        if (E_Firing.FromType.monster == vFiringEntity.fromType)
                        {
                            vFiringEntity.doDeath();
                        }
                    }

                    Vector<Entity> vEnemyList = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.monster);
                    for (int vLoop = 0; vLoop < vEnemyList.count; vLoop++)
                    {
                        E_Monster vEnemyEntity = vEnemyList.get(vLoop) as E_Monster;
                        if (vEnemyEntity.isBoss)
                        {
                            continue;
                        }

                        vEnemyEntity.doDeath();
                    }

                    break;
                }
        }
    }
    #endregion

    #region Black Bg Methods
    private void onInitBlackBg()
    {
    }

    /// <summary>
    /// Puts the black background back at local (0, 1, 0) before each opening countdown.
    /// </summary>
    private void onStartBlackBg()
    {
        vBlackBg.transform.localPosition = global::sFunction.toVector3(0f, 1f, 0f);
    }

    /// <summary>
    /// Moves the background up by world time times 3 each tick and re-arms the 0.05 timer while its
    /// world y is below 2; once it reaches 2 the timer is not restarted and the motion stops.
    /// </summary>
    private void onMoveBlackBg()
	{
        if(vBlackBg.transform.position.y < 2f)
		{
            vBlackBg.transform.position += Vector3.up * global::sFunction.worldTime * 3.0f;

            vMoveBlackBgTimer.onStartTimer(0.05f, onMoveBlackBg);
        }
    }
    #endregion

    #region IDataInfomation Method
    /// <summary>
    /// Called with the full data at connect time. Only InGameInfomation is handled, and only once
    /// it has a current stage.
    /// </summary>
    public void readFromDataInfomation(GameData _GameData)
	{
        define.GameDataType vGameDataType = _GameData.p_DataType;

        switch (vGameDataType)
        {
		case define.GameDataType.InGameInfomation:
			{
				InGameInfomation vInGameInfomation = _GameData as InGameInfomation;

				if (null != vInGameInfomation.currentStage)
				{
					// With no boss gauge the bar shows progress toward the boss call, e.g. point
					// 150 of 300 gives 0.5. Otherwise the bar shows the gauge and the point total
					// is written back to 0.
					if (0f == vInGameInfomation.bossGuage)
					{
						vPlayPointBar.value = (float)vInGameInfomation.point / vInGameInfomation.currentStage.bossCallPoint;
                        vPlayPointBarSprite.spriteName = "play_bar_04";
                    }
                    else
                    {
                        vPlayPointBar.value = vInGameInfomation.bossGuage;
                        vInGameInfomation.point = 0d;
                        vPlayPointBarSprite.spriteName = "play_bar_05";
                    }
					
					// The gauge fill is skill points over the static maximum; the stage label
					// subtracts 100 from the stage index, e.g. 103 shows "STAGE 3".
					vSkillPointSprite.fillAmount = vInGameInfomation.skillfiringpoint / (float)StaticDataInfomation.gSkillFiringPoint;
					vSkillFiringPowerCount.text = global::sFunction.toString("{0}", Mathf.FloorToInt(vInGameInfomation.addskillfiringpower));
                    vStageLabel.text = global::sFunction.toString("STAGE {0}", vInGameInfomation.currentStage.idx - 100ul);
				}

				break;
			}
        }
	}

    /// <summary>
    /// Called on each data change; it repeats the display logic of readFromDataInfomation and then
    /// chooses which gauge pulse to run.
    /// </summary>
    public void updateFromDataInfomation(GameData _GameData)
    {
        define.GameDataType vGameDataType = _GameData.p_DataType;

        switch (vGameDataType)
        {
            case define.GameDataType.InGameInfomation:
                {
                    InGameInfomation vInGameInfomation = _GameData as InGameInfomation;

                    if (0f == vInGameInfomation.bossGuage)
                    {
                        vPlayPointBar.value = (float)vInGameInfomation.point / vInGameInfomation.currentStage.bossCallPoint;
                        vPlayPointBarSprite.spriteName = "play_bar_04";
                    }
                    else
                    {
                        vPlayPointBar.value = vInGameInfomation.bossGuage;
                        vInGameInfomation.point = 0d;
                        vPlayPointBarSprite.spriteName = "play_bar_05";
                    }

                    
                    vSkillPointSprite.fillAmount = vInGameInfomation.skillfiringpoint / (float)StaticDataInfomation.gSkillFiringPoint;
                    vSkillFiringPowerCount.text = global::sFunction.toString("{0}", Mathf.FloorToInt(vInGameInfomation.addskillfiringpower));
                    vStageLabel.text = global::sFunction.toString("STAGE {0}", vInGameInfomation.currentStage.idx - 100ul);
                    

                    // 스킬 보상이 다 차고 깜빡깜빡
                    // 보상이 변경됐을 때
                    if ((Mathf.FloorToInt(StaticDataInfomation.gSkillFiringPoint) - 1) <= vInGameInfomation.skillfiringpoint)
                    {
                        // Below power 3 the background pulse is restarted on every update while
                        // full, and the ready flag is set.
                        if (3ul != vInGameInfomation.addskillfiringpower)
                        {
                            onStartLighttingPointSprite();
                            isLigtingReady = true;
                        }
                        else
                        {
                            // At power 3 the label pulse starts only on the first update after the
                            // ready flag was set, and clearing the flag keeps later updates from
                            // restarting it.
                            if (true == isLigtingReady)
                            {
                                onStartLighttingPointSpriteLabel();
                            }

                            isLigtingReady = false;
                        }
                    }

                    break;
                }
        }
    }
    #endregion
}
