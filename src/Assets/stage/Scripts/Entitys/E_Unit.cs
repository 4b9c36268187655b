/*
 * Runs the player unit for one stage. onParser loads the unit's static data, skeleton, behaviour
 * actions, guns and collider from its save entry. One of the onStart* methods then registers the
 * unit for collisions and sets vIsGameStart, and only after that do the per-frame layer updates
 * drive behaviour, guns, item timers and the extra homing and shotgun fire. Item pickups, monster
 * contact and damage all share the invincibility, shield and gun-count fields. onFinish or
 * onClearParser stops the parts and resets those fields so the object can be reused.
 */
using System;
using UnityEngine;

public class E_Unit : Entity, behavior.IAnimation, E_GameColliderMgr.ICollider, IDataInfomation
{
    /// <summary>
    /// Each serialized part below is null-checked before most uses, so a unit set up without one of
    /// them still runs the remaining parts.
    /// </summary>
    [SerializeField] private UnitAnimator vAnimator = null;
    [SerializeField] private UnitCollider vCollider = null;
    [SerializeField] private behavior.UnitBehavior vBehavior = null;
    [SerializeField] private Guns vGuns = null;

    private E_Map vMap = null;
    private E_InGameUI vInGameUI = null;
    /// <summary>
    /// Public flag that is not read or written anywhere in this class; death is tracked through the
    /// behaviour's current animation in isDeath instead.
    /// </summary>
    public bool deathCk = false;

    /// <summary>
    /// Starts at zero; the dir property only returns it scaled by the global map speed.
    /// </summary>
    private Vector3 vDir = Vector3.zero;
    private InGameInfomation vInGameInfomation = null;
    private staticData.Units vUnits = null;
    private SaveInfomation.Unit vUnitSaveData = null;
    /// <summary>
    /// Player level copied from SaveInfomation in readFromDataInfomation and
    /// updateFromDataInfomation; it feeds damage and doAttackSpeedUp.
    /// </summary>
    private ulong vlevel = 1;
    /// <summary>
    /// Shots left in the current skill; the skillCount setter caps it at units.skillCount.
    /// </summary>
    private ulong vSkillCount = 0;

    /// <summary>
    /// Gates onUpdateFromLayer and onLateUpdateFromLayer; it is false from enterLayer until one of
    /// onStartGame or onStartJumpStageGame runs.
    /// </summary>
    private bool vIsGameStart = false;

    /// <summary>
    /// Gun indices and intervals for the automatic homing and shotgun fire set up in
    /// onParserAwakening; the *Delta fields accumulate world time toward the next shot.
    /// </summary>
    private ulong vHomingGunIndex = 0;
    private ulong vShotGunIndex = 0;
    private float vHomingTimer = 0.0f;
    private float vShotGunTimer = 0.0f;
    private float vHomingTimerDelta = 0.0f;
    private float vShotGunTimerDelta = 0.0f;

    /// <summary>
    /// Running while the unit is resurrecting; isResurrection reads it to ignore damage and monster
    /// contact.
    /// </summary>
    private utillity.Timer vResurrectionTimer = new utillity.Timer(); //기활 부활용 타이머

    /// <summary>
    /// Offset added to units.gunsIdx when guns are reparsed: 0 is the base gun and 1 to 3 come from
    /// the gun change items.
    /// </summary>
    private ulong vGunCount = 0;//장착건 인덱스

    /// <summary>
    /// Bonus reload speed from items, capped at 2 when read through gunSpeed.
    /// </summary>
    private float vGunSpeed = 0.0f;
    /// <summary>
    /// Damage multiplier from items, starting at 1 and capped at 2 when read through gunPower.
    /// </summary>
    private float vGunPower = 1.0f;

    /// <summary>
    /// Seconds of invincibility left, counted down in onUpdateItems.
    /// </summary>
    private float vInvincibility = 0.0f;
    /// <summary>
    /// Shield points that remain; doDamage subtracts each hit from it.
    /// </summary>
    private float vDefenceValue = 0.0f;
    /// <summary>
    /// Level-based attack speed bonus from doAttackSpeedUp, added to gunSpeed.
    /// </summary>
    private float vAttackSpped = 0;             
    private float vSkillGunCount = 0;

    private E_Effect vInvincibilityEffect = null;
    private E_Effect vDefenceEffect = null;

    public bool isDamageDefence = false;

    /******************************** 아이템용 ************************/

    public class Items
    {
        public staticData.Items vItems;
        public staticData.ItemType vItemTypes;
    }

    /// <summary>
    /// Item map keyed by index; the only use here is clearing it in onStartItems.
    /// </summary>
    private rennotia.Map<UInt64, Items> vItems = new rennotia.Map<ulong, Items>();

    /// <summary>
    /// Runs for 15 seconds after a gun change item, updating and finally removing the matching UI
    /// slot.
    /// </summary>
    private utillity.Timer vGunTimer = new utillity.Timer();        //건변경시간 타이머

    /******************************************************************/

    public E_Unit() { }

    /// <summary>
    /// The entity type is set before base.init so that the base initialisation sees it as a unit.
    /// </summary>
    public override void init()
    {
        vType = define.EntityType.unit;
        base.init();
    }

