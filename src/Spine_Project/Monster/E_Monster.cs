/*
 * Runs one pooled enemy from spawn to removal. onParser fills it from a stage record: skin, life
 * count, hit points, guns, collider, scale and color, a per-type table of animation actions, and a
 * start position above the screen. Entering the layer starts the animator, collider and behavior,
 * and registers the enemy with the collider manager. Each frame the behavior advances, enemies may
 * drop during jump stages, enemies that leave the bottom are returned, and guns fire through
 * onCreateFiring. doDamage lowers hp and shows damage numbers. doDeath spends lives and grants
 * gold, cash or boss-stage progress. onFinish unregisters the enemy and hands it to the stage
 * manager, and outLayer pushes it back into the "monster" pool.
 */
using UnityEngine;
using behavior;
using SimpleDB;
using rennotia;

public class E_Monster : Entity
    , IAnimation
    , E_GameColliderMgr.ICollider

{
    [SerializeField]
    private MonsterAnimator vAnimator = null;
    [SerializeField]
    private MonsterCollider vCollider = null;
    [SerializeField]
    private MonsterBehavior vBehavior = null;
    [SerializeField]
    private Guns vGuns = null;

    private E_Unit          vUnit = null;
    private E_Map           vMap = null;
    /// <summary>
    /// The camera's world corners, copied when the enemy starts. isScreenWidthOut uses entries 0
    /// and 2 as its left and right x limits.
    /// </summary>
    private Vector3[]       vScreenConner = new Vector3[4];
    private Vector3         vDir = Vector3.zero;
    /// <summary>
    /// The stage record that configures this enemy. It is set by onParser and cleared by onFinish,
    /// and a null value makes onFinish a no-op, so returning the enemy twice does nothing the
    /// second time.
    /// </summary>
    private E_StageMgr.MonsterExtend vMonsterExtend = null;
    private string          vCurrentSkin = string.Empty;

    private float           vHp = 0f;
    /// <summary>
    /// Extra lives. doDeath only finishes the enemy once this drops below zero; otherwise it
    /// refills hp.
    /// </summary>
    private int             vLifeCount = 0;
    private ulong           vCurrentMonsterIdx = 0ul;
    /// <summary>
    /// Knockback for the most recent hit. doDamage sets it on every hit, and it is zero unless the
    /// attacker matches the check there.
    /// </summary>
    private float           vDamageKnockback = 0f;
    /// <summary>
    /// The tint from the stage record. onLateUpdateFromLayer reapplies it every frame.
    /// </summary>
    private Color           vColor;
    private E_StageMgr      vStageMgr = null;
    private E_Effect        vMonsterBloodEffect = null;

    private Guns.Gun        vCurrentGun = null;

    public    override    void init()
    {
        vType       = define.EntityType.monster;
        base.init();
        useLayer    = false;
    }
    public    override    void pushGameData()
    {
        base.pushGameData();
    }
    public    override    void removeGameData()
    {
        base.removeGameData();
    }
    public    override    void enterLayer()
    {
        base.enterLayer();

        onStart();
    }
    public    override    void outLayer()
    {
        base.outLayer();
        E_GameResourceMgr.gGameResourceMgr.push("monster", "monster", this);
    }
    public    override    void setLayer()
    {
        base.setLayer();
    }

    public override void onResourceReady()
    {
        vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("monster", "00001"));
        onChangeSkin("skin1", "run");
    }

    public    MonsterAnimator animator{get{return vAnimator;}}
    public    MonsterCollider colliders{get{return vCollider;}}
    public    Vector3         dir 	{	get{return vDir * global.sValue.gMapSpeed; }	}
    public    E_StageMgr.MonsterExtend monsterExtend{get{return vMonsterExtend;}}
    public new float moveSideSpeed 
    {
        get{return vMonsterExtend.vMonster.moveSideSpeed;}
    }
    public    float moveDownSpeed 
    {
        get{return vMonsterExtend.vMonster.moveDownSpeed;}
    }
    public    float hp        {   get{return vHp;}    set{vHp = value;}   }
    /// <summary>
    /// On normal stages the base health is scaled by wave. For example, health 100, waveStep 3,
    /// gMonsterHpPer 0.5 and gMonsterHpPerAfter 1 give 100 × (1.5 + 1) = 250. Boss stages use the
    /// raw health, and any other stage type gives 0. vMonsterExtend must be set.
    /// </summary>
    public    float hpMax 
    {
        get
        {
            float result = 0f;

            StageType type = E_StageMgr.gStageMgr.stagetype;

            if (type == StageType.normal)
            {
                result = vMonsterExtend.vMonster.health * (E_StageMgr.gStageMgr.waveStep * StaticDataInfomation.gMonsterHpPer + StaticDataInfomation.gMonsterHpPerAfter);
            }
            else if (type == StageType.boss)
            {
                result = vMonsterExtend.vMonster.health;
            }


            return result;
        }
    }
    public    float damage{get{if (vMonsterExtend == null) return 0f; return vMonsterExtend.vMonster.attackPower;}}
    /// <summary>
    /// Returns true only when positionType is 2. The late update gives these enemies a slightly
    /// shifted y-sort.
    /// </summary>
    public    bool  isSky {get{if (vMonsterExtend == null) return false; return vMonsterExtend.vMonster.positionType == 2ul;}}
    public    string currentSkin{get{return vCurrentSkin;} set{vCurrentSkin = value;}}
    public    int  lifeCount{ get{ return vLifeCount; } set{ vLifeCount = value; } }
    public    ulong    currentMonsterIdx
    { 
        get{ return vCurrentMonsterIdx; } 
        set{ vCurrentMonsterIdx = value; }
    }
    public    float    damageKnockback { get{ return vDamageKnockback; } }
    /// <summary>
    /// Unlike damage and isSky, this has no null guard, so it is only valid between onParser and
    /// onFinish.
    /// </summary>
    public    bool isBoss{get{return vMonsterExtend.vIsBoss;}}
    /// <summary>
    /// Lazily caches the first stagemgr entity from the layer manager on first access.
    /// </summary>
    public    E_StageMgr stageMgr
    {
        get
        {
            if (null == vStageMgr)
            {
                Vector<Entity> entities = LayerMgr.instance.getEntityList(define.EntityType.stagemgr);
                vStageMgr = entities.get(0) as E_StageMgr;
            }
            return vStageMgr;
        }
    }

	// Use this for initialization
	void onStart () 
    {
        Vector3[] corners = NGUITools.getWorldCorners(SingletonObject<LayerMgr>.instance.p_WorldCamera);
        for (int index = 0; index != vScreenConner.Length; ++index)
        {
            vScreenConner[index] = corners[index];
        }

        if (null != vAnimator)
        {
            vAnimator.onStart(vBehavior);
        }

        if (null != vCollider)
        {
            vCollider.onStart();
        }

        if (vBehavior != null)
        {
            vBehavior.onStart(this, this, null);
        }

        E_GameColliderMgr.gGameColliderMgr.pushEntity(p_Type, this);

        getUnit();

        onChangeAniamtion(currentSkin, "run");
	}
    /// <summary>
    /// The order matters: the enemy leaves collision and layer tracking before the stage manager
    /// takes it back, and the components are finished only after that. Clearing vMonsterExtend last
    /// turns any later call into the early return above.
    /// </summary>
    private   void        onFinish()
    {
        if (vMonsterExtend == null)
        {
            return;
        }
        E_GameColliderMgr.gGameColliderMgr.removeEntity(p_Type, this); 
        useLayer = false;
        LayerMgr.instance.remove(this);
        E_StageMgr.gStageMgr.returnMonster(this);
        if (null != vAnimator)
        {
            vAnimator.onFinish();
        }

        if (null != vCollider)
        {
            vCollider.onFinish();
        }

        if (vBehavior != null)
        {
            vBehavior.onFinish();
        }

        vHp = 0f;
        vMonsterExtend = null;
    }

    /// <summary>
    /// Lazily caches the first map entity from the layer manager, the same way getUnit does for
    /// units.
    /// </summary>
    private  E_Map getMap()
    {
        if (null == vMap)
        {
            Vector<Entity> entitys = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.map);
            vMap = entitys.get(0) as E_Map;
        }
        return vMap;
    }
    private E_Unit getUnit()
    {
        if (null == vUnit)
        {
            Vector<Entity> entitys = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.unit);
            vUnit = entitys.get(0) as E_Unit;
        }
        return vUnit;
    }
    /// <summary>
    /// Configures a popped enemy. currentSkin and vIsBoss are set before onParserBehavior because
    /// that method keys its actions on the skin and the boss flag.
    /// </summary>
    public  void onParser(E_StageMgr.MonsterExtend _monsterExtend)
    {
        vMonsterExtend = _monsterExtend;
        currentSkin = _monsterExtend.vSkin;
        currentMonsterIdx = vMonsterExtend.vMonsterType.idx;
        lifeCount = vMonsterExtend.vMonster.lifeCount;

        if (null != vAnimator)
        {
            vAnimator.pushLoofAniamtion("run");
            vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("monster", vMonsterExtend.vCode));
        }

        if (null != vGuns)
        {
            vGuns.onClearGun();
            vGuns.onParserGuns(vMonsterExtend);
            vGuns.onMonsterParserGuns(vMonsterExtend);
        }

        if (null != vCollider)
        {
            vCollider.setCollider(vMonsterExtend.vColliderCenter, vMonsterExtend.vColliderSize);
        }

        transform.localScale = vMonsterExtend.vSize;
        vColor = vMonsterExtend.vColor;


        if (vMonsterExtend.vIsBoss == false)
        {
            // A regular enemy starts with the wave-scaled maximum from hpMax.
            vHp = hpMax;
        }
        else if (vMonsterExtend.vIsBoss == true)
        {
            StageType type = E_StageMgr.gStageMgr.stagetype;

            switch(type)
            {
            case StageType.normal:
                vHp = hpMax;
                // A boss on a normal stage publishes its starting and maximum hp to the shared
                // in-game data, where doDamage keeps bossHp current afterwards.
                InGameInfomation info = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
                info.bossHp = vHp;
                info.bossHpMax = hpMax;
                break;

            case StageType.boss:
                InGameInfomation inInfo = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
                SaveInfomation info1 = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);

                // On boss stages the starting hp comes from the saved BossStage record, while
                // bossHpMax still comes from hpMax, which is the raw health on boss stages.
                ulong bossStageValue = (ulong)E_StageMgr.gStageMgr.bosssatgeidx;
                
                SaveInfomation.BossStage bossStage = info1.getBossStage(bossStageValue);
                vHp = (float)bossStage.bossHp;

                inInfo.bossHp = vHp;
                inInfo.bossHpMax = hpMax;
                break;
            }

        }

        // Behavior is parsed before positioning, and both run after hp and skin are set.
        onParserBehavior(vMonsterExtend);
        onParserStartPosition(vMonsterExtend);
    }
    /// <summary>
    /// Places the enemy just above the visible area, at 1.1 × height. startPositionTypeIdx 1–5 pick
    /// fixed fractions of the width and 6–8 pick random ranges. For example, index 2 gives x =
    /// width × 0.5, which the shift below moves to about the horizontal centre. An index outside
    /// 1–8 leaves x and y at zero before that shift.
    /// </summary>
    private void onParserStartPosition(E_StageMgr.MonsterExtend _stageMonsterGroups)
    {
        float width = global.sFunction.pixelToWorld(global.sValue.gResolutionWidth);
        float height = global.sFunction.pixelToWorld(global.sValue.gResolutionHeight);

        Vector3 position = Vector3.zero;
        ulong idx = _stageMonsterGroups.vMonsterGroup.startPositionTypeIdx;

        if (idx >= 1ul && idx <= 8ul)
        {
            switch ((int)(idx - 1ul))
            {
                case 0: position = global.sFunction.toVector3(0, height * 1.1f); break;
                case 1: position = global.sFunction.toVector3(width * 0.5f, height * 1.1f); break;
                case 2: position = global.sFunction.toVector3(width, height * 1.1f); break;

                case 3: position = global.sFunction.toVector3(width * 0.25f, height * 1.1f); break;
                case 4: position = global.sFunction.toVector3(width * 0.75f, height * 1.1f); break;

                case 5: position = global.sFunction.toVector3(UnityEngine.Random.Range(0f, width * 0.5f), height * 1.1f); break;
                case 6: position = global.sFunction.toVector3(UnityEngine.Random.Range(width * 0.5f, width), height * 1.1f); break;
                case 7: position = global.sFunction.toVector3(UnityEngine.Random.Range(0f, width), height * 1.1f); break;
            }
        }

        // Shifts from a bottom-left origin to a centred one by subtracting half of the world rect,
        // then applies the record's per-group offset.
        position.x -= global.sFunction.worldRect().width * 0.5f;
        position.y -= global.sFunction.worldRect().height * 0.5f;
        transform.position = position + _stageMonsterGroups.vStartPositionOffset;

    }
    /// <summary>
    /// Fills the behavior's action table from resourceIdx. Values 1–7 select a case, and any other
    /// value registers no actions. A behavior is taken from the class pool when none is serialized.
    /// </summary>
    private void onParserBehavior(E_StageMgr.MonsterExtend _stageMonsterGroups)
    {
        if (vBehavior == null)
        {
            vBehavior = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<MonsterBehavior>();
        }

        ulong idx = _stageMonsterGroups.vMonsterType.resourceIdx;

        if (idx >= 1ul && idx <= 7ul)
        {
            switch ((int)(idx - 1ul))
            {
            case 0:
                vBehavior.pushAction(currentSkin, "damage", sFunction.createAction(20002ul));
                if (vMonsterExtend.vIsBoss)
                {
                    vBehavior.pushAction(currentSkin, "death", sFunction.createAction(20010ul));
                }
                else
                {
                    vBehavior.pushAction(currentSkin, "death", sFunction.createAction(20003ul));
                }
                // Each run action id is 21000 plus the group's patternTypeIdx; for example,
                // patternTypeIdx 4 gives 21004.
                vBehavior.pushAction(currentSkin, "run", sFunction.createAction(21000ul + _stageMonsterGroups.vMonsterGroup.patternTypeIdx));
                break;
            case 1:
                // This type registers actions under both "skin1" and "skin2" rather than
                // currentSkin, so both skins have damage, death and run entries.
                vBehavior.pushAction("skin1", "damage", sFunction.createAction(20002ul));
                vBehavior.pushAction("skin2", "damage", sFunction.createAction(20002ul));
                vBehavior.pushAction("skin1", "death", sFunction.createAction(20004ul));
                vBehavior.pushAction("skin2", "death", sFunction.createAction(20003ul));
                vBehavior.pushAction("skin1", "run", sFunction.createAction(21000ul + _stageMonsterGroups.vMonsterGroup.patternTypeIdx));
                vBehavior.pushAction("skin2", "run", sFunction.createAction(21000ul + _stageMonsterGroups.vMonsterGroup.patternTypeIdx));
                break;
            case 2:
                vBehavior.pushAction(currentSkin, "damage", sFunction.createAction(20002ul));
                vBehavior.pushAction(currentSkin, "death", sFunction.createAction(20005ul));
                vBehavior.pushAction(currentSkin, "boomready", sFunction.createAction(20011ul));
                vBehavior.pushAction(currentSkin, "run", sFunction.createAction(21000ul + _stageMonsterGroups.vMonsterGroup.patternTypeIdx));
                break;
            case 3:
                if (vMonsterExtend.vIsBoss)
                {
                    vBehavior.pushAction(currentSkin, "death", sFunction.createAction(20010ul));
                }
                else
                {
                    vBehavior.pushAction(currentSkin, "death", sFunction.createAction(20003ul));
                }
                vBehavior.pushAction(currentSkin, "damage", sFunction.createAction(20002ul));
                vBehavior.pushAction(currentSkin, "run", sFunction.createAction(21000ul + _stageMonsterGroups.vMonsterGroup.patternTypeIdx ));
                break;
            case 4:
                // Adds the attack2 and attack3 animations to the animator's loop list alongside
                // the run animation that onParser already pushed.
                vAnimator.pushLoofAniamtion("attack2");
                vAnimator.pushLoofAniamtion("attack3");

                vBehavior.pushAction(currentSkin, "damage", sFunction.createAction(20012ul));
                if (vMonsterExtend.vIsBoss)
                {
                    vBehavior.pushAction(currentSkin, "death", sFunction.createAction(20010ul));
                }
                else
                {
                    vBehavior.pushAction(currentSkin, "death", sFunction.createAction(20003ul));
                }

                vBehavior.pushAction(currentSkin, "attack1", sFunction.createAction(20006ul));
                vBehavior.pushAction(currentSkin, "attack2", sFunction.createAction(20007ul));
                vBehavior.pushAction(currentSkin, "attack3", sFunction.createAction(20008ul));

                vBehavior.pushAction(currentSkin, "run", sFunction.createAction(21000ul + _stageMonsterGroups.vMonsterGroup.patternTypeIdx ));
                // One action instance is pushed again under both damage and run, after the entries
                // registered above for those names.
                Action run = sFunction.createAction(20009ul);
                vBehavior.pushAction(currentSkin, "damage", run);
                vBehavior.pushAction(currentSkin, "run", run);
                break;
            case 5:
            case 6:
                vBehavior.pushAction(currentSkin, "damage", sFunction.createAction(20002ul));
                vBehavior.pushAction(currentSkin, "death", sFunction.createAction(20010ul));
                vBehavior.pushAction(currentSkin, "run", sFunction.createAction(21000ul + _stageMonsterGroups.vMonsterGroup.patternTypeIdx));
                break;
            }
        }
    }
    public    void        doReturn()
    {
        onFinish();
    }
    /// <summary>
    /// Knockback applies only when the attacking unit's units.idx is 1. Damage numbers use style 1
    /// for bosses, 2 for skill hits on other enemies and 0 otherwise. Requires vMonsterExtend to be
    /// set.
    /// </summary>
    public    void        doDamage(E_Unit _unit, float _damage,bool isSkillFiring = false)
    {
        if (null != _unit && _unit.units.idx == 1ul)
        {
            vDamageKnockback = vMonsterExtend.vMonster.damageKnockback;
        }
        else
        {
            vDamageKnockback = 0f;
        }

        hp -= _damage;

        if (vMonsterExtend.vIsBoss == true)
        {
            InGameInfomation gameInfo = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

            gameInfo.bossHp = hp;
            doOutPutDamage(1, _damage);

        }
        else
        {
            if (isSkillFiring)
            {
                doOutPutDamage(2, _damage);
            }
            else
                doOutPutDamage(0, _damage);
        }

        // Death requires hp strictly below zero. With hp 10 and damage 10, hp becomes 0 and the
        // enemy only plays its damage reaction.
        if (0f > hp)
        {
            // An enemy already playing its death action returns here, so hits during that action
            // cannot trigger rewards a second time.
            if (vBehavior.currentAnimationName.Equals("death"))
            {
                return;
            }

            doDeath();

            if (!isBoss)
                SingletonObject<SoundMgr>.instance.playEffectFromUI("MONSTER_Hurt_mono");
            else
                SingletonObject<SoundMgr>.instance.playEffectFromUI("puzzle_pop_combo5");
        }
        else
        {
            onChangeAniamtion(currentSkin, "damage");
            SingletonObject<SoundMgr>.instance.playEffectFromUI("MONSTER_Growl_Very_Short_10_mono");

        }
    }

    public ulong gold
    {
        get
        {
            // Divides point by 10 and truncates when casting; for example, 95 gives 9.
            return (ulong)(vMonsterExtend.vMonster.point / 10f);
        }

    }

    /// <summary>
    /// Each call spends one life. With lifeCount 0 it becomes -1 and the enemy is finished. With
    /// lifeCount 1 it becomes 0 and doFullHp refills hp to the unscaled health, not hpMax.
    /// </summary>
    public    void        doDeath()
    {
        if (isDeath())
        {
            return ;
        }

        onChangeAniamtion(currentSkin, "death");

        lifeCount--;
        if (0 > lifeCount)
        {
            E_StageMgr.gStageMgr.killMonster(this);
            E_GameColliderMgr.gGameColliderMgr.removeEntity(p_Type, this);

            E_Effect.onCreateEffect(5ul, this);

            StageType type = E_StageMgr.gStageMgr.stagetype;

            if (type == StageType.normal)
            {
                // For example, createPoint 40, gGoldDrop 2 and waveStep 3 give (round(4) + 1) × 2
                // × (3 × 0.5) = 15. The cast to ulong drops any fraction.
                float calculateValue = ((Mathf.Round (vMonsterExtend.createPoint / 10f) + 1f) * InGameInfomation.gGoldDrop * ( (float)E_StageMgr.gStageMgr.waveStep * 0.5f));
                ulong goldValue = (ulong)calculateValue;
                onCreateGold( goldValue );
                // 재화 생성 처리.

                // 보스 재화 처리.
                if (isBoss == true)
                {
                    int _max = Mathf.FloorToInt(stageMgr.currentWaveStageIdx);
                    // Uses integer division. currentWaveStageIdx 7 gives 7 / 3 + 1 = 3 cash.
                    int _cashValue = Mathf.FloorToInt (_max / 3 + 1);
                    onCreateCash( _cashValue );
                }
            }
            else if (type == StageType.boss)
            {
                StaticDataInfomation gameData = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
                SaveInfomation info = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
                InGameInfomation info2 = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

                ulong dataValue = (ulong)E_StageMgr.gStageMgr.bosssatgeidx;
                SaveInfomation.BossStage bossStage = info.getBossStage(  dataValue);
                SaveInfomation.BossStage nextBossStage = info.getNextBossStage(dataValue);

                // On boss stages the reward is a soulstone count taken from the static boss
                // stage's value1, floored. The cleared stage is marked, and the next one opens if
                // it exists.
                int getCount = Mathf.FloorToInt(gameData.bossStages.get(dataValue).value1);

                info2.soulstonecount = getCount;

                bossStage.isClear = true;

                if (nextBossStage != null)
                {
                    nextBossStage.isOpen = true;
                }
            }
        }
        else
        {
            doFullHp();
        }

    }
    /// <summary>
    /// Kills the enemy regardless of remaining lives by forcing lifeCount to -1, so the check below
    /// always passes and the same rewards as doDeath are granted. Enemy type idx 5 plays its death
    /// under "skin2".
    /// </summary>
    public    void        doAllDeath()
    {
        if (isDeath())
        {
            return ;
        }

        if (vMonsterExtend.vMonsterType.idx != 5ul)
        {
            onChangeAniamtion(currentSkin, "death");
        }
        else
        {
            onChangeAniamtion("skin2", "death");
        }


        lifeCount = -1;

        if (0 > lifeCount)
        {
            E_StageMgr.gStageMgr.killMonster(this);
            E_GameColliderMgr.gGameColliderMgr.removeEntity(p_Type, this);

            E_Effect.onCreateEffect(5ul, this);

            StageType type = E_StageMgr.gStageMgr.stagetype;

            if (type == StageType.normal)
            {
                float calculateValue = ((Mathf.Round (vMonsterExtend.createPoint / 10f) + 1f) * InGameInfomation.gGoldDrop * ( (float)E_StageMgr.gStageMgr.waveStep * 0.5f));
                ulong goldValue = (ulong)calculateValue;
                onCreateGold( goldValue );
                // 재화 생성 처리.

                // 보스 재화 처리.
                if (isBoss == true)
                {
                    int _max = Mathf.FloorToInt(stageMgr.currentWaveStageIdx);
                    int _cashValue = Mathf.FloorToInt (_max / 3 + 1);
                    onCreateCash( _cashValue );
                }
            }
            else if (type == StageType.boss)
            {
                StaticDataInfomation gameData = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
                SaveInfomation info = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
                InGameInfomation info2 = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

                ulong dataValue = (ulong)E_StageMgr.gStageMgr.bosssatgeidx;
                SaveInfomation.BossStage bossStage = info.getBossStage(  dataValue);
                SaveInfomation.BossStage nextBossStage = info.getNextBossStage(dataValue);

                int getCount = Mathf.FloorToInt(gameData.bossStages.get(dataValue).value1);

                info2.soulstonecount = getCount;

                bossStage.isClear = true;
                if (nextBossStage != null)
                {
                    nextBossStage.isOpen = true;
                }
            }
        }
        else
        {
            doFullHp();
        }
    }
    /// <summary>
    /// Splits the amount greedily into high, middle and low pickups. Each loop uses a strict
    /// greater-than, so an amount equal to a tier falls to the next tier. For example, with tiers
    /// 100, 10 and 1, an amount of 215 gives two high, one middle, four low and a final pickup of
    /// 1. If the pool runs dry, the rest of the amount is dropped.
    /// </summary>
    public    void        onCreateGold(ulong _kGoldValue)
    {
        //트리플금화부터 체크
        while (_kGoldValue > StaticDataInfomation.gHighGold)
        {
            if (false == onCreateHighGold(ref _kGoldValue))
                return;
        }
        while (_kGoldValue > StaticDataInfomation.gMiddleGold)
        {
            if (false == onCreateMiddleGold(ref _kGoldValue))
                return;
        }

        while (_kGoldValue > StaticDataInfomation.gLowGold)
        {
            if (false == onCreateLowGold(ref _kGoldValue))
                return;
        }

        // Whatever is left at or below gLowGold is spawned as a single pickup that carries the
        // exact remainder.
        if (_kGoldValue > 0)
        {
            E_Object obj = E_GameResourceMgr.gGameResourceMgr.pop<E_Object>("object", "object");
            if (null == (obj as E_Object))
            {
                return ;
            }
            obj.onParser(1ul, _kGoldValue);
            obj.transform.position = transform.position;
            obj.p_isLockTransform = false;
            LayerMgr.instance.push(obj);

            _kGoldValue -= _kGoldValue;
        }



    }
    /// <summary>
    /// Spawns one pickup of the gHighGold amount at the enemy's position and subtracts it from the
    /// caller's total. It returns false without changing the total when the pool gives nothing,
    /// which stops onCreateGold.
    /// </summary>
    public bool onCreateHighGold(ref ulong _kGoldValue)
    {
        E_Object obj = E_GameResourceMgr.gGameResourceMgr.pop<E_Object>("object", "object");

        if (null == (obj as E_Object))
        {
            return false;
        }

        obj.onParser(3ul, StaticDataInfomation.gHighGold);
        obj.transform.position = transform.position;
        obj.p_isLockTransform = false;
        LayerMgr.instance.push(obj);

        _kGoldValue = _kGoldValue - StaticDataInfomation.gHighGold;

        return true;

    }
    public bool onCreateMiddleGold(ref ulong _kGoldValue)
    {
        E_Object obj = E_GameResourceMgr.gGameResourceMgr.pop<E_Object>("object", "object");

        if (null == (obj as E_Object))
        {
            return false;
        }

        obj.onParser(2ul, StaticDataInfomation.gMiddleGold);
        obj.transform.position = transform.position;
        obj.p_isLockTransform = false;
        LayerMgr.instance.push(obj);

        _kGoldValue = _kGoldValue - StaticDataInfomation.gMiddleGold;

        return true;
    }
    
    public bool onCreateLowGold(ref ulong _kGoldValue)
    {
        E_Object obj = E_GameResourceMgr.gGameResourceMgr.pop<E_Object>("object", "object");

        if (null == (obj as E_Object))
        {
            return false;
        }

        obj.onParser(1ul, StaticDataInfomation.gLowGold);
        obj.transform.position = transform.position;
        obj.p_isLockTransform = false;
        LayerMgr.instance.push(obj);

        _kGoldValue = _kGoldValue - StaticDataInfomation.gLowGold;

        return true;
    }


    /// <summary>
    /// Spawns one pickup per unit of cash, each parsed with type 1 and amount 1, and stops early if
    /// the pool runs out.
    /// </summary>
    public void onCreateCash(int _CashValue)
    {
        while(_CashValue > 0)
        {
            if (false == onCreateLowCash(ref _CashValue))
            {
                return;
            }
        }
    }

    public bool onCreateLowCash(ref int _CashValue)
    {
        E_Object obj = E_GameResourceMgr.gGameResourceMgr.pop<E_Object>("object", "object");

        if (null == (obj as E_Object))
        {
            return false;
        }

        obj.onParser(1ul, 1 );
        obj.transform.position = transform.position;
        obj.p_isLockTransform = false;
        LayerMgr.instance.push(obj);

        _CashValue = _CashValue - 1;

        return true;
    }

    /// <summary>
    /// Only switches to the death action: no lives are spent, no rewards are given and the enemy is
    /// not unregistered.
    /// </summary>
    public    void        doFakeDeath()
    {
        onChangeAniamtion(currentSkin, "death");
    }
    public    void        doFullHp()
    {
        if (vMonsterExtend != null)
        {
            vHp = vMonsterExtend.vMonster.health;
        }
    }
    /// <summary>
    /// An enemy without a behavior, for example after Dispose, counts as dead.
    /// </summary>
    public    bool        isDeath()
    {
        if (vBehavior == null)
        {
            return true;
        }
        return vBehavior.currentAnimationName.Equals("death");
    }

    /// <summary>
    /// Side effect: when x is past either limit, the enemy is clamped back onto that edge and true
    /// is returned. Without an animator it always returns false.
    /// </summary>
    public    bool        isScreenWidthOut()
    {
        if (null != vAnimator)
        {
            Vector3 position = transform.position;

            if (vScreenConner[0].x > position.x ||
                vScreenConner[2].x < position.x)
            {
                if (vScreenConner[0].x > position.x)
                {
                    position.x = vScreenConner[0].x;
                }

                if (vScreenConner[2].x < position.x)
                {
                    position.x = vScreenConner[2].x;
                }
                transform.position = position;

                return true;
            }
            return false;
        }
        return false;
    }

    public    void        doOutPutDamage(int _idx, float _damage)
    {
        E_DamageUI.create(_idx, _damage, this);
    }

    public Guns.Gun currentGun
    { get { return vCurrentGun; } }

    /// <summary>
    /// Passed to the guns as the firing callback. currentGun is recorded before the pool is asked,
    /// so it updates even when no firing object is available.
    /// </summary>
    void    onCreateFiring(Guns.Gun _gun)
    {
        vCurrentGun = _gun;
        E_Firing firing = E_GameResourceMgr.gGameResourceMgr.pop<E_Firing>("firing", "firing");
        if (null == firing)
        {
            return;
        }
        firing.onParser(this, _gun);
        firing.p_isLockTransform = false;
        LayerMgr.instance.push(firing);
    }
    public    void        onSkillShoot(ulong _gunIdx, System.Action<Guns.Gun> _caller)
    {
        if (null != vGuns)
        {
            vGuns.shoot(_gunIdx, _caller);
        }
    }

	/// <summary>
	/// The behavior advances first. During jump stages, enemies with positionType 1 sink at
	/// gJumpTime per second.
	/// </summary>
	public    override    void onUpdateFromLayer()
    {
        if (vBehavior != null)
        {
            vBehavior.onBehaviourUpdate(gameObject, gameObject, global.sFunction.worldTime);
        }

        if (vMonsterExtend != null)
        {
            if (E_StageMgr.gStageMgr.isJumpStage == true &&
                vMonsterExtend.vMonster.positionType == 1ul)
            {
                // 떨구기
                transform.Translate(Vector3.down * global.sFunction.worldTime * global.sValue.gJumpTime);
            }

            // Non-boss enemies that move below local y -0.1 are returned at once. The early return
            // keeps a returned enemy from also firing this frame.
            if (transform.localPosition.y < -0.1f && vMonsterExtend.vIsBoss == false)
            {
                doReturn();
                return ;
            }

            // Guns tick only while the enemy is not in its death action and the stage is not
            // jumping. This check reads vBehavior, so a behavior must exist here.
            if ( vBehavior.currentAnimationName.Equals("death") == false &&
                E_StageMgr.gStageMgr.isJumpStage == false &&
                        null != vGuns )
            {
                vGuns.onUpdateGuns(global.sFunction.worldTime , onCreateFiring);
            }
        }
	}
	public    override    void onLateUpdateFromLayer()
    {
        if (vBehavior != null)
        {
            vBehavior.onBehaviourLateUpdate(gameObject, gameObject, global.sFunction.worldTime);
        }

        if (vMonsterExtend != null)
        {
            // Enemies with positionType 1 sort by y normally, and positionType 2 enemies use a
            // -0.01 offset.
            if (vMonsterExtend.vMonster.positionType == 1ul)
            {
                yAxisSort();
            }
            else if (vMonsterExtend.vMonster.positionType == 2ul)
            {
                yAxisSort(-0.01f);
            }
        }

        setColor(vColor, true);
    }

    /// <summary>
    /// This overload goes through the behavior's action table for the given category. The
    /// single-argument overload below plays directly on the animator with the current skin.
    /// </summary>
    public    void        onChangeAniamtion(string _category, string _animation)
    {
        if (vBehavior != null)
        {
            vBehavior.onChangeAniamtion(_category, _animation);
        }
    }
    public    void        onChangeAniamtion(string _animation)
    {
        if (null != vAnimator)
        {
            vAnimator.onPlay(vCurrentSkin, _animation);
        }
    }
    public    void        onChangeSkin(string _skin)
    {
        if (null != vAnimator)
        {
            vAnimator.setSkin(_skin);
        }
    }

    /// <summary>
    /// Plays an animation under an explicit skin, bypassing the behavior. onResourceReady uses it
    /// to show "skin1"/"run" after loading the default skeleton.
    /// </summary>
    public    void        onChangeSkin(string _skin, string _animation)
    {
        if (null != vAnimator)
        {
            vAnimator.onPlay(_skin, _animation);
        }
    }

    /// <summary>
    /// Gives the collider manager this enemy's collider shape.
    /// </summary>
    public    BasicCollider      objectCollider()
    {
        return vCollider;
    }

    public    void        enterCollider()
    {
        
    }
    public    void        outCollider()
    {
        
    }
    public    void        updateCollider(Entity _me, Entity _other)
    {
        
    }

    public    void        enterCollider(Entity _me, Entity _other)
    {
        switch (_other.p_Type)
        {
            case define.EntityType.monster: 
                break;
            case define.EntityType.firing: 
                break;
        }
    }
    public    void        onCollider(Entity _me, Entity _other)
    {

    }
    public    void        outCollider(Entity _me, Entity _other)
    {

    }
    /// <summary>
    /// Finishes and disposes the behavior and then clears it, after which isDeath reports true and
    /// the per-frame behavior calls are skipped.
    /// </summary>
    public    override    void Dispose()
    {
        if (vBehavior != null)
        {
            vBehavior.onFinish();
            vBehavior.Dispose();
            vBehavior = null;
        }
    }
}
