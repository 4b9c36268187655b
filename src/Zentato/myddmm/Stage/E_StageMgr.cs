/*
 * Runs stage play. It builds a spawn plan for every stage from static tables, spawns monsters from
 * a pending list as points and timers allow, drops box and item objects, and moves the game
 * through start, restart and game over. onLoadWave turns each stage row into a Wave that holds
 * MonsterGroupExtend and MonsterExtend templates. A repeating two-second wave timer calls
 * onCreateWave, which adds time points and lets the current Wave copy templates into
 * vRunMonsterExtends; onUpdateWave then counts those entries down each frame and hands expired
 * ones to createMonsters. MonsterExtend objects are recycled through pools reached via the static
 * gStageMgr, so init must run before any Wave queues spawns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using rennotia;

public class E_StageMgr : Entity
{
    /// <summary>
    /// Set in init and cleared in destroy. Wave and MonsterGroupExtend reach the MonsterExtend pool
    /// through this field, so their spawning methods throw a null reference while no manager is
    /// initialised.
    /// </summary>
    public static E_StageMgr gStageMgr = null;

    /// <summary>
    /// Orders waves by ascending stage idx, so after sorting the front of vWaves is the
    /// lowest-numbered stage. onNextWave relies on this both for the first normal wave and for the
    /// boss-stage position. Equal idx values compare as 0.
    /// </summary>
    public class WaveSort : IComparer<Wave> 
    {
        public int Compare(Wave a, Wave b)
        {
            if (a.vStages.idx > b.vStages.idx)
                return 1;
            else if (a.vStages.idx < b.vStages.idx)
                return -1;
            else
                return 0;
        }
    }

    /// <summary>
    /// One stage's spawn plan: the group templates for that stage plus a boss template. The
    /// templates are not spawned themselves; onUpdate copies them into pooled MonsterExtend
    /// objects, so their countdown fields act as per-wave state that load() rewinds.
    /// </summary>
    public class Wave
    {
        public staticData.Stages vStages;
        public Vector<MonsterGroupExtend> vMonsterGroupExtends = new Vector<MonsterGroupExtend>();
        public MonsterExtend vBossMonster = null;
        /// <summary>
        /// Latches once the boss has been queued. While it is true, onUpdate does nothing, so no
        /// further groups spawn for this wave until load() clears it.
        /// </summary>
        public bool vIsBossCreate = false;

        /// <summary>
        /// Scans the whole stageMonsterGroups table for rows whose idx equals the stage idx, and
        /// each match becomes a group. It then takes the first monsterGroup row whose idx equals
        /// bossMonsterGroupIdx as the boss. The later call to load() dereferences vBossMonster, so
        /// each stage passed here is expected to have a matching boss row.
        /// </summary>
        public void load(StaticDataInfomation _staticDataInfomation, staticData.Stages _stages)
        {
            vStages = _stages;
            // Clearing first keeps a second load from stacking new groups onto the old ones.
            vMonsterGroupExtends.allRemove();


            for (int k = 0; k < _staticDataInfomation.stageMonsterGroups.count; k++)
            {
                staticData.StageMonsterGroup stageMonsterGroup = _staticDataInfomation.stageMonsterGroups[k];

                if (stageMonsterGroup.idx == vStages.idx)
                {
                    MonsterGroupExtend monsterGroupExtend = new MonsterGroupExtend();
                    monsterGroupExtend.load(_staticDataInfomation, vStages, stageMonsterGroup);

                    vMonsterGroupExtends.push(monsterGroupExtend);
                }
            }


            for (int k = 0; k < _staticDataInfomation.monsterGroup.count; k++)
            {
                staticData.MonsterGroup monsterGroup = _staticDataInfomation.monsterGroup[k];

                // The break keeps only the first matching row as the boss, unlike
                // MonsterGroupExtend.load, where every matching row adds one more monster to the
                // group.
                if (vStages.bossMonsterGroupIdx == monsterGroup.idx)
                {
                    MonsterExtend bossMonsterExtend = new MonsterExtend();
                    bossMonsterExtend.load(_staticDataInfomation, monsterGroup, vStages);
                    vBossMonster = bossMonsterExtend;
                    break;
                }
            }

            load();
            // vIsBoss is set after construction because the stage-based MonsterExtend.load writes
            // false. createPoint, createMonsters and onUpdateWave all read this flag to treat the
            // template and its copies as the boss.
            vBossMonster.vIsBoss = true;
            
            // Sorted by createPoint descending, then startTime ascending, so onUpdate offers the
            // point budget to the most expensive eligible group first. Example: groups costing 10
            // and 5 are both ready with 12 points. The 10 group fires and leaves 2, so the 5 group
            // fails its cost test on that call.
            vMonsterGroupExtends.sort(new MonsterStageGroupSort());


        }

        /// <summary>
        /// Called from onCreateWave with the wave-relative run time, a fixed 2-second step and the
        /// manager's point fields by reference. Spending here therefore lowers the manager's
        /// vStagePoint directly. Spawns are appended to _contain as pooled copies; nothing is
        /// placed on screen here.
        /// </summary>
        public void onUpdate(float _gameFullTime, float _deltaTime, ref double _totalPoint, ref double _point, ref Vector<MonsterExtend> _contain)
        {
            if (vIsBossCreate)
                return;

            // The comparison is strict: a total exactly equal to bossCallPoint does not yet call
            // the boss. Once the total passes it, the boss is queued instead of any group on that
            // call, and vIsBossCreate stops all later calls for the wave.
            if (vStages.bossCallPoint < _totalPoint)
            {
                vIsBossCreate = true;
                MonsterExtend bossMonsterExtend = E_StageMgr.gStageMgr.popMonsterExtend();
                bossMonsterExtend.load(vBossMonster);
                _contain.push(bossMonsterExtend);
                return;
            }

            for (int i = 0; i < vMonsterGroupExtends.count; i++)
            {
                MonsterGroupExtend monsterGroupExtend = vMonsterGroupExtends[i];

                // Both tests are strict, and the point test reads _point as already reduced by
                // earlier groups in this loop. A group whose start time has not passed, or that
                // cannot be afforded, does not count its timer down on that call.
                if (monsterGroupExtend.startTime < _gameFullTime &&
                    monsterGroupExtend.createPoint < _point)
                {
                    // With the fixed step of 2, a group whose createTime is 5 reaches 3, then 1,
                    // then -1, and fires on the third eligible call.
                    monsterGroupExtend.createTime -= _deltaTime;

                    if (monsterGroupExtend.createTime < 0f)
                    {
                        // Every member of the group is copied, so one firing queues all its
                        // monsters at once. Each copy then runs its own createTime countdown taken
                        // from its monsterGroup row.
                        for (int k = 0; k < monsterGroupExtend.vMonsterExtends.count; k++)
                        {
                            MonsterExtend monsterExtend = monsterGroupExtend.vMonsterExtends[k];
                            MonsterExtend resultMonsterExtend = E_StageMgr.gStageMgr.popMonsterExtend();
                            resultMonsterExtend.load(monsterExtend);
                            _contain.push(resultMonsterExtend);
                        }

                        // Rewinds the group timer and its templates' countdowns before the spend.
                        // The group can then fire again once it is affordable and its timer runs
                        // out again.
                        monsterGroupExtend.load();
                        // Only vStagePoint is spent; the total used for the boss check is left
                        // untouched.
                        _point = _point - monsterGroupExtend.createPoint;
                    }
                }
            }
        }

        /// <summary>
        /// Rewinds the wave for reuse: it clears the boss latch and resets every group's and
        /// template's countdown. onNextWave calls it each time a wave becomes current, so a wave
        /// that is visited again starts fresh.
        /// </summary>
        public void load()
        {
            vIsBossCreate = false;
            for (int j = 0; j < vMonsterGroupExtends.count; j++)
            {
                MonsterGroupExtend monsterGroupExtend = vMonsterGroupExtends[j];
                monsterGroupExtend.load();
            }

            vBossMonster.vIsBoss = true;
        }
    }

    //몬스터 그룹 데이터
    public class MonsterGroupExtend
    {
        /// <summary>
        /// One spawn group of a stage. The stage-group row supplies the group's start time, cost
        /// and timer, and there is one MonsterExtend for each matching monsterGroup row.
        /// </summary>
        public staticData.Stages vStages;
        public staticData.StageMonsterGroup vStageMonsterGroup;
        /// <summary>
        /// Countdown for the whole group. Wave.onUpdate reduces it, and load() resets it from
        /// vStageMonsterGroup.createTime.
        /// </summary>
        public float createTime;
        public Vector<MonsterExtend> vMonsterExtends = new Vector<MonsterExtend>();

        /// <summary>
        /// Every monsterGroup row whose idx equals the stage group's monsterGroupIdx adds a member,
        /// so several rows sharing an idx form a multi-monster group. With no match the group is
        /// empty; when it fires it queues nothing but still spends its points.
        /// </summary>
        public void load(StaticDataInfomation _staticDataInfomation, staticData.Stages _stages, staticData.StageMonsterGroup _stageMonsterGroup)
        {
            vStages = _stages;
            vStageMonsterGroup = _stageMonsterGroup;

            vMonsterExtends.allRemove();

            for (int k = 0; k < _staticDataInfomation.monsterGroup.count; k++)
            {
                staticData.MonsterGroup monsterGroup = _staticDataInfomation.monsterGroup[k];
                if (vStageMonsterGroup.monsterGroupIdx == monsterGroup.idx)
                {
                    MonsterExtend monsterExtend = new MonsterExtend();
                    monsterExtend.load(_staticDataInfomation, vStageMonsterGroup, monsterGroup);
                    vMonsterExtends.push(monsterExtend);
                }
            }

            load();
        }

        /// <summary>
        /// Copies a template group into this one and fills it with pooled MonsterExtend copies
        /// taken from gStageMgr. After each copy it also rewinds the source member's countdown, so
        /// the template is left reset as well.
        /// </summary>
        public void load(MonsterGroupExtend _monsterGroupExtend)
        {
            vStages = _monsterGroupExtend.vStages;
            vStageMonsterGroup = _monsterGroupExtend.vStageMonsterGroup;

            vMonsterExtends.allRemove();

            for (int k = 0; k < _monsterGroupExtend.vMonsterExtends.count; k++)
            {
                MonsterExtend static_monsterExtend = _monsterGroupExtend.vMonsterExtends[k];
                MonsterExtend monsterExtend = E_StageMgr.gStageMgr.popMonsterExtend();
                
                monsterExtend.load(static_monsterExtend);
                vMonsterExtends.push(monsterExtend);

                static_monsterExtend.load();
            }

            load();
        }

        /// <summary>
        /// Read straight from the stage group row, so MonsterStageGroupSort and Wave.onUpdate see
        /// the table values rather than a cached copy.
        /// </summary>
        public float startTime
        {get{return vStageMonsterGroup.startTime;}}

        public float createPoint
        { get { return vStageMonsterGroup.createPoint; } }

        /// <summary>
        /// Resets this group's timer and each member's own countdown from that member's
        /// monsterGroup row.
        /// </summary>
        public void load()
        {
            createTime = vStageMonsterGroup.createTime;

            for (int i = 0; i < vMonsterExtends.count; i++)
            {
                MonsterExtend monsterExtend = vMonsterExtends[i];
                monsterExtend.load();
            }
        }
    }

    /// <summary>
    /// One monster's spawn data resolved from the static tables: source rows, gun slots, gun mount
    /// points, display strings, sizes and a createTime countdown. The same type serves as the
    /// templates kept by Wave and MonsterGroupExtend and as the pooled copies queued for spawning.
    /// </summary>
    public class MonsterExtend
    {
        public staticData.Stages vStage = null;
        public staticData.StageMonsterGroup vStageMonsterGroup = null;
        public staticData.MonsterGroup vMonsterGroup = null;
        public staticData.Monsters vMonster = null;
        public staticData.MonsterType vMonsterType = null;
        public staticData.MonsterCollider vMonsterCollider = null;
        public staticData.MonsterGunPoint vMonsterGunPoint = null;
        /// <summary>
        /// Set only through Wave or by copying a template. Forced to false by each table-based
        /// load.
        /// </summary>
        public bool vIsBoss = false;

        /// <summary>
        /// Nine gun slots laid out as a 3×3 grid. onParserGuns sets each slot to null or to a gun
        /// created from the matching firing type.
        /// </summary>
        public Guns.Gun topLeftGun = null;
        public Guns.Gun topGun = null;
        public Guns.Gun topRightGun = null;
        public Guns.Gun leftGun = null;
        public Guns.Gun centerGun = null;
        public Guns.Gun rightGun = null;
        public Guns.Gun bottomLeftGun = null;
        public Guns.Gun bottomGun = null;
        public Guns.Gun bottomRightGun = null;


        /// <summary>
        /// Spawn delay. onUpdate counts it down and reports expiry once it goes below zero.
        /// </summary>
        public float createTime;

        /// <summary>
        /// These mount points keep gEmptyVector3 when the monster type has no gun point row. When
        /// the row exists, each load overload writes Vector3.zero for an empty slot instead, so the
        /// two cases stay distinct.
        /// </summary>
        public Vector3 topLeft = @global.sValue.gEmptyVector3;
        public Vector3 top = @global.sValue.gEmptyVector3;
        public Vector3 topRight = @global.sValue.gEmptyVector3;
        public Vector3 left = @global.sValue.gEmptyVector3;
        public Vector3 center = @global.sValue.gEmptyVector3;
        public Vector3 right = @global.sValue.gEmptyVector3;
        public Vector3 bottomLeft = @global.sValue.gEmptyVector3;
        public Vector3 bottom = @global.sValue.gEmptyVector3;
        public Vector3 bottomRight = @global.sValue.gEmptyVector3;

        public string vSkin = string.Empty;
        public string vCode = string.Empty;
        public Vector2 vColliderSize = Vector2.zero;
        public Vector2 vColliderCenter = Vector2.zero;
        public Vector3 vSize = Vector3.zero;
        public Color vColor = Color.white;

        public Vector3 vStartPositionOffset = Vector3.zero;

        /// <summary>
        /// Cost of the monster. A normal member reports its stage group's createPoint and a boss
        /// reports the stage's bossCallPoint. It falls back to 1 when the needed row is missing, as
        /// for monsters built by createMonsters(ulong).
        /// </summary>
        public float createPoint
        {
            get
            {
                if (!vIsBoss)
                {
                    if (vStageMonsterGroup != null)
                        return vStageMonsterGroup.createPoint;
                    else
                        return 1f;
                }
                else
                {
                    if (vStage != null)
                    {
                        return vStage.bossCallPoint;
                    }
                    return 1f;
                }

                
            }
        }

        /// <summary>
        /// Clears all nine slots first, so a reused pooled object does not keep guns from its
        /// previous monster. A firing type idx of 0 leaves that slot null, and each nonzero idx
        /// calls Guns.Gun.create. When the guns row lookup gives null, all nine slots stay null.
        /// </summary>
        public void onParserGuns(ulong _gunsIdx)
        {
            topLeftGun = null;
            topGun = null;
            topRightGun = null;
            leftGun = null;
            centerGun = null;
            rightGun = null;
            bottomLeftGun = null;
            bottomGun = null;
            bottomRightGun = null;

            StaticDataInfomation staticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
            staticData.Guns gun = staticDataInfomation.guns[_gunsIdx];
            if (gun == null)
                return;


            if (gun.leftTopFiringTypeIdx != 0)
            {
                topLeftGun = Guns.Gun.create(gun.leftTopFiringTypeIdx);
            }

            if (gun.topFiringTypeIdx != 0)
            {
                topGun = Guns.Gun.create(gun.topFiringTypeIdx);
            }

            if (gun.rightTopFiringTypeIdx != 0)
            {
                topRightGun = Guns.Gun.create(gun.rightTopFiringTypeIdx);
            }

            if (gun.leftFiringTypeIdx != 0)
            {
                leftGun = Guns.Gun.create(gun.leftFiringTypeIdx);
            }

            if (gun.centerFiringTypeIdx != 0)
            {
                centerGun = Guns.Gun.create(gun.centerFiringTypeIdx);
            }

            if (gun.rightFiringTypeIdx != 0)
            {
                rightGun = Guns.Gun.create(gun.rightFiringTypeIdx);
            }

            if (gun.leftBottomFiringTypeIdx != 0)
            {
                bottomLeftGun = Guns.Gun.create(gun.leftBottomFiringTypeIdx);
            }

            if (gun.bottomFiringTypeIdx != 0)
            {
                bottomGun = Guns.Gun.create(gun.bottomFiringTypeIdx);
            }

            if (gun.rightBottomFiringTypeIdx != 0)
            {
                bottomRightGun = Guns.Gun.create(gun.rightBottomFiringTypeIdx);
            }
            
        }

        /// <summary>
        /// Builds a normal group member. vStage is cleared so createPoint takes the group's cost,
        /// and vIsBoss is forced to false. The type, collider and gun point rows are all fetched
        /// with the monster's typeIdx.
        /// </summary>
        public void load(StaticDataInfomation _staticDataInfomation, staticData.StageMonsterGroup _stageMonsterGroup, staticData.MonsterGroup _monsterGroup)
        {
            // Resetting the mount points first matters for pooled reuse. If the new monster type
            // has no gun point row, the block below is skipped, and positions from the previous
            // monster would otherwise remain.
            topLeft = @global.sValue.gEmptyVector3;
            top = @global.sValue.gEmptyVector3;
            topRight = @global.sValue.gEmptyVector3;
            left = @global.sValue.gEmptyVector3;
            center = @global.sValue.gEmptyVector3;
            right = @global.sValue.gEmptyVector3;
            bottomLeft = @global.sValue.gEmptyVector3;
            bottom = @global.sValue.gEmptyVector3;
            bottomRight = @global.sValue.gEmptyVector3;

            vStage = null;
            vStageMonsterGroup = _stageMonsterGroup;
            vMonsterGroup = _monsterGroup;
            vMonster = _staticDataInfomation.monsters[vMonsterGroup.monstersIdx];
            vMonsterType = _staticDataInfomation.monsterTypes[vMonster.typeIdx];
            vMonsterCollider = _staticDataInfomation.monsterColliders[vMonster.typeIdx];
            vMonsterGunPoint = _staticDataInfomation.monsterGunPoints[vMonster.typeIdx];
            createTime = vMonsterGroup.createTime;
            vIsBoss = false;

            // Skin name and resource code used to pick assets. {0:D5} pads to five digits, so a
            // resourceIdx of 12 gives 00012.
            vSkin = @global.sFunction.toString("skin{0}", vMonsterType.skinIdx);
            vCode = @global.sFunction.toString("{0:D5}", vMonsterType.resourceIdx);
            if (vMonsterGunPoint != null)
            {
                if (behavior.sFunction.isEmpty(vMonsterGunPoint.topLeft))
                {
                    topLeft = Vector3.zero;
                }
                else
                {
                    topLeft = behavior.sFunction.toVector3(vMonsterGunPoint.topLeft);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.top))
                {
                    top = Vector3.zero;
                }
                else
                {
                    top = behavior.sFunction.toVector3(vMonsterGunPoint.top);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.topRight))
                {
                    topRight = Vector3.zero;
                }
                else
                {
                    topRight = behavior.sFunction.toVector3(vMonsterGunPoint.topRight);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.left))
                {
                    left = Vector3.zero;
                }
                else
                {
                    left = behavior.sFunction.toVector3(vMonsterGunPoint.left);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.center))
                {
                    center = Vector3.zero;
                }
                else
                {
                    center = behavior.sFunction.toVector3(vMonsterGunPoint.center);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.right))
                {
                    right = Vector3.zero;
                }
                else
                {
                    right = behavior.sFunction.toVector3(vMonsterGunPoint.right);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottomLeft))
                {
                    bottomLeft = Vector3.zero;
                }
                else
                {
                    bottomLeft = behavior.sFunction.toVector3(vMonsterGunPoint.bottomLeft);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottom))
                {
                    bottom = Vector3.zero;
                }
                else
                {
                    bottom = behavior.sFunction.toVector3(vMonsterGunPoint.bottom);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottomRight))
                {
                    bottomRight = Vector3.zero;
                }
                else
                {
                    bottomRight = behavior.sFunction.toVector3(vMonsterGunPoint.bottomRight);
                }
            }
            
            // Collider centre and size, body size and colour are parsed from table strings. The
            // colour vector's x, y and z become red, green and blue, with alpha left at 1 by the
            // three-argument Color constructor.
            vColliderCenter = behavior.sFunction.toVector2(vMonsterCollider.center);
            vColliderSize = behavior.sFunction.toVector2(vMonsterCollider.size);
            vSize = behavior.sFunction.toVector3(vMonster.size);
            Vector3 kColor = behavior.sFunction.toVector3(vMonster.colors);
            vColor = new Color(kColor.x, kColor.y, kColor.z);
            // An empty start offset means spawning with no offset.
            if (!behavior.sFunction.isEmpty(vMonsterGroup.startPositionOffset))
            {
                vStartPositionOffset = behavior.sFunction.toVector3(vMonsterGroup.startPositionOffset);
            }
            else
            {
                vStartPositionOffset = Vector3.zero;
            }
            onParserGuns(vMonster.gunsIdx);
        }

        /// <summary>
        /// Builds a monster with neither a stage nor a stage group, as createMonsters(ulong) does,
        /// so createPoint falls back to 1. Otherwise it resolves the same rows and derived values
        /// as the other overloads.
        /// </summary>
        public void load(StaticDataInfomation _staticDataInfomation, staticData.MonsterGroup _monsterGroup)
        {
            topLeft = @global.sValue.gEmptyVector3;
            top = @global.sValue.gEmptyVector3;
            topRight = @global.sValue.gEmptyVector3;
            left = @global.sValue.gEmptyVector3;
            center = @global.sValue.gEmptyVector3;
            right = @global.sValue.gEmptyVector3;
            bottomLeft = @global.sValue.gEmptyVector3;
            bottom = @global.sValue.gEmptyVector3;
            bottomRight = @global.sValue.gEmptyVector3;

            vStage = null;
            vStageMonsterGroup = null;
            vMonsterGroup = _monsterGroup;
            vMonster = _staticDataInfomation.monsters[vMonsterGroup.monstersIdx];
            vMonsterType = _staticDataInfomation.monsterTypes[vMonster.typeIdx];
            vMonsterCollider = _staticDataInfomation.monsterColliders[vMonster.typeIdx];
            vMonsterGunPoint = _staticDataInfomation.monsterGunPoints[vMonster.typeIdx];
            createTime = vMonsterGroup.createTime;
            vIsBoss = false;

            vSkin = @global.sFunction.toString("skin{0}", vMonsterType.skinIdx);
            vCode = @global.sFunction.toString("{0:D5}", vMonsterType.resourceIdx);
            if (vMonsterGunPoint != null)
            {
                if (behavior.sFunction.isEmpty(vMonsterGunPoint.topLeft))
                {
                    topLeft = Vector3.zero;
                }
                else
                {
                    topLeft = behavior.sFunction.toVector3(vMonsterGunPoint.topLeft);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.top))
                {
                    top = Vector3.zero;
                }
                else
                {
                    top = behavior.sFunction.toVector3(vMonsterGunPoint.top);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.topRight))
                {
                    topRight = Vector3.zero;
                }
                else
                {
                    topRight = behavior.sFunction.toVector3(vMonsterGunPoint.topRight);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.left))
                {
                    left = Vector3.zero;
                }
                else
                {
                    left = behavior.sFunction.toVector3(vMonsterGunPoint.left);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.center))
                {
                    center = Vector3.zero;
                }
                else
                {
                    center = behavior.sFunction.toVector3(vMonsterGunPoint.center);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.right))
                {
                    right = Vector3.zero;
                }
                else
                {
                    right = behavior.sFunction.toVector3(vMonsterGunPoint.right);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottomLeft))
                {
                    bottomLeft = Vector3.zero;
                }
                else
                {
                    bottomLeft = behavior.sFunction.toVector3(vMonsterGunPoint.bottomLeft);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottom))
                {
                    bottom = Vector3.zero;
                }
                else
                {
                    bottom = behavior.sFunction.toVector3(vMonsterGunPoint.bottom);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottomRight))
                {
                    bottomRight = Vector3.zero;
                }
                else
                {
                    bottomRight = behavior.sFunction.toVector3(vMonsterGunPoint.bottomRight);
                }
            }
            
            vColliderCenter = behavior.sFunction.toVector2(vMonsterCollider.center);
            vColliderSize = behavior.sFunction.toVector2(vMonsterCollider.size);
            vSize = behavior.sFunction.toVector3(vMonster.size);
            Vector3 kColor = behavior.sFunction.toVector3(vMonster.colors);
            vColor = new Color(kColor.x, kColor.y, kColor.z);
            if (!behavior.sFunction.isEmpty(vMonsterGroup.startPositionOffset))
            {
                vStartPositionOffset = behavior.sFunction.toVector3(vMonsterGroup.startPositionOffset);
            }
            else
            {
                vStartPositionOffset = Vector3.zero;
            }

            onParserGuns(vMonster.gunsIdx);
        }

        /// <summary>
        /// Builds the boss template for a Wave. vStage is kept so createPoint can use
        /// bossCallPoint, but vIsBoss stays false here; Wave.load and Wave.load() set it
        /// afterwards.
        /// </summary>
        public void load(StaticDataInfomation _staticDataInfomation, staticData.MonsterGroup _monsterGroup, staticData.Stages _stage)
        {
            topLeft = @global.sValue.gEmptyVector3;
            top = @global.sValue.gEmptyVector3;
            topRight = @global.sValue.gEmptyVector3;
            left = @global.sValue.gEmptyVector3;
            center = @global.sValue.gEmptyVector3;
            right = @global.sValue.gEmptyVector3;
            bottomLeft = @global.sValue.gEmptyVector3;
            bottom = @global.sValue.gEmptyVector3;
            bottomRight = @global.sValue.gEmptyVector3;

            vStage = _stage;
            vStageMonsterGroup = null;
            vMonsterGroup = _monsterGroup;
            vMonster = _staticDataInfomation.monsters[vMonsterGroup.monstersIdx];
            vMonsterType = _staticDataInfomation.monsterTypes[vMonster.typeIdx];
            vMonsterCollider = _staticDataInfomation.monsterColliders[vMonster.typeIdx];
            vMonsterGunPoint = _staticDataInfomation.monsterGunPoints[vMonster.typeIdx];
            createTime = vMonsterGroup.createTime;
            vIsBoss = false;

            vSkin = @global.sFunction.toString("skin{0}", vMonsterType.skinIdx);
            vCode = @global.sFunction.toString("{0:D5}", vMonsterType.resourceIdx);
            if (vMonsterGunPoint != null)
            {
                if (behavior.sFunction.isEmpty(vMonsterGunPoint.topLeft))
                {
                    topLeft = Vector3.zero;
                }
                else
                {
                    topLeft = behavior.sFunction.toVector3(vMonsterGunPoint.topLeft);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.top))
                {
                    top = Vector3.zero;
                }
                else
                {
                    top = behavior.sFunction.toVector3(vMonsterGunPoint.top);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.topRight))
                {
                    topRight = Vector3.zero;
                }
                else
                {
                    topRight = behavior.sFunction.toVector3(vMonsterGunPoint.topRight);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.left))
                {
                    left = Vector3.zero;
                }
                else
                {
                    left = behavior.sFunction.toVector3(vMonsterGunPoint.left);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.center))
                {
                    center = Vector3.zero;
                }
                else
                {
                    center = behavior.sFunction.toVector3(vMonsterGunPoint.center);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.right))
                {
                    right = Vector3.zero;
                }
                else
                {
                    right = behavior.sFunction.toVector3(vMonsterGunPoint.right);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottomLeft))
                {
                    bottomLeft = Vector3.zero;
                }
                else
                {
                    bottomLeft = behavior.sFunction.toVector3(vMonsterGunPoint.bottomLeft);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottom))
                {
                    bottom = Vector3.zero;
                }
                else
                {
                    bottom = behavior.sFunction.toVector3(vMonsterGunPoint.bottom);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottomRight))
                {
                    bottomRight = Vector3.zero;
                }
                else
                {
                    bottomRight = behavior.sFunction.toVector3(vMonsterGunPoint.bottomRight);
                }
            }
            
            vColliderCenter = behavior.sFunction.toVector2(vMonsterCollider.center);
            vColliderSize = behavior.sFunction.toVector2(vMonsterCollider.size);
            vSize = behavior.sFunction.toVector3(vMonster.size);
            Vector3 kColor = behavior.sFunction.toVector3(vMonster.colors);
            vColor = new Color(kColor.x, kColor.y, kColor.z);
            if (!behavior.sFunction.isEmpty(vMonsterGroup.startPositionOffset))
            {
                vStartPositionOffset = behavior.sFunction.toVector3(vMonsterGroup.startPositionOffset);
            }
            else
            {
                vStartPositionOffset = Vector3.zero;
            }

            onParserGuns(vMonster.gunsIdx);
        }

        /// <summary>
        /// Copies a template into a pooled instance. The row references and vIsBoss are taken from
        /// the source, while guns, strings and vectors are rebuilt from those rows. createTime
        /// restarts from the group row rather than from the source's current countdown.
        /// </summary>
        public void load(MonsterExtend _monsterExtend)
        {
            

            topLeft = @global.sValue.gEmptyVector3;
            top = @global.sValue.gEmptyVector3;
            topRight = @global.sValue.gEmptyVector3;
            left = @global.sValue.gEmptyVector3;
            center = @global.sValue.gEmptyVector3;
            right = @global.sValue.gEmptyVector3;
            bottomLeft = @global.sValue.gEmptyVector3;
            bottom = @global.sValue.gEmptyVector3;
            bottomRight = @global.sValue.gEmptyVector3;

            vStage = _monsterExtend.vStage;
            vStageMonsterGroup = _monsterExtend.vStageMonsterGroup;
            vMonsterGroup = _monsterExtend.vMonsterGroup;
            vMonster = _monsterExtend.vMonster;
            vMonsterType = _monsterExtend.vMonsterType;
            vMonsterCollider = _monsterExtend.vMonsterCollider;
            vMonsterGunPoint = _monsterExtend.vMonsterGunPoint;
            createTime = _monsterExtend.vMonsterGroup.createTime;
            vIsBoss = _monsterExtend.vIsBoss;




            vSkin = @global.sFunction.toString("skin{0}", vMonsterType.skinIdx);
            vCode = @global.sFunction.toString("{0:D5}", vMonsterType.resourceIdx);
            if (vMonsterGunPoint != null)
            {
                if (behavior.sFunction.isEmpty(vMonsterGunPoint.topLeft))
                {
                    topLeft = Vector3.zero;
                }
                else
                {
                    topLeft = behavior.sFunction.toVector3(vMonsterGunPoint.topLeft);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.top))
                {
                    top = Vector3.zero;
                }
                else
                {
                    top = behavior.sFunction.toVector3(vMonsterGunPoint.top);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.topRight))
                {
                    topRight = Vector3.zero;
                }
                else
                {
                    topRight = behavior.sFunction.toVector3(vMonsterGunPoint.topRight);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.left))
                {
                    left = Vector3.zero;
                }
                else
                {
                    left = behavior.sFunction.toVector3(vMonsterGunPoint.left);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.center))
                {
                    center = Vector3.zero;
                }
                else
                {
                    center = behavior.sFunction.toVector3(vMonsterGunPoint.center);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.right))
                {
                    right = Vector3.zero;
                }
                else
                {
                    right = behavior.sFunction.toVector3(vMonsterGunPoint.right);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottomLeft))
                {
                    bottomLeft = Vector3.zero;
                }
                else
                {
                    bottomLeft = behavior.sFunction.toVector3(vMonsterGunPoint.bottomLeft);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottom))
                {
                    bottom = Vector3.zero;
                }
                else
                {
                    bottom = behavior.sFunction.toVector3(vMonsterGunPoint.bottom);
                }

                if (behavior.sFunction.isEmpty(vMonsterGunPoint.bottomRight))
                {
                    bottomRight = Vector3.zero;
                }
                else
                {
                    bottomRight = behavior.sFunction.toVector3(vMonsterGunPoint.bottomRight);
                }
            }


            vColliderCenter = behavior.sFunction.toVector2(vMonsterCollider.center);
            vColliderSize = behavior.sFunction.toVector2(vMonsterCollider.size);
            vSize = behavior.sFunction.toVector3(vMonster.size);
            Vector3 kColor = behavior.sFunction.toVector3(vMonster.colors);
            vColor = new Color(kColor.x, kColor.y, kColor.z);
            if (!behavior.sFunction.isEmpty(vMonsterGroup.startPositionOffset))
            {
                vStartPositionOffset = behavior.sFunction.toVector3(vMonsterGroup.startPositionOffset);
            }
            else
            {
                vStartPositionOffset = Vector3.zero;
            }


            onParserGuns(vMonster.gunsIdx);
        }

        /// <summary>
        /// Rewinds the countdown to the monsterGroup row's createTime.
        /// </summary>
        public void load()
        {
            createTime = vMonsterGroup.createTime;
        }

        /// <summary>
        /// Returns true once the countdown drops below zero; an exact zero still returns false.
        /// Example: a countdown of 0.5 with steps of 0.3 goes to 0.2 (false) and then to -0.1
        /// (true). onUpdateWave stops re-queuing an entry once it reports true.
        /// </summary>
        public bool onUpdate(float _deltaTime)
        {
            createTime -= _deltaTime;

            if (0f > createTime)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Resolved data for one object or item: its table rows plus the resource code, skin name and
    /// collider values derived from them.
    /// </summary>
    public class Objects
    {
        public staticData.Objects vObjects;
        public staticData.DestructionType vDestructionType;
        public staticData.ObjectType vObjectType;
        public staticData.ObjectCollider vObjectCollider;
        public staticData.Items vItems;
        public staticData.ItemType vItemType;

        public string vObjectTypeResourceIdx = string.Empty;
        public Vector2 vObjectColliderCenter = Vector2.zero;
        public Vector2 vObjectColliderSize = Vector2.zero;

        public string vObjectTypeSkinIdx = string.Empty;

        public ulong vValue;
    }


    /// <summary>
    /// Sorts by descending createPoint, then ascending startTime. Groups equal in both compare as
    /// 0.
    /// </summary>
    public class MonsterStageGroupSort : IComparer<MonsterGroupExtend>
    {
        public int Compare(MonsterGroupExtend a, MonsterGroupExtend b)
        {
            if (a.createPoint > b.createPoint)
                return -1;
            else if (a.createPoint < b.createPoint)
                return 1;
            else if (a.createPoint == b.createPoint)
            {
                if (a.startTime < b.startTime)
                {
                    return -1;
                }
                else if (a.startTime > b.startTime)
                {
                    return 1;
                }
            }


            return 0;
        }
    }

    /// <summary>
    /// Sorts by ascending probability, so the gacha methods roll the lowest-probability entry first
    /// and fall back to the last, highest-probability one.
    /// </summary>
    public class ObjectProbabilitySort : IComparer<Objects>
    {
        public int Compare(Objects a, Objects b)
        {
            if (a.vObjects.probability == b.vObjects.probability)
                return 0;
            else if (a.vObjects.probability > b.vObjects.probability)
                return 1;
            else if (a.vObjects.probability < b.vObjects.probability)
                return -1;

            return 0;
        }
    }


    public class sFucntion
    {
        /// <summary>
        /// Maps a spawn index to a point 10% above the screen height, in world units. Index 1 is
        /// the left edge, 2 the centre and 3 the right edge; 4 and 5 are the quarter and
        /// three-quarter marks. Index 6 is random in the left half, 7 random in the right half and
        /// 8 random across the width. Any other index returns Vector3.zero. Example: a width of 10
        /// world units gives x = 2.5 for index 4.
        /// </summary>
        public static Vector3 parserStartPosition(ulong _idx)
        {
            float kWidth = @global.sFunction.pixelToWorld((float)@global.sValue.gResolutionWidth);
            float kHeight = @global.sFunction.pixelToWorld((float)@global.sValue.gResolutionHeight);
            // 몬스터 스폰 포인트
            Vector3 resultVector = Vector3.zero;

            if (1 <= _idx && _idx <= 8)
            {
                switch (_idx - 1)
                {
                    case 0: resultVector = @global.sFunction.toVector3(0f, kHeight * 1.1f); break;
                    case 1: resultVector = @global.sFunction.toVector3(kWidth * 0.5f, kHeight * 1.1f); break;
                    case 2: resultVector = @global.sFunction.toVector3(kWidth, kHeight * 1.1f); break;
                    case 3: resultVector = @global.sFunction.toVector3(kWidth * 0.25f, kHeight * 1.1f); break;
                    case 4: resultVector = @global.sFunction.toVector3(kWidth * 0.75f, kHeight * 1.1f); break;
                    case 5: resultVector = @global.sFunction.toVector3(UnityEngine.Random.Range(0f, kWidth * 0.5f), kHeight * 1.1f); break;
                    case 6: resultVector = @global.sFunction.toVector3(UnityEngine.Random.Range(kWidth * 0.5f, kWidth), kHeight * 1.1f); break;
                    case 7: resultVector = @global.sFunction.toVector3(UnityEngine.Random.Range(0f, kWidth), kHeight * 1.1f); break;
                }
            }
            return resultVector;
        }
    }

    /// <summary>
    /// Waves that are not playing. The current wave is held in vCurrentWave and is put back by
    /// onNextWave and clearWave.
    /// </summary>
    Vector<Wave> vWaves = new Vector<Wave>();
    /// <summary>
    /// Pools of reusable MonsterExtend and MonsterGroupExtend objects, each filled with 100 by
    /// onLoadWave. The pop methods create a new object when a pool is empty.
    /// </summary>
    Vector<MonsterExtend> vMonsterExtends = new Vector<MonsterExtend>();
    Vector<MonsterGroupExtend> vMonsterGroupExtends = new Vector<MonsterGroupExtend>();

    Vector<MonsterGroupExtend> vRunMonsterGroupExtends = new Vector<MonsterGroupExtend>();
    /// <summary>
    /// Monsters queued by the current wave that are still counting down. onUpdateWave spawns them,
    /// and onNextWave and clearWave return whatever is left to the pool.
    /// </summary>
    Vector<MonsterExtend> vRunMonsterExtends = new Vector<MonsterExtend>();

    E_Map vMap = null;
    E_Unit vUnit = null;
    E_InGameUI vInGameUI = null;
    E_MainGameUI vMainGameUI = null;

    /// <summary>
    /// vGameRunTiming restarts with each wave and is what Wave.onUpdate compares group start times
    /// against. vGameRunFullTiming spans the whole round.
    /// </summary>
    float vGameRunTiming = 0f;
    float vGameRunFullTiming = 0f;
    bool vIsRestart = false;
    /// <summary>
    /// Splits the pooled prefab preload in loadResouce: 10 iterations in the first loop, count - 10
    /// in the second and 50 - count in the third. With 20 this yields 50 monster, firing, effect
    /// and object instances, 40 damage UIs, and 10 each of the sprite firing, talk UI and numeric
    /// UI.
    /// </summary>
    int vMonsterCrateCount = 20;
    /// <summary>
    /// Number of the wave in play: 0 before the first wave, 1 for the first normal wave, and 15 +
    /// bosssatgeidx in boss mode. It feeds the jump-stage checks, the wave timer speed-up and the
    /// kill score.
    /// </summary>
    ulong vWaveStep = 0;
    Wave vCurrentWave = null;

    /// <summary>
    /// Time gathered between spawn passes during a jump stage. A pass runs only once this reaches
    /// 0.075.
    /// </summary>
    float vCreateJumpStageMonster = 0f;

    /// <summary>
    /// Drives the repeating onCreateWave call every 2 timer seconds.
    /// </summary>
    utillity.Timer vWaveTimer = new utillity.Timer();
    utillity.Timer vPointTimer = new utillity.Timer();
    
    utillity.Timer vCreateMonsterTimer = new utillity.Timer();

    InGameInfomation vInGameInfomation = null;

    Map<ulong, Objects> vObjects = new Map<ulong, Objects>();
    Vector<Objects> vBoxObject = new Vector<Objects>();
    Map<ulong, Vector<Objects>> vItemObjects = new Map<ulong, Vector<Objects>>();

    /// <summary>
    /// vStagePoint is spent by groups as they fire. vStageTotalPoint only grows during a wave and
    /// decides when the boss is called and when a jump wave ends. Both reset in onNextWave,
    /// clearWave and onStartPoint.
    /// </summary>
    double vStagePoint = 0f;
    double vStageTotalPoint = 0f;
    /// <summary>
    /// Schedules box drops. updateStageObject ticks it with the jump multiplier, and onStopObject
    /// stops it.
    /// </summary>
    utillity.Timer vBoxTimer = new utillity.Timer();

    

    /// <summary>
    /// Chooses between the normal wave flow and the boss flow in onStartGame and onNextWave, and
    /// limits scoring to normal stages.
    /// </summary>
    StageType vStageType = StageType.normal;





    int vBossStageIdx = 0;

    /// <summary>
    /// Registers this instance as gStageMgr. Until this runs, the nested classes cannot reach the
    /// pools.
    /// </summary>
    public override void init()
    {
        base.init();

        vType = define.EntityType.stagemgr;
        gStageMgr = this;
    }

    public override void destroy()
    {
        base.destroy();

        gStageMgr = null;
    }

    /// <summary>
    /// Connects InGameInfomation so this entity is linked to that game data while it is in use.
    /// </summary>
    public override void pushGameData()
    {
        base.pushGameData();
        conectGameData(define.GameDataType.InGameInfomation);
    }

    public override void removeGameData()
    {
        base.removeGameData();
        disconectGameData(define.GameDataType.InGameInfomation);
    }

    /// <summary>
    /// Entering the layer fetches InGameInfomation, zeroes the points and begins resource loading.
    /// </summary>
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

   


    public bool isRestart
    {
        get { return vIsRestart; }
        set { vIsRestart = value; }
    }

    /// <summary>
    /// Run time since the last round start. onNextWave does not reset it, unlike vGameRunTiming.
    /// </summary>
    public float gameruntiming { get { return vGameRunFullTiming; } }

    void onStart()
    {
        onStartPoint();
        startLoadResouce();
        
    }

    void onFinish()
    {

    }

    /// <summary>
    /// Coroutine that prepares the stage while UI events are locked. It builds waves and object
    /// tables, queues asset requests between the begin and finish bundle calls, and registers the
    /// loaded assets with E_GameResourceMgr. It then pre-creates pooled prefabs and loads the map,
    /// unit and UI. Each wait loop yields one frame at a time, and UI events unlock only after the
    /// final clearCoroutine completes.
    /// </summary>
    public override System.Collections.IEnumerator loadResouce()
    {
        SingletonObject<LayerMgr>.instance.lockUIEvent(this);
        onLoadWave();
        stageObjecsParser();

        // Yields one frame after the table work, before bundle loading starts.
        yield return null;

        // 리소스 리스트업
        StaticDataInfomation staticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        string kCategory = string.Empty;
        string kCode = string.Empty;
        Spine.Unity.SkeletonDataAsset kResource = null;


                


        // Requests are queued only after onBeginBundleResouce returns true; the loop polls it once
        // per frame.
        while (!SingletonObject<AssetsMgr>.instance.onBeginBundleResouce())
        {
            yield return null;
        }

        // Type tables are requested by a five-digit code built from each row's idx, so idx 7
        // becomes 00007. The same codes are used further down to fetch and register the results.
        foreach (KeyValuePair<ulong, staticData.UnitType> iter in staticDataInfomation.unitTypes.vContainPtr)
        {
            kCategory = @global.sFunction.toString("unit");
            kCode = @global.sFunction.toString("{0:D5}", iter.Value.idx );
            SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, kCategory, kCode, "prefab");
        }
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "unit", "unit", "prefab");

        foreach (KeyValuePair<ulong, staticData.MonsterType> iter in staticDataInfomation.monsterTypes.vContainPtr)
        {
            kCategory = @global.sFunction.toString("monster");
            kCode = @global.sFunction.toString("{0:D5}", iter.Value.idx);
            SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, kCategory,kCode , "prefab");
        }

        foreach(KeyValuePair<ulong, staticData.FiringType> iter in staticDataInfomation.firingTypes.vContainPtr)
        {
            kCategory = @global.sFunction.toString("firing");
            kCode = @global.sFunction.toString("{0:D5}", iter.Value.idx);
            SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty,kCategory, kCode , "prefab");
        }

        foreach (KeyValuePair<ulong, staticData.ObjectType> iter in staticDataInfomation.objectTypes.vContainPtr)
        {
            kCategory = @global.sFunction.toString("object");
            kCode = @global.sFunction.toString("{0:D5}", iter.Value.idx);
            SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty,kCategory, kCode , "prefab");
        }


        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "00001", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "00003", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "00004", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "00005", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "00006", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "00007", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "00008", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "00002", "prefab");

        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "00006", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "00007", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "01002", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "01006", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "01007", "prefab");

        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "02002", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "02006", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "02007", "prefab");

        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "03002", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "03006", "prefab");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "effect", "03007", "prefab");

        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "sprite", "00001", "sprite", "boss_texture");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "sprite", "00002", "sprite", "boss_texture");
        SingletonObject<AssetsMgr>.instance.onLoadResouce(string.Empty, "sprite", "00003", "sprite", "boss_texture");


        // Waits until every queued request has finished before any asset is fetched.
        while (!SingletonObject<AssetsMgr>.instance.onFinishBundleResouce())
        {
            yield return null;
        }

        // Rows whose asset did not load are skipped, so E_GameResourceMgr receives only the type
        // assets that exist.
        foreach (KeyValuePair<ulong, staticData.UnitType> iter in staticDataInfomation.unitTypes.vContainPtr)
        {
            kCategory = @global.sFunction.toString("unit");
            kCode = @global.sFunction.toString("{0:D5}", iter.Value.idx);
            kResource = SingletonObject<AssetsMgr>.instance.getAssetResource<Spine.Unity.SkeletonDataAsset>(kCategory, kCode);
            if ((Object)null == kResource)
                continue;
            
            E_GameResourceMgr.gGameResourceMgr.push(kCategory,kCode, kResource);

        }

        foreach (KeyValuePair<ulong, staticData.MonsterType> iter in staticDataInfomation.monsterTypes.vContainPtr)
        {
            kCategory = @global.sFunction.toString("monster");
            kCode = @global.sFunction.toString("{0:D5}", iter.Value.idx);
            kResource = SingletonObject<AssetsMgr>.instance.getAssetResource<Spine.Unity.SkeletonDataAsset>(kCategory, kCode);
            if ((Object)null == kResource)
                continue;

            E_GameResourceMgr.gGameResourceMgr.push(kCategory,kCode, kResource);
        }

        foreach (KeyValuePair<ulong, staticData.FiringType> iter in staticDataInfomation.firingTypes.vContainPtr)
        {
            kCategory = @global.sFunction.toString("firing");
            kCode = @global.sFunction.toString("{0:D5}", iter.Value.idx);
            kResource = SingletonObject<AssetsMgr>.instance.getAssetResource<Spine.Unity.SkeletonDataAsset>(kCategory, kCode);
            if ((Object)null == kResource)
                continue;

            E_GameResourceMgr.gGameResourceMgr.push(kCategory,kCode, kResource);
        }

        foreach (KeyValuePair<ulong, staticData.ObjectType> iter in staticDataInfomation.objectTypes.vContainPtr)
        {
            kCategory = @global.sFunction.toString("object");
            kCode = @global.sFunction.toString("{0:D5}", iter.Value.idx);
            kResource = SingletonObject<AssetsMgr>.instance.getAssetResource<Spine.Unity.SkeletonDataAsset>(kCategory, kCode);
            if ((Object)null == kResource)
                continue;

            E_GameResourceMgr.gGameResourceMgr.push(kCategory, kCode, kResource);
        }

        // Sprites 00001 to 00003 and effects 00001 to 00008 are registered without a null check.
        for (int i = 1; i < 4; i++)
        {
            kCategory = "sprite";
            kCode = @global.sFunction.toString("{0:D5}", i);
            Sprite kSprite = SingletonObject<AssetsMgr>.instance.getAssetResource<Sprite>(kCategory, kCode);
            E_GameResourceMgr.gGameResourceMgr.push(kCategory, kCode, kSprite);
        }


        for (int i = 1; i < 9; i++)
        {
            kCategory = "effect";
            kCode = @global.sFunction.toString("{0:D5}", i);
            kResource = SingletonObject<AssetsMgr>.instance.getAssetResource<Spine.Unity.SkeletonDataAsset>(kCategory, kCode);
            E_GameResourceMgr.gGameResourceMgr.push(kCategory, kCode, kResource);
        }



        // Registers the effect codes formed as i * 1000 + 2, + 6 and + 7. For i = 2 these are
        // 02002, 02006 and 02007, matching the codes requested above.
        for (int i = 1; i < 4; i++)
        {
            kCategory = "effect";
            kCode = @global.sFunction.toString("{0:D5}", i * 1000 + 2);
            kResource = SingletonObject<AssetsMgr>.instance.getAssetResource<Spine.Unity.SkeletonDataAsset>(kCategory, kCode );
            E_GameResourceMgr.gGameResourceMgr.push(kCategory, kCode, kResource);
            kCategory = "effect";
            kCode = @global.sFunction.toString("{0:D5}", i * 1000 + 6);
            kResource = SingletonObject<AssetsMgr>.instance.getAssetResource<Spine.Unity.SkeletonDataAsset>(kCategory, kCode);
            E_GameResourceMgr.gGameResourceMgr.push(kCategory, kCode, kResource);
            kCategory = "effect";
            kCode = @global.sFunction.toString("{0:D5}", i * 1000 + 7);
            kResource = SingletonObject<AssetsMgr>.instance.getAssetResource<Spine.Unity.SkeletonDataAsset>(kCategory, kCode);
            E_GameResourceMgr.gGameResourceMgr.push(kCategory, kCode, kResource);
        }

        // Steps the resource manager's own asset loading, one frame per step, until it completes.
        IEnumerator kItor = E_GameResourceMgr.gGameResourceMgr.loadAssets();
        while (kItor.MoveNext())
        {
            yield return null;
        }

        // Pre-creates pooled instances so createMonsters, the box timer and the UI code can pop
        // them during play. onResourceReady is called on the value each push returns. See
        // vMonsterCrateCount for the counts.
        for (int i = 0; i < 10; i++)
        {
            GameObject go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "monster", "monster", true);
            E_GameResourceMgr.gGameResourceMgr.push("monster", "monster", go.GetComponent<E_Monster>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "firing", "firing", true);
            E_GameResourceMgr.gGameResourceMgr.push("firing", "firing", go.GetComponent<E_Firing>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "firing", "firingsprite", true);
            E_GameResourceMgr.gGameResourceMgr.push("firing", "firingsprite", go.GetComponent<E_Firing>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "object", "object", true);
            E_GameResourceMgr.gGameResourceMgr.push("object", "object", go.GetComponent<E_Object>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "effect", "effect", true);
            E_GameResourceMgr.gGameResourceMgr.push("effect", "effect", go.GetComponent<E_Effect>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "talkui", true);
            E_GameResourceMgr.gGameResourceMgr.push("ingame", "talkui", go.GetComponent<E_TalkUI>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "numbericui", true);
            E_GameResourceMgr.gGameResourceMgr.push("ingame", "numbericui", go.GetComponent<E_NumbericUI>()).onResourceReady();
        }

        for (int i = 0; i < vMonsterCrateCount - 10; i++)
        {
            GameObject go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "monster", "monster", true);
            E_GameResourceMgr.gGameResourceMgr.push("monster", "monster", go.GetComponent<E_Monster>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "firing", "firing", true);
            E_GameResourceMgr.gGameResourceMgr.push("firing", "firing", go.GetComponent<E_Firing>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "effect", "effect", true);
            E_GameResourceMgr.gGameResourceMgr.push("effect", "effect", go.GetComponent<E_Effect>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "object", "object", true);
            E_GameResourceMgr.gGameResourceMgr.push("object", "object", go.GetComponent<E_Object>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "damageui", true);
            E_GameResourceMgr.gGameResourceMgr.push("ingame", "damageui", go.GetComponent<E_DamageUI>()).onResourceReady();
        }

        for (int i = 0; i < 50 - vMonsterCrateCount; i++)
        {
            GameObject go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "monster", "monster", true);
            E_GameResourceMgr.gGameResourceMgr.push("monster", "monster", go.GetComponent<E_Monster>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "firing", "firing", true);
            E_GameResourceMgr.gGameResourceMgr.push("firing", "firing", go.GetComponent<E_Firing>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "effect", "effect", true);
            E_GameResourceMgr.gGameResourceMgr.push("effect", "effect", go.GetComponent<E_Effect>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "object", "object", true);
            E_GameResourceMgr.gGameResourceMgr.push("object", "object", go.GetComponent<E_Object>()).onResourceReady();

            go = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "damageui", true);
            E_GameResourceMgr.gGameResourceMgr.push("ingame", "damageui", go.GetComponent<E_DamageUI>()).onResourceReady();
        }

        // 맵
        GameObject kMap = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty,"map", string.Format("00001"), false);
        vMap = kMap.GetComponent<E_Map>();

        // 유닛
        GameObject kUnit = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "unit", "unit", false );
        vUnit = kUnit.GetComponent<E_Unit>();

        

        // UI
        yield return null;
        GameObject kUI = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "game", string.Format("maingameui"), false);
        vMainGameUI = kUI.GetComponent<E_MainGameUI>();

        kUI = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "ingameui", false );
        vInGameUI = kUI.GetComponent<E_InGameUI>();

        GameObject kStartUI = SingletonObject<AssetsMgr>.instance.loadPrefabResouce<GameObject>(string.Empty, "ingame", "startui", false);
        E_GameResourceMgr.gGameResourceMgr.push("ingame", "startui",kStartUI.GetComponent<E_StartUI>());

        // The in-game UI starts hidden. outGame and onGameStartFromPause hide it again when play
        // ends.
        vInGameUI.gameObject.SetActive(false);

        yield return SingletonObject<AssetsMgr>.instance.clearCoroutine();

        // UI events unlock only after every load step above, including the clearCoroutine wait.
        SingletonObject<LayerMgr>.instance.unLockUIEvent(this);

    }


    /// <summary>
    /// Starts a round. World time is set to 0 here, and onPlayGame sets it back to 1. Normal stages
    /// first apply the jump-stage speed and then run onStartGameWave as a coroutine; boss stages
    /// call onStartBossGame directly.
    /// </summary>
    public void onStartGame()
    {
        isRestart = false;
        
        vGameRunTiming = 0f;
        @global.sValue.gWorldTime = 0f;

        vInGameInfomation.onStart();

        if(stagetype == StageType.normal)
        {
            onStartJumpStage();
            StartCoroutine(onStartGameWave());
        }
        else if(stagetype == StageType.boss)
        {
            onStartBossGame();
        }
        
    }

    /// <summary>
    /// Waits for clearCoroutine, then shows the countdown, hides the main UI and makes the first
    /// wave current. onStartPoint runs after onNextWave, so the points added by the first
    /// onCreateWave are zeroed again. The box timer then starts with a 5-second first drop.
    /// </summary>
    System.Collections.IEnumerator onStartGameWave()
    {
        yield return StartCoroutine(SingletonObject<AssetsMgr>.instance.clearCoroutine());
        vInGameUI.onStartGameCount();
        vMainGameUI.gameObject.SetActive(false);
        onNextWave();
        onStartPoint();

        onStartObjects();

        vGameRunFullTiming = 0f;
        
    }


    /// <summary>
    /// Follows the same steps as onStartGameWave without the clearCoroutine wait. onNextWave picks
    /// the boss wave here because stagetype is boss.
    /// </summary>
    void onStartBossGame()
    {
        vInGameUI.onStartGameCount();
        vMainGameUI.gameObject.SetActive(false);
        onNextWave();
        onStartPoint();

        onStartObjects();

        vGameRunFullTiming = 0f;
    }

    /// <summary>
    /// Freezes world time and blocks touch input; onPlayGame reverses both.
    /// </summary>
    public void onStopGame()
    {
        @global.sValue.gWorldTime = 0;
        vInGameUI.setTouchEnable(false);
    }

    public void onPlayGame()
    {
        @global.sValue.gWorldTime = 1f;
        vInGameUI.setTouchEnable(true);
    }

    /// <summary>
    /// Restores the time scales, puts waves and pending spawns back, and queues onResourceReturn
    /// through EventActionMgr. That method then queues outGame, so returning entities and going
    /// back to the main UI run as separate queued steps.
    /// </summary>
    public void onGameOver()
    {
        @global.sValue.gWorldTime = 0f;
        @global.sValue.gJumpTime = 1f;
        Time.timeScale = 1f;
        clearWave();
        EventActionMgr.eventPush(EventAction.createWithNone(onResourceReturn));
        onFinish();
    }

    /// <summary>
    /// Returns each live monster, bullet, effect, object, talk UI, numeric UI, unit and damage UI
    /// to its pool, finishes the in-game UI, and queues outGame. Each cast is null-checked, so
    /// entries of another class in a list are skipped.
    /// </summary>
    public void onResourceReturn()
    {
        Vector<Entity> kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.monster);
        for (int i = 0; i < kContain.count; i++)
        {
            E_Monster m = kContain[i] as E_Monster;
            if ((Object)null != m)
            {
                m.doReturn();
            }
                
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.firing);
        for (int i = 0; i < kContain.count; i++)
        {
            E_Firing m = kContain[i] as E_Firing;
            if ((Object)null != m)
            {
                m.doReturn();
            }
                
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.effect);
        for (int i = 0; i < kContain.count; i++)
        {
            E_Effect m = kContain[i] as E_Effect;
            if ((Object)null != m)
            {
                m.doReturn();
            }
                
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.obj);
        for (int i = 0; i < kContain.count; i++)
        {
            E_Object m = kContain[i] as E_Object;
            if ((Object)null != m)
            {
                m.doReturn();
            }
                
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.talkui);
        for (int i = 0; i < kContain.count; i++)
        {
            E_TalkUI m = kContain[i] as E_TalkUI;
            if ((Object)null != m)
            {
                m.doReturn();
            }
                
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.numbericui);
        for (int i = 0; i < kContain.count; i++)
        {
            E_NumbericUI m = kContain[i] as E_NumbericUI;
            if ((Object)null != m)
            {
                m.doReturn();
            }
                
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.unit);
        for (int i = 0; i < kContain.count; i++)
        {
            E_Unit m = kContain[i] as E_Unit;
            if ((Object)null != m)
            {
                m.doReturn();
            }
                
        }


        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.damageui);
        for (int i = 0; i < kContain.count; i++)
        {
            E_DamageUI m = kContain[i] as E_DamageUI;
            if ((Object)null != m)
            {
                m.doReturn();
            }
                
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.ingameui);
        for (int i = 0; i < kContain.count; i++)
        {
            E_InGameUI m = kContain[i] as E_InGameUI;
            if ((Object)null != m)
            {
                m.onFinish();
            }
                
        }

        EventActionMgr.eventPush(EventAction.createWithNone(outGame));
    }

    /// <summary>
    /// Pops a fresh unit from the pool for the saved selection, because the old unit was returned
    /// in onResourceReturn. It then restores normal time and switches back to the main UI.
    /// </summary>
    public void outGame()
    {
        SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        vUnit = E_GameResourceMgr.gGameResourceMgr.pop<E_Unit>("unit", "unit");
        vUnit.onParser(saveInfo.selectUnit);
        SingletonObject<LayerMgr>.instance.push(vUnit);

        @global.sValue.gWorldTime = 1f;
        @global.sValue.gJumpTime = 1f;
        vInGameUI.gameObject.SetActive(false);
        
        vMainGameUI.gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs the same teardown as onGameOver but leaves the jump multiplier and time scale alone. It
    /// marks isRestart and queues onGameResourceReturn, whose chain ends in a new onStartGame.
    /// </summary>
    public void onGameRestart()
    {
        isRestart = true;
        @global.sValue.gWorldTime = 0f;
        clearWave();
        EventActionMgr.eventPush(EventAction.createWithNone(onGameResourceReturn));
    }

    /// <summary>
    /// Returns the same entity kinds as onResourceReturn apart from numeric UI, then queues
    /// onGameStartFromPause.
    /// </summary>
    public void onGameResourceReturn()
    {
        Vector<Entity> kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.monster);
        for (int i = 0; i < kContain.count; i++)
        {
            E_Monster m = kContain[i] as E_Monster;
            if ((Object)null != m)
                m.doReturn();
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.firing);
        for (int i = 0; i < kContain.count; i++)
        {
            E_Firing m = kContain[i] as E_Firing;
            if ((Object)null != m)
                m.doReturn();
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.effect);
        for (int i = 0; i < kContain.count; i++)
        {
            E_Effect m = kContain[i] as E_Effect;
            if ((Object)null != m)
                m.doReturn();
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.obj);
        for (int i = 0; i < kContain.count; i++)
        {
            E_Object m = kContain[i] as E_Object;
            if ((Object)null != m)
                m.doReturn();
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.talkui);
        for (int i = 0; i < kContain.count; i++)
        {
            E_TalkUI m = kContain[i] as E_TalkUI;
            if ((Object)null != m)
                m.doReturn();
        }

        

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.unit);
        for (int i = 0; i < kContain.count; i++)
        {
            E_Unit m = kContain[i] as E_Unit;
            if ((Object)null != m)
                m.doReturn();
        }


        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.damageui);
        for (int i = 0; i < kContain.count; i++)
        {
            E_DamageUI m = kContain[i] as E_DamageUI;
            if ((Object)null != m)
                m.doReturn();
        }

        kContain = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.ingameui);
        for (int i = 0; i < kContain.count; i++)
        {
            E_InGameUI m = kContain[i] as E_InGameUI;
            if ((Object)null != m)
                m.onFinish();
        }

        EventActionMgr.eventPush(EventAction.createWithNone(onGameStartFromPause));
    }

    /// <summary>
    /// Recreates the unit as outGame does, then queues onStartGame. Because clearWave emptied
    /// vCurrentWave and reset the step, a normal restart begins again from the lowest stage.
    /// </summary>
    public void onGameStartFromPause()
    {
        SaveInfomation saveInfo = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(define.GameDataType.SaveInfomation);
        vUnit = E_GameResourceMgr.gGameResourceMgr.pop<E_Unit>("unit", "unit");
        vUnit.onParser(saveInfo.selectUnit);
        SingletonObject<LayerMgr>.instance.push(vUnit);

        vInGameUI.gameObject.SetActive(false);

        vMainGameUI.gameObject.SetActive(true);

        EventActionMgr.eventPush(EventAction.createWithNone(onStartGame));
    }

    #region junkMode

    /// <summary>
    /// True only when jump mode is on and the wave step is below jumpStage. Example: with jumpStage
    /// 5, steps 1 to 4 are jump stages and step 5 is not.
    /// </summary>
    public bool isJumpStage
    {
        get
        {
            if(vInGameInfomation.isJump == false)
            {
                return false;
            }
            return vWaveStep < (ulong)vInGameInfomation.jumpStage;
        }
    }

    /// <summary>
    /// Sets the jump multiplier to 10. onUpdateWave and updateStageObject apply this multiplier to
    /// their timers.
    /// </summary>
    public void onStartJumpStage()
    {
        if( isJumpStage )
        {
            @global.sValue.gJumpTime = 10f;
        }
    }

    /// <summary>
    /// Called from onNextWave after the step advances. Once the step leaves the jump range, it
    /// restores the multiplier to 1 and, if the unit is alive, switches it to its run animation.
    /// </summary>
    public void onFinishJumpStage()
    {
        if(!isJumpStage)
        {
            @global.sValue.gJumpTime = 1f;
            if(!vUnit.isDeath)
                vUnit.onChangeAniamtion("skin1", "run");
        }
    }

    // 모든 몬스터 사망
    public void onClearJumpStage()
    {
        // Removes monster-fired bullets and kills every non-boss monster, so the next jump wave
        // starts on a cleared field while a boss stays.
        Vector<Entity> kEntityFiring = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.firing);
        for(int i=0; i<kEntityFiring.count; i++)
        {
            E_Firing kFiring = kEntityFiring[i] as E_Firing;
            if (kFiring.fromType == E_Firing.FromType.monster)
                kFiring.doDeath();
        }

        Vector<Entity> kEntityMonster = SingletonObject<LayerMgr>.instance.getEntityList(define.EntityType.monster);
        for (int i = 0; i < kEntityMonster.count; i++)
        {
            E_Monster kMonster = kEntityMonster[i] as E_Monster;
            if(kMonster.isBoss)
            {
                continue;
            }
            kMonster.doAllDeath();
        }


    }

    #endregion

    

    public ulong waveStep
    {
        get { return vWaveStep; }
    }

    /// <summary>
    /// Requires a current wave; between clearWave and the next onNextWave, vCurrentWave is null.
    /// </summary>
    public ulong currentWaveStageIdx
    {
        get
        {
            return vCurrentWave.vStages.idx;
        }
    }

    /// <summary>
    /// Builds one Wave for each stage row except idx 0, then pre-fills both pools with 100 objects.
    /// </summary>
    void onLoadWave()
    {
        StaticDataInfomation staticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        foreach (KeyValuePair<ulong, staticData.Stages> iter in staticDataInfomation.stages.vContainPtr)
        {
            staticData.Stages stage = iter.Value;
            if (stage.idx == 0)
                continue;

            Wave kWave = new Wave();
            kWave.load(staticDataInfomation, stage);
            vWaves.push(kWave);
        }

        for (int i = 0; i < 100; i++)
        {
            vMonsterExtends.push(new MonsterExtend());
            vMonsterGroupExtends.push(new MonsterGroupExtend());
        }
    }

    /// <summary>
    /// Puts the current wave back into vWaves, so the next onNextWave, finding no current wave,
    /// sorts the full list again. Pending spawns return to the pool, the box timer stops and the
    /// wave timer resets.
    /// </summary>
    public void clearWave()
    {
        if (vCurrentWave != null)
            vWaves.push(vCurrentWave);

        vCurrentWave = null;
        vStagePoint = 0f;
        vStageTotalPoint = 0f;
        vWaveStep = 0;

        for (int i = 0; i < vRunMonsterExtends.count; i++)
        {
            MonsterExtend k = vRunMonsterExtends[i];
            push(k);
        }
        vRunMonsterExtends.allRemove();

        onStopObject();

        vWaveTimer.resetTimer();
    }

    /// <summary>
    /// Makes the next wave current, resets per-wave state, then runs onCreateWave at once, which
    /// also arms the 2-second repeat. The first call after a clear sorts by stage idx. In boss mode
    /// it pops the wave at position 15 + bosssatgeidx and sets the step to match, so bosssatgeidx 2
    /// gives 17. In normal mode it takes the front wave and the step goes from 0 to 1. Later calls
    /// put the current wave back and take the front one.
    /// </summary>
    public void onNextWave()
    {
        
        if (vCurrentWave == null)
        {
            vWaves.sort(new WaveSort());
            
            if (vStageType == StageType.boss)
            {
                vCurrentWave = vWaves.pop(15 + bosssatgeidx);
                vWaveStep = 15ul + (ulong)bosssatgeidx;
            }
            else
            {
                vCurrentWave = vWaves.frontPop();
                vWaveStep++;
            }
            vInGameInfomation.onSetStage(vCurrentWave.vStages);
            vCurrentWave.load();
        }
        else
        {
            vWaves.push(vCurrentWave);
            vCurrentWave = vWaves.frontPop();
            vCurrentWave.load();
            vInGameInfomation.onSetStage(vCurrentWave.vStages);
            vWaveStep++;
        }

        // Checked after the step changes, so the jump multiplier drops as soon as the step reaches
        // jumpStage.
        onFinishJumpStage();
        vStagePoint = 0f;
        vStageTotalPoint = 0f;
        vGameRunTiming = 0f;

        // Monsters the previous wave queued but did not spawn go back to the pool instead of
        // appearing in the new wave.
        for (int i = 0; i < vRunMonsterExtends.count; i++)
        {
            MonsterExtend k = vRunMonsterExtends[i];
            push(k);
        }
        vRunMonsterExtends.allRemove();
        


        // 첫 웨이브 시작
        onCreateWave();
        SingletonObject<SoundMgr>.instance.playBGMFromUI("Dude");
    }

    /// <summary>
    /// Returns a pooled MonsterExtend, or a new one when the pool is empty, so callers always
    /// receive an object. returnMonster and the wave resets hand them back through push.
    /// </summary>
    MonsterExtend popMonsterExtend()
    {
        MonsterExtend kResult = vMonsterExtends.frontPop();
        if(kResult == null)
        {
            kResult = new MonsterExtend();
        }

        return kResult;
    }

    MonsterGroupExtend popMonsterGroupExtend()
    {
        MonsterGroupExtend kResult = vMonsterGroupExtends.frontPop();
        if (kResult == null)
        {
            kResult = new MonsterGroupExtend();
        }

        return kResult;
    }

    void push(MonsterExtend _value)
    {
        vMonsterExtends.push(_value);
    }

    void push(MonsterGroupExtend _value)
    {
        vMonsterGroupExtends.push(_value);
    }

    
    /// <summary>
    /// Per-frame driver. It advances the run times and the wave timer, spawns pending monsters
    /// whose countdown ran out, and ticks the box timer. In a jump stage the wave timer runs
    /// faster: with delta 0.016, jump time 10 and step 3 it gains 0.016 × 10 × 1.6 = 0.256 per
    /// frame, so the 2-second wave timer fires about every 8 frames.
    /// </summary>
    void onUpdateWave(float _deltaTime)
    {
        vGameRunTiming += _deltaTime;
        vGameRunFullTiming += _deltaTime;

        if (isJumpStage)
        {
            vWaveTimer.updateTimer(_deltaTime * @global.sValue.gJumpTime * (1f + 0.2f * vWaveStep));
        }
        else
        {
            vWaveTimer.updateTimer(_deltaTime);
        }
        int createCount = 0;
        // Jump stages spawn at most one monster per pass and run a pass only after 0.075 seconds
        // have gathered. The early return also skips the box timer for that frame. The 0.1 added
        // to the step speeds up pending countdowns during those passes.
        if (isJumpStage)
        {
            vCreateJumpStageMonster += _deltaTime;
            if (vCreateJumpStageMonster < 0.075f)
                return;

            vCreateJumpStageMonster = 0f;
            _deltaTime += 0.1f;
        }

        // Walks the pending list exactly once, by its starting count. Each entry is taken from the
        // front, and those that stay are re-appended, so their order is kept and none is visited
        // twice in a pass.
        int kLength = vRunMonsterExtends.count;
        MonsterExtend kTemp = vRunMonsterExtends.frontPop();
        while (kLength > 0)
        {
            kLength--;
            bool kIsDestory = false;
            kIsDestory = kTemp.onUpdate(_deltaTime);
            if (kIsDestory)
            {
                // During a jump stage an expired boss is put back and the pass ends, so the boss
                // is not spawned while jump mode lasts.
                if (isJumpStage && kTemp.vIsBoss)
                {
                    vRunMonsterExtends.push(kTemp);
                    return;
                }

                createCount++;
                createMonsters(kTemp);
            }
            else
                vRunMonsterExtends.push(kTemp);


            if (isJumpStage && createCount > 0)
            {
                break;
            }

            if (kLength != 0)
                kTemp = vRunMonsterExtends.frontPop();
        }

        // The box timer runs at the step times the jump multiplier.
        updateStageObject(_deltaTime * @global.sValue.gJumpTime);
    }

    /// <summary>
    /// Re-arms the wave timer first so the 2-second cycle continues, adds 2 seconds' worth of
    /// points, then lets the current wave queue spawns with a 2-second step. In a jump stage
    /// onUpdatePoint can already advance to the next wave, and the onUpdate call below then runs
    /// against that new wave.
    /// </summary>
    void onCreateWave()
    {
        vWaveTimer.onStartTimer(2.0f, onCreateWave);
        onUpdatePoint(2f);
        
        if (vCurrentWave != null)
        {
            vCurrentWave.onUpdate(vGameRunTiming, 2f, ref vStageTotalPoint, ref vStagePoint, ref vRunMonsterExtends);
        }
    }

    /// <summary>
    /// Spawns one monster from queued data; a boss first triggers the warning UI. If the monster
    /// pool returns nothing, no monster spawns.
    /// </summary>
    public void createMonsters(MonsterExtend _monsterExtend)
    {
        // 보스 생성하려고 하는 몬스터일경우
        if(_monsterExtend.vIsBoss)
        {
            vInGameUI.onStartBossWarnning();
        }
        
        E_Monster kMonster = E_GameResourceMgr.gGameResourceMgr.pop<E_Monster>("monster","monster");
        if ((Object)null == kMonster)
            return;


        kMonster.onParser(_monsterExtend);
        kMonster.p_isLockTransform = true;
        SingletonObject<LayerMgr>.instance.push(kMonster);
    }

    /// <summary>
    /// Spawns a monster by group idx outside the wave flow. It takes the first monsterGroup row
    /// with that idx, fills a pooled MonsterExtend without stage data (so its createPoint is 1) and
    /// pops a pooled monster. An unknown idx does nothing.
    /// </summary>
    public void createMonsters(ulong _monsterGroupIdx)
    {
        staticData.MonsterGroup kMonsterGroup = null;
        StaticDataInfomation staticDataInfomation = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);


        for (int i = 0; i < staticDataInfomation.monsterGroup.count; i++)
        {
            staticData.MonsterGroup kStageMonsterGroup = staticDataInfomation.monsterGroup[i];
            if (kStageMonsterGroup.idx == _monsterGroupIdx)
            {
                kMonsterGroup = kStageMonsterGroup;
                break;
            }
        }

        if (kMonsterGroup == null)
            return;

        MonsterExtend kMonsterExtend = popMonsterExtend();
        kMonsterExtend.load(staticDataInfomation, kMonsterGroup);

        E_Monster kMonster = E_GameResourceMgr.gGameResourceMgr.pop<E_Monster>("monster","monster");
        if ((Object)null == kMonster)
            return;

        kMonster.onParser(kMonsterExtend);
        kMonster.p_isLockTransform = true;
        SingletonObject<LayerMgr>.instance.push(kMonster);
    }

    /// <summary>
    /// Called when a monster leaves play. In normal stages, a monster that was not killed adds its
    /// point value times gPointMonsterReturn. Its MonsterExtend goes back to the pool whenever the
    /// monster is non-null.
    /// </summary>
    public void returnMonster(E_Monster _monster)
    {
        if((Object)null != _monster)
        {
            if(stagetype == StageType.normal)
            {
                if (!_monster.isDeath())
                {
                    addPoint(_monster.monsterExtend.vMonster.point * StaticDataInfomation.gPointMonsterReturn);
                }
            }

            push(_monster.monsterExtend);
        }
    }

    /// <summary>
    /// Normal stages only. It counts and records the kill, then adds score equal to point × wave
    /// step × stage idx, truncated to an integer; point 10 in step 3 of stage 4 gives 120. It also
    /// adds point × gPointMonsterKill to both point counters.
    /// </summary>
    public void killMonster(E_Monster _monster)
    {
        if ((Object)null != _monster)
        {
            if(stagetype == StageType.normal)
            {
                vInGameInfomation.monsterKill++;
                vInGameInfomation.onPushKilledMonster(_monster.monsterExtend.vMonster);
                vInGameInfomation.onPushScore((ulong)(_monster.monsterExtend.vMonster.point * (float)vWaveStep * (float)vInGameInfomation.currentStage.idx ));
                addPoint(_monster.monsterExtend.vMonster.point * StaticDataInfomation.gPointMonsterKill);
            }
        }
    }

    public void destoryItem(Objects _Object)
    {
        if(_Object != null)
        {
            if(stagetype == StageType.normal)
            {
                vInGameInfomation.onPushDestoryItem(_Object.vItems);
            }
        }
    }

    /// <summary>
    /// Fetches InGameInfomation, which the rest of the manager reads and writes, and zeroes both
    /// the published and local points.
    /// </summary>
    void onStartPoint()
    {
        vInGameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
        vInGameInfomation.point = 0;

        vStagePoint = 0f;
        vStageTotalPoint = 0f;
    }

    /// <summary>
    /// Adds time-based points to both counters and publishes the total. In a jump stage, reaching
    /// the stage's bossCallPoint clears the field and advances the wave. This test uses &gt;=,
    /// while Wave.onUpdate calls the boss only above that value, and it runs first in onCreateWave,
    /// so a jump wave moves on before its boss is queued from that total.
    /// </summary>
    void onUpdatePoint(float _deltaTime)
    {
        vStagePoint += _deltaTime * StaticDataInfomation.gPointTime;
        vStageTotalPoint += _deltaTime * StaticDataInfomation.gPointTime;

        

        vInGameInfomation.point = vStageTotalPoint;

        

        if (isJumpStage)
        {
            if (vInGameInfomation.point >= vInGameInfomation.currentStage.bossCallPoint)
            {
                onClearJumpStage();
                onNextWave();
            }
        }
    }

    /// <summary>
    /// Kill and return bonuses raise both counters, so they count toward spending and toward the
    /// boss call alike.
    /// </summary>
    void addPoint(double _point)
    {
        vStagePoint += _point;
        vStageTotalPoint += _point;

        vInGameInfomation.point = vStageTotalPoint;
    }

    public Map<ulong, Objects>  objects { get { return vObjects; } }
    /// <summary>
    /// Builds the object tables at load time. It skips key 0 and rows whose item type is 1 or 2,
    /// resolves each remaining row, stores it by idx, adds idx 1 to 3 to the box list, and groups
    /// every row by its item's boxObjectIdx. Both lists are then sorted by ascending probability
    /// for the gacha methods.
    /// </summary>
    public void stageObjecsParser()
    {
        StaticDataInfomation staticDataInfo = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        Dictionary<ulong, staticData.Objects>.Enumerator iter =  staticDataInfo.objects.vContainPtr.GetEnumerator();

        while(iter.MoveNext())
        {
            if (iter.Current.Key == 0ul)
                continue;

            staticData.Items kTemp = staticDataInfo.items[iter.Current.Value.itemsIdx];
            if (kTemp.typeIdx == 1ul ||
                kTemp.typeIdx == 2ul)
                continue;

            Objects kObjects = new Objects();

            kObjects.vObjects = iter.Current.Value;
            kObjects.vDestructionType = staticDataInfo.destructionTypes[iter.Current.Value.destructionTypeIdx];
            kObjects.vObjectType = staticDataInfo.objectTypes[iter.Current.Value.typeIdx];
            // The collider row is looked up by the object's own key, not by its type.
            kObjects.vObjectCollider = staticDataInfo.objectColliders[iter.Current.Key];
            kObjects.vItems = staticDataInfo.items[iter.Current.Value.itemsIdx];
            kObjects.vItemType = staticDataInfo.itemTypes[ kObjects.vItems.typeIdx];
            kObjects.vObjectTypeResourceIdx = @global.sFunction.toString("{0:D5}", kObjects.vObjectType.resourceIdx);
            kObjects.vObjectColliderCenter = behavior.sFunction.toVector2(kObjects.vObjectCollider.center);
            kObjects.vObjectColliderSize = behavior.sFunction.toVector2(kObjects.vObjectCollider.size);
            kObjects.vObjectTypeSkinIdx = @global.sFunction.toString("skin{0}", kObjects.vObjectType.skinIdx);

            vObjects.push(kObjects.vObjects.idx, kObjects);
            if(kObjects.vObjects.idx == 1 ||
               kObjects.vObjects.idx == 2 ||
               kObjects.vObjects.idx == 3)
            {
                vBoxObject.push(kObjects);
            }

            Vector<Objects> tempObject = vItemObjects[kObjects.vItems.boxObjectIdx];
            if(tempObject == null)
            {
                tempObject = vItemObjects.push(kObjects.vItems.boxObjectIdx, new Vector<Objects>());
            }

            tempObject.push(kObjects);

        }
        vBoxObject.sort(new ObjectProbabilitySort());
        Dictionary<ulong, Vector<Objects>>.Enumerator itor2 = vItemObjects.vContainPtr.GetEnumerator();

        while(itor2.MoveNext())
        {
            itor2.Current.Value.sort( new ObjectProbabilitySort() );
        }
    }

    /// <summary>
    /// The first box drops after 5 timer seconds; onStartBoxObject then re-arms the timer every 20.
    /// </summary>
    public void onStartObjects()
    {
        vBoxTimer.onStartTimer(5.0f, onStartBoxObject);
        
    }

    public void onStopObject()
    {
        vBoxTimer.resetTimer();
    }

    /// <summary>
    /// Normal play drops a box chosen by doGachaBox. In a jump stage it instead creates an item
    /// directly at spawn index 4 or 5, because the integer Random.Range excludes 6; these are the
    /// quarter and three-quarter marks.
    /// </summary>
    public void onStartBoxObject()
    {
        vBoxTimer.onStartTimer(20.0f, onStartBoxObject);
        if (!isJumpStage)
        {
            E_Object kObject = E_GameResourceMgr.gGameResourceMgr.pop<E_Object>("object", "object");
            if ((Object)null == kObject)
                return;


            kObject.onParser( doGachaBox() );
            kObject.p_isLockTransform = true;
            SingletonObject<LayerMgr>.instance.push(kObject);
        }
        else
        {
            createItemObject( doGachaBox(), sFucntion.parserStartPosition( (ulong)(Random.Range(4, 6))));
        }
    }

    public void updateStageObject(float _deltaTime)
    {
        vBoxTimer.updateTimer(_deltaTime);
    }

    /// <summary>
    /// Rolls each box in ascending probability and takes the first whose gacha roll succeeds; if
    /// none succeeds, the last, highest-probability box is used. Example with 10, 30 and 60: 10 is
    /// rolled first, then 30, then 60, and 60 is also the fallback.
    /// </summary>
    public Objects doGachaBox()
    {
        Objects result = null;
        for(int i=0; i<vBoxObject.count; i++)
        {
            Objects k = vBoxObject[i];
            if( utillity.sFunction.gacha(k.vObjects.probability) )
            {
                result = k;
                break;
            }
        }

        if (null == result)
            result = vBoxObject[vBoxObject.count - 1];

        return result;
    }

    /// <summary>
    /// Uses the same roll over the items of one box, and returns null when that box has no item
    /// list.
    /// </summary>
    public Objects doGachaItem(ulong _boxIdx)
    {
        Vector<Objects> kContain = vItemObjects[_boxIdx];
        if (kContain == null)
            return null;

        Objects result = null;
        for (int i = 0; i < kContain.count; i++)
        {
            Objects k = kContain[i];
            if (utillity.sFunction.gacha(k.vObjects.probability))
            {
                result = k;
                break;
            }
        }

        if (null == result)
            result = kContain[kContain.count-1];


        return result;
    }

    /// <summary>
    /// Works like doGachaItem but never rolls items of type 4, 7, 8 or 9. The fallback is still the
    /// list's last entry, whatever its type.
    /// </summary>
    public Objects doGachaItemFromJumpStage(ulong _boxIdx)
    {
        Vector<Objects> kContain = vItemObjects[_boxIdx];
        if (kContain == null)
            return null;

        Objects result = null;
        for (int i = 0; i < kContain.count; i++)
        {
            Objects k = kContain[i];
            if (k.vItemType.idx == 4)
                continue;

            if (k.vItemType.idx == 7)
                continue;

            if (k.vItemType.idx == 8)
                continue;

            if (k.vItemType.idx == 9)
                continue;

            if (utillity.sFunction.gacha(k.vObjects.probability))
            {
                result = k;
                break;
            }
        }

        if (null == result)
            result = kContain[kContain.count - 1];


        return result;
    }

    /// <summary>
    /// Builds an Objects value from fixed table keys rather than from the parsed tables. _Index
    /// shifts the object type and item rows, so _Index 1 uses objectTypes[7] and items[4].
    /// </summary>
    public Objects createGoldObject(ulong _Index)
    {
        StaticDataInfomation staticDataInfo = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);
        
        

        Objects kObjects = new Objects();

        kObjects.vObjects = new staticData.Objects();
        kObjects.vObjects.idx = 9;
        kObjects.vObjects.typeIdx = 9;
        kObjects.vObjects.positionType = 2;
        kObjects.vObjects.destructionTypeIdx = 3;
        kObjects.vObjects.itemsIdx = 6;
        kObjects.vObjects.probability = 30;
        kObjects.vObjects.health = 0;

        kObjects.vDestructionType = staticDataInfo.destructionTypes[3];
        kObjects.vObjectType = staticDataInfo.objectTypes[6+ _Index];
        kObjects.vObjectCollider = staticDataInfo.objectColliders[9];
        kObjects.vItems = staticDataInfo.items[3+ _Index];
        kObjects.vItemType = staticDataInfo.itemTypes[2];
        kObjects.vObjectTypeResourceIdx = @global.sFunction.toString("{0:D5}", kObjects.vObjectType.resourceIdx);
        kObjects.vObjectColliderCenter = behavior.sFunction.toVector2(kObjects.vObjectCollider.center);
        kObjects.vObjectColliderSize = behavior.sFunction.toVector2(kObjects.vObjectCollider.size);
        kObjects.vObjectTypeSkinIdx = @global.sFunction.toString("skin{0}", kObjects.vObjectType.skinIdx);

        return kObjects;
    }

    /// <summary>
    /// Uses the same fixed layout with object type 7 and item 6. Its resource code is formatted
    /// from 9, giving 00009, rather than from the object type.
    /// </summary>
    public Objects createGemObject()
    {
        StaticDataInfomation staticDataInfo = SingletonObject<GameDataMgr>.instance.getGameData<StaticDataInfomation>(define.GameDataType.StaticDataInfomation);



        Objects kObjects = new Objects();

        kObjects.vObjects = new staticData.Objects();
        kObjects.vObjects.idx = 9;
        kObjects.vObjects.typeIdx = 9;
        kObjects.vObjects.positionType = 2;
        kObjects.vObjects.destructionTypeIdx = 3;
        kObjects.vObjects.itemsIdx = 6;
        kObjects.vObjects.probability = 30;
        kObjects.vObjects.health = 0;

        kObjects.vDestructionType = staticDataInfo.destructionTypes[3];
        kObjects.vObjectType = staticDataInfo.objectTypes[7];
        kObjects.vObjectCollider = staticDataInfo.objectColliders[9];
        kObjects.vItems = staticDataInfo.items[6];
        kObjects.vItemType = staticDataInfo.itemTypes[2];
        kObjects.vObjectTypeResourceIdx = @global.sFunction.toString("{0:D5}", 9);
        kObjects.vObjectColliderCenter = behavior.sFunction.toVector2(kObjects.vObjectCollider.center);
        kObjects.vObjectColliderSize = behavior.sFunction.toVector2(kObjects.vObjectCollider.size);
        kObjects.vObjectTypeSkinIdx = @global.sFunction.toString("skin{0}", kObjects.vObjectType.skinIdx);

        return kObjects;
    }

    /// <summary>
    /// Returns null for null input or an empty object pool. The item is rolled with the given
    /// object's typeIdx as the box key, placed at _position with its transform unlocked, and added
    /// to the layer.
    /// </summary>
    public E_Object createItemObject(Objects _objects, Vector3 _position)
    {
        if (_objects == null)
            return null;

        E_Object kObject = E_GameResourceMgr.gGameResourceMgr.pop<E_Object>("object", "object");
        if ((Object)null == kObject)
            return null;

        kObject.onParser(doGachaItemFromJumpStage(_objects.vObjects.typeIdx));
        kObject.transform.position = _position ;
        kObject.p_isLockTransform = false;
        SingletonObject<LayerMgr>.instance.push(kObject);
        return kObject;
    }


    public override void onUpdateFromLayer()
    {
        onUpdateWave(@global.sFunction.worldTime);
    }

    public override void onLateUpdateFromLayer()
    {
    }

    #region Interface

    public void readFromDataInfomation(GameData _GameData)
    {
        define.GameDataType type = _GameData.p_DataType;

        switch (type)
        {
            case define.GameDataType.InGameInfomation: break;
        }
    }

    public void updateFromDataInfomation(GameData _GameData)
    {
        define.GameDataType type = _GameData.p_DataType;

        switch (type)
        {
            case define.GameDataType.InGameInfomation: break;
        }
    }

    /// <summary>
    /// Read by onStartGame, onNextWave and the scoring methods, so it must be set before
    /// onStartGame.
    /// </summary>
    public StageType stagetype
    {
        get { return vStageType; }
        set { vStageType = value; }
    }

    /// <summary>
    /// Offset added to 15 to pick the boss wave and its step number; see onNextWave.
    /// </summary>
    public int bosssatgeidx
    {
        get { return vBossStageIdx; }
        set { vBossStageIdx = value; }
    }

    #endregion
}