    public override void pushGameData()
    {
        base.pushGameData();

        // Subscribing to SaveInfomation is what makes readFromDataInfomation and
        // updateFromDataInfomation receive the player level.
        conectGameData(define.GameDataType.SaveInfomation);
    }

    public override void removeGameData()
    {
        base.removeGameData();

        disconectGameData(define.GameDataType.SaveInfomation);
    }

    public override void enterLayer()
    {
        base.enterLayer();

        // Entering the layer only places the unit; updates stay off until a start method runs.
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

    public UnitAnimator animator
    {
        get
        {
            return vAnimator;
        }
    }

    public UnitCollider colliders
    {
        get
        {
            return vCollider;
        }
    }

    public Vector3 dir
    {
        get
        {
            // Scaling here leaves vDir unscaled, so a change to gMapSpeed takes effect on the next
            // read.
            return vDir * global::global.sValue.gMapSpeed;
        }
    }

    public InGameInfomation inGameInfomation
    {
        get
        {
            if (null == vInGameInfomation)
            {
                // Looked up once and cached; later reads return the cached object.
                vInGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
            }

            return vInGameInfomation;
        }
    }

    public staticData.Units units
    {
        get
        {
            return vUnits;
        }
    }

    public SaveInfomation.Unit unitSaveData
    {
        get
        {
            return vUnitSaveData;
        }
    }

    public ulong skillCount
    {
        get
        {
            return vSkillCount;
        }

        set
        {
            vSkillCount = value;

            // The cap applies only once units is loaded; before onParser any value is kept as is.
            if(null != units)
            {
                if(vSkillCount > units.skillCount)
                {
                    vSkillCount = units.skillCount;
                }
            }
        }
    }

    public float damage
    {
        get
        {
            if (null == vUnits)
                return 0;

            // Base attack plus a tenth of it per level above 1, times the item multiplier. With
            // attackPower 10 and level 3, the sum is 10 + 1 × 2 = 12, and gunPower 1.5 gives 18.
            return (vUnits.attackPower + ((vUnits.attackPower / 10f) * ((float)vlevel - 1f))) * gunPower;
        }
    }

    public bool isDeath
    {
        get
        {
            bool ck = true;
            // Death, skill ready and skill shoot are not stored flags; they are read from the
            // behaviour's current animation name, so they change only when onChangeAniamtion with
            // a category updates the behaviour.
            return vBehavior.currentAnimationName.Equals("death") == ck;
        }
    }

    public bool isSkillReady
    {
        get
        {
            bool ck = true;
            return vBehavior.currentAnimationName.Equals("skillready") == ck;
        }
    }

    public bool isSkillShoot
    {
        get
        {
            bool ck = true;
            return vBehavior.currentAnimationName.Equals("skillshoot") == ck;
        }
    }

    public bool isTouch
    {
        get
        {
            bool ck = true;

            // Needs both the global touch state and the in-game UI accepting touch; doDeath turns
            // the UI side off.
            return TouchEvent.isTouch && ck == getInGameUI().isTouchOn;
        }
    }

    private bool isIronMan
    {
        get
        {
            return true;
        }
    }

    private void onStart()
    {
        // The start point is the horizontal centre at one fifth of the screen height, converted
        // from resolution pixels to world units.
        float baseX = global::global.sValue.gResolutionWidth * 0.5f * global::global.sFunction.getResolusionPerUnits();
        float baseY = global::global.sValue.gResolutionHeight * 0.2f * global::global.sFunction.getResolusionPerUnits();

        transform.localPosition = global::global.sFunction.toVector3(baseX, baseY);

        vIsGameStart = false;
    }

    //어썰트 공속부분 산식
    private float doAttackSpeedUp(ulong _level, float _attackSpeed)
    {
        // Adds 0.2 for each multiple of 5 below the level, capped at 2. Level 12 passes i = 5 and
        // 10, giving +0.4. The cap is reached at level 51, where i runs up to 50.
        int itemp = Mathf.FloorToInt(_level);

        float tattackSpeedMultiplicationValue = 0;
        
        for (int i = 1; i < itemp; i++)
        {
            if (i % 5 == 0)
            {
                tattackSpeedMultiplicationValue += 0.2f;
            }
        }

        if(tattackSpeedMultiplicationValue >= 2)
        {
            tattackSpeedMultiplicationValue = 2 ; 
        }
       

        return _attackSpeed + tattackSpeedMultiplicationValue;
    }

    /// <summary>
    /// Same setup as onStartGame, but the unit always starts in the skin2 run animation;
    /// isInvincibility is true on jump stages anyway.
    /// </summary>
    public void onStartJumpStageGame()
    {
        if (null != vAnimator)
        {
            vAnimator.onStart(vBehavior);
        }

        if (null != vCollider)
        {
            vCollider.onStart();
        }

        if (null != vBehavior)
        {
            vBehavior.onStart(this, this, null);
        }

        /***** 아이템 *****/
        onStartItems();

        // Registering with the collider manager is what lets monsters and objects call
        // enterCollider and updateCollider on this unit.
        E_GameColliderMgr.gGameColliderMgr.pushEntity(p_Type, this);

        onChangeAniamtion("skin2", "run");

        vIsGameStart = true;

        // units must already be loaded by onParser here, since it is dereferenced without a null
        // check.
        vAttackSpped = doAttackSpeedUp(vlevel, units.attackSpeed);

    }

    public void onStartGame()
    {
        if (null != vAnimator)
        {
            vAnimator.onStart(vBehavior);
        }

        if (null != vCollider)
        {
            vCollider.onStart();
        }

        if(null != vBehavior)
        {
            vBehavior.onStart(this, this, null);
        }

        /***** 아이템 *****/
        onStartItems();

        E_GameColliderMgr.gGameColliderMgr.pushEntity(p_Type, this);

        // The starting pose follows the state: the invincible skin, running while touched, or
        // waiting in skillready when no touch is held.
        if(isInvincibility)
        {
            onChangeAniamtion("skin2", "run");
        }
        else if(isTouch)
        {
            onChangeAniamtion("skin1", "run");
        }
        else
        {
            onChangeAniamtion("skin1", "skillready");
        }

        vIsGameStart = true;

        vAttackSpped = doAttackSpeedUp(vlevel, units.attackSpeed);
    }

    /// <summary>
    /// Prepares the parts and pose like onStartGame but does not register for collisions, does not
    /// set vIsGameStart and does not compute the attack speed bonus.
    /// </summary>
    public void onStartParser()
    {
        if (null != vAnimator)
        {
            vAnimator.onStart(vBehavior);
        }

        if (null != vCollider)
        {
            vCollider.onStart();
        }

        if (null != vBehavior)
        {
            vBehavior.onStart(this, this, null);
        }

        /***** 아이템 *****/
        onStartItems();

        if (isTouch)
        {
            onChangeAniamtion("skin1", "run");
        }
        else
        {
            onChangeAniamtion("skin1", "skillready");
        }
    }


    /// <summary>
    /// Stops the parts and resets item and gun state and the resurrection timer for a new onParser.
    /// Unlike onFinish, it keeps the unit in the layer and out of the resource pool.
    /// </summary>
    public void onClearParser()
    {
        if (null != vAnimator)
            vAnimator.onFinish();

        if (null != vCollider)
            vCollider.onFinish();

        if(null != vBehavior)
            vBehavior.onFinish();

        if(null != vGuns)
            vGuns.onClearGun();

        /***** 아이템 *****/
        onFinishItems();

        vIsGameStart = false;

        vMap = null;
        vInGameUI = null;
        vGunCount = 0;
        vInvincibility = 0;
        vGunPower = 1.0f;
        vGunSpeed = 0.0f;
        vDefenceValue = 0;
        vUnitSaveData = null;
        vSkillGunCount = 0;

        vResurrectionTimer.resetTimer();
    }

    /// <summary>
    /// Full teardown: the unit leaves the collider manager and the layer, and is returned to the
    /// "unit" pool through doReturn.
    /// </summary>
    private void onFinish()
    {
        if (null != vAnimator)
            vAnimator.onFinish();

        if (null != vCollider)
            vCollider.onFinish();

        if (null != vBehavior)
            vBehavior.onFinish();

        if (null != vGuns)
            vGuns.onClearGun();

        /***** 아이템 *****/
        onFinishItems();

        E_GameColliderMgr.gGameColliderMgr.removeEntity(p_Type, this);

        E_GameResourceMgr.gGameResourceMgr.push("unit", "unit", this);

        // useLayer is cleared before removal from LayerMgr.
        useLayer = false;
        SingletonObject<LayerMgr>.instance.remove(this);


        vIsGameStart = false;

        vMap = null;
        vInGameUI = null;
        vGunCount = 0;
        vInvincibility = 0;
        vGunPower = 1.0f;
        vGunSpeed = 0.0f;
        vDefenceValue = 0;
        vUnitSaveData = null;
        vSkillGunCount = 0;

        vGunTimer.resetTimer();
    }

    public void onParser(SaveInfomation.Unit _unitSaveData)
    {
        // Clearing first resets vGunCount to 0, so the guns below are parsed at the base index.
        onClearParser();

        vUnitSaveData = _unitSaveData;

        // Starts each unit with the global skill firing count; setting the field directly skips
        // the setter's units cap, since vUnits is not loaded yet.
        vSkillCount = StaticDataInfomation.gSkillFiringCount;

        if (null != vAnimator)
        {
            vAnimator.pushLoofAniamtion("run");
            vAnimator.pushLoofAniamtion("skillready");

            // The skeleton key is the unit index padded to five digits, so unit 42 loads "00042".
            vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("unit", global::global.sFunction.toString("{0:D5}", vUnitSaveData.unitIdx)));
        }

        if (null == vBehavior)
        {
            // The behaviour is taken from the class pool only once; later parses reuse it and add
            // the actions again.
            vBehavior = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<behavior.UnitBehavior>();
        }

        vBehavior.pushAction("skin1", "run", behavior.sFunction.createAction(11001));
        vBehavior.pushAction("skin1", "death", behavior.sFunction.createAction(11002));
        vBehavior.pushAction("skin1", "skillready", behavior.sFunction.createAction(11003));
        vBehavior.pushAction("skin1", "skillshoot", behavior.sFunction.createAction(11004));
        vBehavior.pushAction("skin2", "run", behavior.sFunction.createAction(11005));

        StaticDataInfomation staticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);

        // vUnits must be set here before the gun, collider and awakening setup that read it.
        vUnits = staticDataInfomation.units.get(vUnitSaveData.unitIdx);

        if (null != vGuns)
        {
            vGuns.onParserGuns(units.gunsIdx + vGunCount);
        }


        // Collider shape comes from the unit's type index, not from its own index.
        staticData.UnitCollider tCollider = staticDataInfomation.unitColliders.get(vUnits.typeIdx);

        if (null != vCollider)
        {
            vCollider.setCollider(behavior.sFunction.toVector2(tCollider.center), behavior.sFunction.toVector2(tCollider.size));
        }

        onChangeSkin("skin1", "run");

        // Runs last because it needs units and the save data loaded above.
        onParserAwakening();
    }

    private E_Map getMap()
    {
        if(null == vMap)
        {
            // Caches the first map entity in the layer; onClearParser and onFinish clear the cache
            // so the next stage looks it up again.
            rennotia.Vector<Entity> list = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.map);

            vMap = list.get(0) as E_Map;
        }

        return vMap;
    }

    private E_InGameUI getInGameUI()
    {
        if (null == vInGameUI)
        {
            rennotia.Vector<Entity> list = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.ingameui);

            vInGameUI = list.get(0) as E_InGameUI;
        }

        return vInGameUI;
    }

    public void onMove(Vector3 _deltaMove)
    {
        // The depth is dropped before moving, and the result is then clamped into the map's screen
        // area so the unit cannot leave the visible rect.
        _deltaMove.z = 0f;
        transform.localPosition += _deltaMove;

        Vector3[] calcRect = getMap().screenArea;

        transform.position = utillity.sFunction.InRect2D(calcRect, transform.position);
    }

    public void doReturn()
    {
        onFinish();
    }

    public void doDamage(float _value)
    {
        // While resurrecting every hit is ignored.
        if (isResurrection)
            return;

        // Without a live shield a single hit kills. Once defenceValue has been reduced to 0,
        // isDefence is false and the next hit goes straight to doDeath.
        if (!isDefence)
        {
            doDeath();
            return;
        }

        isDamageDefence = true;

        // While invincible the hit is flagged on isDamageDefence but does not wear down the
        // shield.
        if (!isInvincibility)
        {
            defenceValue -= _value;

            // Because the setter clamps at 0, an overkill hit lands exactly on 0f and removes slot
            // 4; otherwise the remaining value is shown.
            if(0f != defenceValue)
            {
                getInGameUI().onUpdateInGameItemSlotInfo(4, defenceValue);
            }
            else
            {
                getInGameUI().onRemoveInGameItemSlotInfo(4);
            }
        }
    }

    public void doDeath()
    {
        // Returning when the unit is already in the death animation keeps the death sequence from
        // running twice.
        if (vBehavior.currentAnimationName.Equals("death"))
            return;

        if (isInvincibility)
            return;

        // Switches to the death animation through the behaviour, so isDeath becomes true right
        // away.
        onChangeAniamtion("skin1", "death");

        E_GameColliderMgr.gGameColliderMgr.removeEntity(p_Type, this);

        global::global.sValue.gWorldTime = 0; //죽는 연출 나타내기 위해서  전역 월드 시간 0으로 만듦

        getInGameUI().setTouchEnable(false);

        // Shield, invincibility effect and the gun change slot are all cleared so that
        // resurrection starts from a bare unit.
        onFinishDefence();
        doReturnEffect();
        onResetGunCount();

        E_TalkUI.allRemove();

        SingletonObject<SoundMgr>.instance.playEffectFromUI("MUSIC_EFFECT_Solo_Clean_Sawtooth_Negative_06_stereo");
    }

    public void onOutofColiider()
    {
        E_GameColliderMgr.gGameColliderMgr.removeEntity(p_Type, this);
    }

    public bool isResurrection
    {
        get
        {
            return vResurrectionTimer.isRuning;
        }
    }

    public void onStartResurrection()
    {
        // Clears items, goes back to the normal run, and puts the unit back in the collider
        // manager, which doDeath removed. Hits are ignored for the 5 second timer.
        onStartItems(); //기획 아이템 날라감

        onChangeAniamtion("skin1", "run");

        vResurrectionTimer.onStartTimer(5.0f,
            new Action<float>(onUpdateResurrection), new Action(onFinishResurrection));

        E_GameColliderMgr.gGameColliderMgr.pushEntity(p_Type, this);
    }

    public void onUpdateResurrection(float _delta)
    {
        // Alpha is |sin(t × 360°)| × 0.5 for the timer's timeDelta t, so it moves between 0 and
        // 0.5. For example, t = 0.25 gives sin 90° × 0.5 = 0.5, and t = 0.5 gives 0.
        float rt = Mathf.Sin(vResurrectionTimer.timeDelta * 360f * Mathf.Deg2Rad) * 0.5f;

        setAlpha(Mathf.Abs(rt), true);
    }

    public void onFinishResurrection()
    {
        // Restores full opacity once the blinking ends.
        setAlpha(1.0f, true);
    }

    private void onCreateFiring(Guns.Gun _gun)
    {
        //기사 기활 긁힘버그 때문에 추가
        if (isInvincibility)
            return;

        if (isSkillReady)
            return;

        E_Firing firing = E_GameResourceMgr.gGameResourceMgr.pop<E_Firing>("firing", "firing");

        // Null from the pool means no firing object is available, and the shot is dropped.
        if (null == firing)
            return;

        firing.onParser(this, _gun);
        firing.p_isLockTransform = false;

        SingletonObject<LayerMgr>.instance.push(firing);
    }

    /// <summary>
    /// Fires one skill shot and uses up one of the remaining skill count; the ulong check avoids
    /// wrapping below zero.
    /// </summary>
    public void onSkillShoot(UInt64 _gunIdx, Action<Guns.Gun> _caller)
    {
        if (null != vGuns)
        {
            vGuns.shoot(_gunIdx, _caller);

            if (skillCount > 0) skillCount--;

            if (skillCount <= 0)
            {
                skillCount = 0;
            }
        }


    }

    /// <summary>
    /// Arms a new skill: (base count + added count + skillGunCount) × power. With a base of 3, an
    /// added count of 1, skillGunCount 2 and power 2, this gives 12. The field is written directly,
    /// so the units cap in the setter is not applied.
    /// </summary>
    public void onSkillShoot(int _addskillcount, int _addskillpower)
    {
        if (vBehavior.currentAnimationName.Equals("death")) // 주금상태
            return;

        if (vBehavior.currentAnimationName.Equals("skillshoot")) // 이미 기술사용 중
            return;

        InGameInfomation tInGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

        vSkillCount = (StaticDataInfomation.gSkillFiringCount + ((ulong)_addskillcount + (ulong)skillGunCount)) * (ulong)_addskillpower;
        onChangeAniamtion("skin1", "skillshoot");
    }


    private void onParserAwakening()
    {
        if (null == units)
            return;

        SaveInfomation tUnitInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        float tHomingDefalutTimer = StaticDataInfomation.gHomingDefalutCooltime;
        float tHomingPertimer = StaticDataInfomation.gHomingCooltimePer;

        float tShotGunDefalutTimer = StaticDataInfomation.gShotGunDefalutCooltime;
        float tShotGunPerTimer = StaticDataInfomation.gShotGunCooltimePer;


        // The homing gun index depends on the unit type and is left unchanged when the homing
        // level is zero or the type is not 1 to 4.
        if (tUnitInfomation.homingfiringLevel > 0)
        {
            switch (units.typeIdx)
            {
                case 1:
                    vHomingGunIndex = 116;
                    break;
                case 2:
                    vHomingGunIndex = 117;
                    break;
                case 3:
                    vHomingGunIndex = 118;
                    break;
                case 4:
                    vHomingGunIndex = 119;
                    break;

            }
        }
        //탄착 사격
        vHomingTimer = tHomingDefalutTimer - ((float)tUnitInfomation.homingfiringLevel * tHomingPertimer);

        tUnitInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

        if (tUnitInfomation.shotgunfiringLevel > 0)
        {
            // The shotgun uses the gun two past the unit's base gun.
            vShotGunIndex = units.gunsIdx + 2;

        }
        //근접 사격
        vShotGunTimer = tShotGunDefalutTimer - ((float)tUnitInfomation.shotgunfiringLevel * tShotGunPerTimer);

    }

    private void onUpdateAwakening()
    {
        // Automatic fire pauses while invincible, while world time is frozen (as after doDeath)
        // and while no touch is held.
        if (isInvincibility)
            return;

        float tWorldTimer = global::global.sFunction.worldTime;

        if (tWorldTimer == 0)
            return;

        if (!isTouch)
            return;


        // Subtracting the interval keeps the extra time. With a 4 second interval, 3.9 + 0.3 fires
        // once and leaves 0.2. A frame longer than two intervals still fires only once.
        vHomingTimerDelta += tWorldTimer;
        if (vHomingTimerDelta > vHomingTimer)
        {
            vHomingTimerDelta -= vHomingTimer;

            vGuns.shoot(vHomingGunIndex, onCreateHomingFiring);
        }
        vShotGunTimerDelta += tWorldTimer;
        if (vShotGunTimerDelta > vShotGunTimer)
        {
            vShotGunTimerDelta -= vShotGunTimer;
            vGuns.shoot(vShotGunIndex, onCreateShotGungFiring);
        }
    }

    private void onCreateHomingFiring(Guns.Gun _gun)
    {
        E_Firing firing = E_GameResourceMgr.gGameResourceMgr.pop<E_Firing>("firing", "firing");

        if (null == firing)
            return;

        firing.onParser(this, _gun);
        firing.p_isLockTransform = false;

        SingletonObject<LayerMgr>.instance.push(firing);
    }

    private void onCreateShotGungFiring(Guns.Gun _gun)
    {
        E_Firing firing = E_GameResourceMgr.gGameResourceMgr.pop<E_Firing>("firing", "firing");

        if (null == firing)
            return;

        firing.onParser(this, _gun);
        firing.p_isLockTransform = false;

        SingletonObject<LayerMgr>.instance.push(firing);
    }

    public override void onUpdateFromLayer()
    {
        // Nothing updates between enterLayer and a start method, or after a clear.
        if (!vIsGameStart)
            return;

        if (null != vBehavior)
        {

            vBehavior.onBehaviourUpdate(gameObject, gameObject, global::global.sFunction.worldTime);

        }

        if(null != vGuns)
        {
            // Gun time is world time scaled by gunSpeed, which includes both the item bonus and
            // the level-based attack speed.
            vGuns.onUpdateGuns(global::global.sFunction.worldTime * gunSpeed, onCreateFiring);
        }

        onUpdateItems(global::global.sFunction.worldTime);
        onUpdateAwakening();
    }

    public override void onLateUpdateFromLayer()
    {
        if (!vIsGameStart)
            return;

        if(null != vBehavior)
        {
            vBehavior.onBehaviourLateUpdate(gameObject, gameObject, global::global.sFunction.worldTime);
        }

        // Resurrection blinking advances in the late update, after behaviour and guns have run.
        vResurrectionTimer.updateTimer(global::global.sFunction.worldTime);

        yAxisSort();
    }

    /// <summary>
    /// Updates both the behaviour state and the animator. The overloads below only touch the
    /// animator, so they leave isDeath and the other animation checks unchanged.
    /// </summary>
    public void onChangeAniamtion(string _category, string _animation)
    {
        if (null != vBehavior)
        {
            vBehavior.onChangeAniamtion(_category, _animation);
        }

        if(null != vAnimator)
        {
            vAnimator.onPlay(_category, _animation);
        }
    }

    public void onChangeAniamtion(string _animation)
    {

        if (null != vAnimator)
        {
            vAnimator.onPlay(_animation);
        }
    }

    public void onChangeSkin(string _skin)
    {
        if(null != vAnimator)
        {
            vAnimator.setSkin(_skin);
        }
    }

    public void onChangeSkin(string _skin, string _animation)
    {
        if(null != vAnimator)
        {
            vAnimator.onPlay(_skin, _animation);
        }
    }

    /// <summary>
    /// Gives the collider manager the collider used for this unit's hit tests.
    /// </summary>
    public BasicCollider objectCollider()
    {
        return vCollider;
    }

    public void enterCollider()
    {
    }

    public void outCollider()
    {
    }

    /// <summary>
    /// Magnet pull: live, non-box objects within radius 3 are pulled toward the unit, but only when
    /// the magnet is active or on a jump stage.
    /// </summary>
    public void updateCollider(Entity _me, Entity _other)
    {
        Entity entity = _other;

        switch (entity.p_Type)
        {
            case define.EntityType.obj:
                {
                    E_Object obj = _other as E_Object;

                    if (obj.isDeath)
                        break;

                    if (obj.isItemsBox)
                        break;

                    InGameInfomation ingameData = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

                    if (!ingameData.isMagnet && !E_StageMgr.gStageMgr.isJumpStage)
                        break;

                    float tRadius = 3.0f;

                    Vector3 tme = gameObject.transform.position;
                    Vector3 tout = obj.transform.position;

                    tme.z = 0.0f;
                    tout.z = 0.0f;
                    
                    Vector3 difference = tme - tout;
                    Vector3 diff = difference.normalized;
                    float cur_distance = difference.magnitude;
                    // At distance 3 or more nothing moves.
                    if(cur_distance >= tRadius)
                    {
                        break;
                    }
                    
                    float error = tRadius - cur_distance;
                    // Pull speed grows as the object gets closer. At distance 2 the error is 1,
                    // and with world time 0.016 it moves 0.48 toward the unit.
                    float cur_speed = error * global::global.sFunction.worldTime * 30.0f;

                    // The step is clamped to the distance so the object stops at the unit instead
                    // of passing it.
                    if(cur_distance < cur_speed)
                    {
                        cur_speed = cur_distance;
                    }

                    // diff points from the object to the unit, so adding it moves the object
                    // inward.
                    Vector3 pos = tout + diff * cur_speed;

                    obj.transform.position = pos;
                }
                break;
        }
    }

    public void enterCollider(Entity _me, Entity _other)
    {
        Entity entity = _other;

        switch(entity.p_Type)
        {
            case define.EntityType.monster:
                {
                    if (isResurrection)  //부활중에는 무적
                        break;

                    E_Monster monster = _other as E_Monster;

                    if (monster.isDeath())
                        break;


                    // Invincible contact kills ordinary monsters and ignores bosses; otherwise
                    // contact kills the unit.
                    if (isInvincibility)
                    {
                        if (monster.isBoss)
                        {
                            break;
                        }

                        monster.doDeath();

                        SingletonObject<SoundMgr>.instance.playEffectFromUI("UI_Error_Double_Note_Down_Dark_stereo");
                    }

                    else
                    {
                        //캐릭터 데스
                        doDeath();
                    }
                        

                }
                break;

            case define.EntityType.firing:
                {
                    

                }
                break;
            
        }
    }

    public void onCollider(Entity _me, Entity _other)
    {
    }

    public void outCollider(Entity _me, Entity _other)
    {
    }

    /// <summary>
    /// The getter clamps the stored item bonus to 2, writing the clamp back into the field, before
    /// adding the level-based attack speed.
    /// </summary>
    public float gunSpeed
    {
        get
        {
            if (vGunSpeed > 2.0f)
            {
                vGunSpeed = 2.0f;
            }

            return vGunSpeed + vAttackSpped;
        }

    }

    /// <summary>
    /// Also clamps the stored multiplier to 2 and writes it back, so item stacking beyond 2 is
    /// lost.
    /// </summary>
    public float gunPower
    {
        get
        {
            if (vGunPower > 2.0f)
            {
                vGunPower = 2.0f;
            }

            return vGunPower;
        }

    }

    public float invincibility
    {
        get
        {
            return vInvincibility;
        }

        set
        {
            vInvincibility = value;

            // Clamping at zero lets onUpdateItems detect the end of invincibility with an exact
            // comparison to 0.
            if (0f > vInvincibility)
            {
                vInvincibility = 0f;
            }
        }
    }

    public bool isInvincibility
    {
        get
        {
            // Jump stages count as invincible regardless of the timer.
            return E_StageMgr.gStageMgr.isJumpStage || (0f < vInvincibility);
        }
    }

    public bool isDefenceValue
    {
        get
        {
            // Threshold 0.1 rather than 0, so a tiny leftover value does not count.
            return (0.1f < vDefenceValue);
        }
    }

    public float defenceValue
    {
        get
        {
            return vDefenceValue;
        }

        set
        {
            vDefenceValue = value;

            // Negative results from doDamage are clamped to 0, which makes the UI check there
            // exact.
            if (0f > vDefenceValue)
            {
                vDefenceValue = 0f;
            }
        }
    }

    public bool isDefence
    {
        get
        {
            // A shield needs both points and a spawned effect; for unit types outside 1 to 4 no
            // effect is created, so the shield never counts.
            return (vDefenceValue > 0.0f) && (null != vDefenceEffect);
        }
    }

    public float attackSpeed
    {
        get
        {
            return vAttackSpped;
        }
    }

    public float skillGunCount
    {
        get
        {
            return vSkillGunCount;
        }

        set
        {
            vSkillGunCount = value;
        }
    }


    /***********************아이템 먹었을때 부분******************************/
    private void onStartItems()
    {
        //기활 부활할때 사용하는 부분
        vItems.allRemove();
    }

    /// <summary>
    /// Intentionally empty; onClearParser and onFinish still call it.
    /// </summary>
    private void onFinishItems()
    {
        
    }

    public void onUpdateItems(float _deltaTime)
    {
        // The gun change timer advances with the same world time as the invincibility countdown.
        vGunTimer.updateTimer(_deltaTime);

        if (0f < vInvincibility)
        {
            // The setter clamps to 0, so the countdown ends on exactly 0 and onFinishInvincibility
            // runs once.
            invincibility -= _deltaTime;
            if (0f == vInvincibility)
                onFinishInvincibility();
        }
    }

    public void pushItems(E_StageMgr.Objects _objects)
    {
        // Pickups without item or type data are ignored before any effect, sound or destruction
        // happens.
        if (null == _objects.vItems || null == _objects.vItemType)
            return;

        //아이템 먹고 text
        E_TalkUI.create(_objects.vItems.typeIdx, gameObject);
        SingletonObject<SoundMgr>.instance.playEffectFromUI("MUSIC_EFFECT_Solo_Chip_Arp_Positive_08_stereo");

        // The stage object is destroyed before its data is applied; only the fields read here are
        // used afterward.
        E_StageMgr.gStageMgr.destoryItem(_objects);

        UInt64 tempIdx = _objects.vItems.typeIdx;

        switch (tempIdx)
        {
            case 1: //it_heal
                break;
            case 2: //it_restart
                break;
            case 3: //it_invincibility
                {
                    onStartInvincibility(_objects.vItems.duration);
                }
                break;
            case 4: //it_defence shield
                {
                    onStartDefence(_objects.vItems.value1);
                }
                break;
            case 5: //it_reloadspeedup
                {
                    // Stacks without a cap here; gunSpeed applies the cap of 2 when read.
                    vGunSpeed += _objects.vItems.value1;
                }
                break;
            case 6: //it_attackpowerup
                {
                    vGunPower += _objects.vItems.value1;

                    // The skill count bonus grows only while the multiplier is still below its cap
                    // of 2.
                    if (vGunPower < 2f)
                    {
                        skillGunCount++;
                    }
                }
                break;
            case 7: //it_gunchange1
                {
                    // Gun change items set the offset added to the base gun, reparse the guns and
                    // start a 15 second timer shown in the UI slot with the same number as the
                    // item type. Picking another one restarts the timer.
                    vGunCount = 1;

                    if (null != vGuns)
                    {
                        vGuns.onParserGuns(units.gunsIdx + vGunCount);

                        vGunTimer.onStartTimer(15.0f, onUpdateGunCount, onResetGunCount);
                        getInGameUI().onPushInGameItemSlotInfo(7, 15);
                        
                    }
                }
                break;
            case 8: //it_gunchange2
                {
                    vGunCount = 2;

                    if (null != vGuns)
                    {
                        vGuns.onParserGuns(units.gunsIdx + vGunCount);

                        vGunTimer.onStartTimer(15.0f, onUpdateGunCount, onResetGunCount);
                        getInGameUI().onPushInGameItemSlotInfo(8, 15);
                    }
                }
                break;
            case 9: //it_gunchange3
                {
                    vGunCount = 3;

                    if (null != vGuns)
                    {
                        vGuns.onParserGuns(units.gunsIdx + vGunCount);

                        vGunTimer.onStartTimer(15.0f, onUpdateGunCount, onResetGunCount);
                        getInGameUI().onPushInGameItemSlotInfo(9, 15);
                    }
                }
                break;
        }
    }



    private void onUpdateGunCount(float _delta)
    {
        switch(vGunCount)
        {
            case 1 :
                // Remaining time is 15 minus the timer's elapsed time, shown in the slot of the
                // active gun change.
                getInGameUI().onUpdateInGameItemSlotInfo(7, 15f - vGunTimer.timeDelta);
                break;

            case 2:
                getInGameUI().onUpdateInGameItemSlotInfo(8, 15f - vGunTimer.timeDelta);
                break;

            case 3 :
                getInGameUI().onUpdateInGameItemSlotInfo(9, 15f - vGunTimer.timeDelta);
                break;
        }
    }

    /// <summary>
    /// The slot is chosen from vGunCount before it is reset, then the base gun is restored. doDeath
    /// calls this even when no gun change is active.
    /// </summary>
    private void onResetGunCount()
    {
        switch (vGunCount)
        {
            case 1 :
                getInGameUI().onRemoveInGameItemSlotInfo(7);
                break;

            case 2:
                getInGameUI().onRemoveInGameItemSlotInfo(8);
                break;

            case 3 :
                getInGameUI().onRemoveInGameItemSlotInfo(9);
                break;
        }

        vGunCount = 0;

        vGuns.onParserGuns(units.gunsIdx + vGunCount);
    }

    //일시 무적.
    public void onStartInvincibility(float _duration)
    {

        // A unit in the death animation cannot become invincible.
        if (isDeath)
            return;

        vInvincibility = _duration;
        onChangeAniamtion("skin2", "run");

        // 아이언맨 에펙 추가.
        switch (vUnits.typeIdx)
        {
            case 1:
                vInvincibilityEffect = E_Effect.onCreateEffect(6, this);
                break;
            case 2:
                vInvincibilityEffect = E_Effect.onCreateEffect(1006, this);
                break;
            case 3:
                vInvincibilityEffect = E_Effect.onCreateEffect(2006, this);
                break;
            case 4:
                vInvincibilityEffect = E_Effect.onCreateEffect(3006, this);
                break;
        }

    }

    public void onFinishInvincibility()
    {
        // Only the animator goes back to the skin1 run, so the behaviour's animation name is left
        // unchanged.
        onChangeSkin("skin1", "run");

        vInvincibilityEffect.doReturn();
        vInvincibilityEffect = null;
    }

    public void doOutPutInvincibilityValue()
    {
    }

    //일시 방어막. 방어막 소환.

    public void onStartDefence(float _value)
    {
        // A new shield while one is active keeps the larger value and reuses the existing effect.
        if (isDefence)
        {
            if (vDefenceValue < _value)
            {
                vDefenceValue = _value;
            }
        }
        else
        {
            //각 캐릭터 별 방어막 프리팹 추가 EV1_Def_Kight, EV1_Def_Manen, EV1_Def_Bi, EV1_Def_Witch 초기화.
            vDefenceValue = _value;

            switch (vUnits.typeIdx)
            {
                case 1:
                    vDefenceEffect = E_Effect.onCreateEffect(2, this);
                    break;
                case 2:
                    vDefenceEffect = E_Effect.onCreateEffect(1002, this);
                    break;
                case 3:
                    vDefenceEffect = E_Effect.onCreateEffect(2002, this);
                    break;
                case 4:
                    vDefenceEffect = E_Effect.onCreateEffect(3002, this);
                    break;
            }
        }

        // Slot 4 is the shield slot that doDamage updates and removes.
        getInGameUI().onPushInGameItemSlotInfo(4, vDefenceValue);
    }

    public void onDamageDefence()
    {
        // Clears the hit flag that doDamage sets when a shield or invincibility absorbs a hit.
        isDamageDefence = false;
    }

    /// <summary>
    /// The slot and effect are removed only when an effect exists, so calling this again does
    /// nothing.
    /// </summary>
    public void onFinishDefence()
    {
        if (null != vDefenceEffect)
        {
            getInGameUI().onRemoveInGameItemSlotInfo(4);
            vDefenceEffect.doReturn();
            vDefenceEffect = null;
        }
    }

    /// <summary>
    /// Releases both item effects, as doDeath does before resurrection.
    /// </summary>
    public void doReturnEffect()
    {
        if(null != vInvincibilityEffect)
        {
            vInvincibilityEffect.doReturn();
            vInvincibilityEffect = null;
        }

        if (null != vDefenceEffect)
        {
            getInGameUI().onRemoveInGameItemSlotInfo(4);
            vDefenceEffect.doReturn();
            vDefenceEffect = null;
        }
    }


    public void doOutPutDefenceValue()
    {
    }

    public override void Dispose()
    {
        // The pooled behaviour is finished and disposed here, so a later onParser on this object
        // pops a new one.
        if(null != vBehavior)
        {
            vBehavior.onFinish();
            vBehavior.Dispose();
            vBehavior = null;
        }
    }

    public void readFromDataInfomation(GameData _GameData)
    {
        switch (_GameData.p_DataType)
        {
            case define.GameDataType.SaveInfomation:
                SaveInfomation saveInfomation = _GameData as SaveInfomation;

                // Level changes feed damage at once; the attack speed bonus is recalculated only
                // at the next start method.
                vlevel = saveInfomation.level;

                break;
        }
    }

    public void updateFromDataInfomation(GameData _GameData)
    {
        switch (_GameData.p_DataType)
        {
            case define.GameDataType.SaveInfomation:
                SaveInfomation saveInfomation = _GameData as SaveInfomation;

                vlevel = saveInfomation.level;
                break;
        }
    }

}
