/*
 * Runs one pooled stage object through its whole life: an obstacle that can be hit, an item box or
 * item, or a gold or cash pickup. One of the three onParser overloads sets vObjects and sets up
 * the animator, collider and behavior actions. enterLayer then calls onStart, which caches the
 * camera's world corners and registers the object with the collider manager when its destruction
 * type is nonzero. Each late update sorts the object and slides it down until it has left the
 * screen, when doReturn runs onFinish to unregister it and clear its state. Hits lower vDamage
 * through doDamage, and a unit touching an item collects gold, cash or the item before doDeath
 * runs.
 */
using UnityEngine;
using System;
using define;
using behavior;


/// <summary>
/// The same instance is reused across spawns. onFinish resets vObjects, vDamage and scale so that
/// the next onParser call starts from a blank state.
/// </summary>
public class E_Object : Entity, IAnimation, E_GameColliderMgr.ICollider
{
    [SerializeField]
    private ObjectAnimator vAnimator = null;
    [SerializeField]
    private ObjectCollider vCollider = null;
    [SerializeField]
    private ObjectBehavior vBehavior = null;
    /// <summary>
    /// Holds remaining health, not damage dealt. onParser loads it from the configured health for
    /// destruction type 1, doDamage subtracts from it, and onFinish sets it to zero.
    /// </summary>
    private float vDamage = 0.0f;

    /// <summary>
    /// The active configuration. Null means the object is idle, and both update methods skip all
    /// work until an onParser overload sets it.
    /// </summary>
    private E_StageMgr.Objects vObjects = null;
    /// <summary>
    /// These four templates are created once in init. The gold and cash parser overloads point
    /// vObjects at one of them and overwrite its vValue. Later code tells pickup kinds apart by
    /// comparing vObjects against these fields.
    /// </summary>
    private E_StageMgr.Objects vGoldObjects01 = null;
    private E_StageMgr.Objects vGoldObjects02 = null;
    private E_StageMgr.Objects vGoldObjects03 = null;
    private E_StageMgr.Objects vCashObjects = null;

    private string vCategory = string.Empty;
    private string vCode = string.Empty;

    private E_Effect vBoxOEffect = null;

    /// <summary>
    /// World corners of the camera view, copied in onStart and tested against the renderer corners
    /// in onScreenOut. The y of element 0 is the line the object must fall below before it is
    /// returned.
    /// </summary>
    private Vector3[] vScreenConner = new Vector3[4];

    public E_Object()
    {}

    /// <summary>
    /// Runs once per pooled instance. The gold and cash templates are built here, not on each
    /// spawn, so every reuse of this instance shares the same four objects.
    /// </summary>
    public override void init()
    {
        // The type is set before base.init, so the base already sees an object entity during its
        // own setup.
        vType = define.EntityType.obj;
        base.init();
        useLayer = false;

        vGoldObjects01 = E_StageMgr.gStageMgr.createGoldObject(1);
        vGoldObjects02 = E_StageMgr.gStageMgr.createGoldObject(2);
        vGoldObjects03 = E_StageMgr.gStageMgr.createGoldObject(3);
        vCashObjects = E_StageMgr.gStageMgr.createGemObject();
    }

    public override void pushGameData()
    {
        base.pushGameData();
    }

    public override void removeGameData()
    {
        base.removeGameData();
    }

    public override void enterLayer()
    {
        base.enterLayer();
        // onStart reads vObjects to decide whether to register the collider, so an onParser
        // overload must have run before the object enters the layer.
        onStart();
    }

    public override void outLayer()
    {
        base.outLayer();
        // Hands the instance back to the resource manager under the object keys so it can be
        // spawned again.
        E_GameResourceMgr.gGameResourceMgr.push("object", "object", this);
    }

    public override void setLayer()
    {
        base.setLayer();
    }

    public override void onResourceReady()
    {
        // Loads a default skeleton and starts skin1 with run. Each onParser overload later
        // replaces the skeleton with the one its configuration names.
        vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("object", "00001"));
        onChangeSkin("skin1", "run");
    }

    #region != field variable get property method
    public ObjectCollider colliders { get { return vCollider; } }
    public float damage { get { return vDamage; } }
    public E_StageMgr.Objects objects { get { return vObjects; } }
    public E_StageMgr.Objects cashObjects { get { return vCashObjects; } }
    /// <summary>
    /// Destruction type 1 marks an object that takes hits. It gets damage and death actions, and
    /// its configured health becomes vDamage.
    /// </summary>
    public bool isDestruction
    {
        get
        {
            if (vObjects == null) return false;
            return vObjects.vDestructionType.idx == 1;
        }
    }

    /// <summary>
    /// True for destruction types 1 and 2. These are the same types onCollider treats as solid
    /// against units.
    /// </summary>
    public bool isUnitFiringDestroy
    {
        get
        {
            if (vObjects == null) return false;
            return ((vObjects.vDestructionType.idx == 1) || (vObjects.vDestructionType.idx == 2));
        }
    }
    /// <summary>
    /// Object indexes 1, 2 and 3 count as boxes. doDeath spawns effect 1 for them.
    /// </summary>
    public bool isItemsBox
    {
        get
        {
            if (vObjects == null) return false;
            return (vObjects.vObjects.idx == 1 || vObjects.vObjects.idx == 2 || vObjects.vObjects.idx == 3);
        }
    }
    /// <summary>
    /// Destruction type 3 marks a collectible. enterCollider pays it out to a unit, and doDeath
    /// spawns effect 3 for it.
    /// </summary>
    public bool isItems
    {
        get
        {
            if (vObjects == null) return false;
            return vObjects.vDestructionType.idx == 3;
        }
    }
    public bool isGoldItem
    {
        get
        {
            if (vObjects == null) return false;
            return vObjects.vObjectType.resourceIdx == 3;
        }
    }
    public string category { get { return vCategory; } }
    public string code { get { return vCode; } }
    /// <summary>
    /// Reads the behavior directly, so vBehavior must exist. Every onParser overload pops one from
    /// the pool when it is null.
    /// </summary>
    public bool isDeath { get { return vBehavior.currentAnimationName.Equals("death"); } }

    private void onStart()
    {
        // The corners are refreshed on every start, so a camera change between spawns is picked up
        // before onScreenOut uses them.
        Vector3[] corners = NGUITools.getWorldCorners(LayerMgr.instance.p_WorldCamera);
        for (int i = 0; i < vScreenConner.Length; i++)
        {
            vScreenConner[i] = corners[i];
        }

        if (null != vAnimator) vAnimator.onStart(vBehavior);
        if (null != vCollider) vCollider.onStart();
        if (vBehavior != null) vBehavior.onStart(this, this, null);
        onChangeAniamtion("run", "run");

        // Objects with destruction type 0 are never registered, so they get no collision
        // callbacks. onFinish repeats this test when unregistering, which depends on vObjects
        // being unchanged in between.
        if (vObjects.vDestructionType.idx != 0)
        {
            E_GameColliderMgr.gGameColliderMgr.pushEntity(define.EntityType.obj, this);
        }
    }

    private void onFinish()
    {
        if (null != vAnimator) vAnimator.onFinish();
        if (null != vCollider) vCollider.onFinish();
        if (vBehavior != null) vBehavior.onFinish();
        // useLayer is cleared before the layer manager removes the object.
        useLayer = false;
        LayerMgr.instance.remove(this);

        if (vObjects.vDestructionType.idx != 0)
        {
            E_GameColliderMgr.gGameColliderMgr.removeEntity(define.EntityType.obj, this);
        }

        // A null vObjects is the idle state the update methods test for. Scale goes back to one
        // for the next spawn.
        vObjects = null;
        vDamage = 0.0f;
        
        transform.localScale = Vector3.one;
    }
    #endregion

    #region != Object interface method group

    #region ==parser method group
    //초기 파싱.
    public void onParser(E_StageMgr.Objects _objects)
    {
        // Sets up an object from table data. Destruction type 1 seeds health, resource index 1
        // picks a start position, the configured skeleton and collider box are loaded, and
        // behavior actions are chosen by destruction type.
        vObjects = _objects;

        if (objects.vDestructionType.idx == 1)
        {
            vDamage = objects.vObjects.health;
        }

        if (vBehavior == null)
        {
            vBehavior = ClassObjectPool.ClassObjectPool.instance.pop<ObjectBehavior>();
        }

        Vector3 localPosition = Vector3.zero;

        switch (objects.vObjectType.resourceIdx)
        {
            case 1:
                // With resource index 1, gacha(33.0f) chooses start position 2. Otherwise
                // Random.Range(4, 6) returns 4 or 5, because the int overload excludes its upper
                // bound.
                if (utillity.sFunction.gacha(33.0f))
                {
                    localPosition = E_StageMgr.sFucntion.parserStartPosition(2);
                }
                else
                {
                    localPosition = E_StageMgr.sFucntion.parserStartPosition((uint)UnityEngine.Random.Range(4, 6));
                }
                break;
            case 2:
                // Resource index 2, and any index not listed, keeps the zero position.
                break;
        }

        if (null != vAnimator)
        {
            vAnimator.pushLoofAniamtion("run");
            vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("object", vObjects.vObjectTypeResourceIdx));
        }

        if (null != vCollider)
        {
            vCollider.setCollider(vObjects.vObjectColliderCenter, vObjects.vObjectColliderSize);
        }

        // doDamage and doDeath switch to the damage and death categories by name. Objects that
        // take hits need both actions registered here, and items need at least death.
        if (isDestruction)
        {
            vBehavior.pushAction("damage", "damage", sFunction.createAction(40001));
            vBehavior.pushAction("death", "death", sFunction.createAction(40003));
        }
        else if(isItems)
        {
            vBehavior.pushAction("death", "death", sFunction.createAction(40003));
            vBehavior.pushAction("run", "run", sFunction.createAction(40005));
        }
        vBehavior.pushAction("run", "run", sFunction.createAction(40002));

        transform.localPosition = localPosition;

        // The skin index also becomes the value exposed by the category property.
        vCategory = vObjects.vObjectTypeSkinIdx;
        onChangeSkin(vCategory);
    }

    /// <summary>
    /// Turns this instance into a gold pickup using the shared template for size 1, 2 or 3. Any
    /// other _skinIndx leaves vObjects as it was.
    /// </summary>
    public void onParser(ulong _skinIndx, ulong _value)
    {
        switch (_skinIndx)
        {
            case 1: vObjects= vGoldObjects01; break;
            case 2: vObjects = vGoldObjects02; break;
            case 3: vObjects = vGoldObjects03; break;
        }

        // The template is shared by every instance pointing at it, so this write sets the value
        // that all of those pickups report.
        vObjects.vValue = _value;

        if (vBehavior == null)
        {
            vBehavior = ClassObjectPool.ClassObjectPool.instance.pop<ObjectBehavior>();
        }
        
        if (null != vAnimator)
        {
            vAnimator.pushLoofAniamtion("run");
            vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("object", vObjects.vObjectTypeResourceIdx));
        }

        if (null != vCollider)
        {
            vCollider.setCollider(vObjects.vObjectColliderCenter, vObjects.vObjectColliderSize);
        }


        Vector3 localPosition = Vector3.zero;

        // Gold and cash pickups always use run action 40004 and the common death action, with no
        // table-driven choice.
        vBehavior.pushAction("run", "run", sFunction.createAction(40004));
        vBehavior.pushAction("death", "death", sFunction.createAction(40003));
        transform.localPosition = localPosition;

        vCategory = vObjects.vObjectTypeSkinIdx;
        onChangeSkin(vCategory);
    }

    /// <summary>
    /// The int _value separates this cash overload from the gold one. _skinIndx is not read, and
    /// the value is widened to ulong before it is stored on the shared cash template.
    /// </summary>
    public void onParser(ulong _skinIndx, int _value)
    {
        vObjects = vCashObjects;
        vObjects.vValue = (ulong)_value;

        if (vBehavior == null)
        {
            vBehavior = ClassObjectPool.ClassObjectPool.instance.pop<ObjectBehavior>();
        }

        if (null != vAnimator)
        {
            vAnimator.pushLoofAniamtion("run");
            vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("object", vObjects.vObjectTypeResourceIdx));
        }

        if (null != vCollider)
        {
            vCollider.setCollider(vObjects.vObjectColliderCenter, vObjects.vObjectColliderSize);
        }


        Vector3 localPosition = Vector3.zero;

        vBehavior.pushAction("run", "run", sFunction.createAction(40004));
        vBehavior.pushAction("death", "death", sFunction.createAction(40003));
        transform.localPosition = localPosition;

        vCategory = vObjects.vObjectTypeSkinIdx;
        onChangeSkin(vCategory);
    }
    #endregion

    /// <summary>
    /// Called from onScreenOut once the object has left the view.
    /// </summary>
    public void doReturn()
    {
        onFinish();
    }

    /// <summary>
    /// Only destruction objects take hits. Example: health 10 hit for 4 drops to 6 and plays
    /// damage; the third hit reaches -2, below zero, and calls doDeath. Exactly zero survives, so
    /// health 8 needs three hits of 4.
    /// </summary>
    public void doDamage(float _damamge)
    {
        if (!isDestruction)
            return;

        vDamage -= _damamge;
        if (vDamage < 0.0f)
        {
            // Hits that land during the death animation are ignored, so doDeath does not run
            // twice.
            if (vBehavior.currentAnimationName.Equals("death"))
                return;
            doDeath();
        }
        else
        {
            //sound
            SingletonObject<SoundMgr>.instance.playEffectFromUI("MalletHitsWoodShie FS035704");


            onChangeAniamtion("damage", "damage");
        }
    }

    /// <summary>
    /// Plays death and removes the object from collision tracking at once, so no more contacts are
    /// reported while the animation runs. Boxes create effect 1, items create effect 3, and other
    /// objects create none.
    /// </summary>
    public void doDeath()
    {
        onChangeAniamtion("death", "death");
        //sound
        SingletonObject<SoundMgr>.instance.playEffectFromUI("HAMMER_Hit_Wood_Shield_Break_Much_Debris_stereo");
        E_GameColliderMgr.gGameColliderMgr.removeEntity(p_Type, this);

        if (isItemsBox)
        {
            E_Effect.onCreateEffect(1, this);
        }
        else if(isItems)
        {
            E_Effect.onCreateEffect(3, this);
        }
    }
    #endregion

    /// <summary>
    /// Each late frame moves the object down by worldTime times map speed. It is returned only when
    /// its renderer corners no longer overlap the screen and the new position is below the bottom
    /// line, so an object still above the screen keeps moving in. Once returned, the new position
    /// is never applied.
    /// </summary>
    public void onScreenOut()
    {
        if (null != vAnimator)
        {
            Vector3 position = gameObject.transform.position;
            position += Vector3.down * @global.sFunction.worldTime * @global.sValue.gMapSpeed;
            if (!@global.sFunction.isCollider(vScreenConner, vAnimator.rendererConner) && vScreenConner[0].y > position.y)
            {
                doReturn();
            }
            else
            {
                gameObject.transform.position = position;
            }
        }
    }

    /// <summary>
    /// During a jump stage, boxes and items that are not dying also move down by worldTime times
    /// jump time, on top of the scroll in onScreenOut.
    /// </summary>
    public override void onUpdateFromLayer()
    {
        if (vObjects!= null)
        {
            if (vBehavior != null)
            {
                vBehavior.onBehaviourUpdate(this.gameObject, this.gameObject, @global.sFunction.worldTime);
            }

            if (E_StageMgr.gStageMgr.isJumpStage && !isDeath)
            {
                if (isItemsBox || isItems)
                {
                    transform.Translate(Vector3.down * @global.sFunction.worldTime * @global.sValue.gJumpTime);
                }
            }
        }
    }

    /// <summary>
    /// Picks a depth sort: gold and cash templates, matched against the template fields, use
    /// zAxisLow. Table objects sort by y with position type 1, or with a -0.01 offset for type 2,
    /// and any other type is not sorted. onScreenOut runs last, so the object can be returned at
    /// the end of this frame.
    /// </summary>
    public override void onLateUpdateFromLayer()
    {
        if (vObjects != null)
        {
            if (vBehavior != null)
            {
                vBehavior.onBehaviourLateUpdate(this.gameObject, this.gameObject, @global.sFunction.worldTime);
            }

            if (vObjects.Equals(vGoldObjects01))
            {
                
                //소팅 처리.
                zAxisLow();
            }
            else if (vObjects.Equals(vGoldObjects02))
            {
                //소팅 처리.
                zAxisLow();
            }
            else if (vObjects.Equals(vGoldObjects03))
            {
                //소팅 처리.
                zAxisLow();
            }
            else if (vObjects.Equals(vCashObjects))
            {
                zAxisLow();
            }
            else if (vObjects.vObjects.positionType == 1)
            {
                yAxisSort();
            }
            else if (vObjects.vObjects.positionType == 2)
            {
                yAxisSort(-0.01f);
            }

            onScreenOut();
        }
    }

    /// <summary>
    /// Routes the change through the behavior, which picks the action registered under the
    /// category. The one-argument overload below plays straight on the animator.
    /// </summary>
    public void onChangeAniamtion(string _category, string _animation)
    {
        if (vBehavior != null) vBehavior.onChangeAniamtion(_category, _animation);
    }

    #region == Animation method group ==
    public void onChangeAniamtion(string _animation)
    {
        if(null != vAnimator) vAnimator.onPlay(_animation);
    }

    public void onChangeSkin(string _skin)
    {
        if (null != vAnimator) vAnimator.setSkin(_skin);
    }

    public void onChangeSkin(string _skin, string _animation)
    {
        if (null != vAnimator) vAnimator.onPlay(_skin, _animation);
    }
    #endregion

    #region == Colliders method group ==
    /// <summary>
    /// Hands this object's collider to the collider manager for its overlap tests.
    /// </summary>
    public BasicCollider objectCollider()
    {
        return vCollider;
    }

    public void enterCollider()
    { }
    public void outCollider()
    { }
    public void updateCollider(Entity _me, Entity _other)
    { }

    /// <summary>
    /// Returns early once the manager reports this object removed, which follows doDeath. Only
    /// units touching items count. Gold adds vValue times the gold rate, cash adds the floored
    /// value, and other items go to the unit. Every pickup then calls doDeath.
    /// </summary>
    public void enterCollider(Entity _me, Entity _other)
    {
        if (E_GameColliderMgr.gGameColliderMgr.isRemoveEntity(define.EntityType.obj, this))
            return;

        switch (_other.p_Type)
        {
            case EntityType.monster:
                break;
            case EntityType.unit:
                if (isItems)
                {
                    E_Unit unit = _other as E_Unit;
                    // 아이템.
                    if (vObjects.Equals(vGoldObjects01))
                    {
                        InGameInfomation inGame = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

                        if (inGame.isGoldDouble)
                        {
                            // Example: vValue 5 with rate 1.5 gives 15 when doubled and 7 (7.5
                            // truncated) when not. A rate of 0.1 gives 0.5, which truncates to 0
                            // and is raised to the minimum of 1.
                            ulong pushValue = (ulong)((float)vObjects.vValue * StaticDataInfomation.gGetInGameGold * 2.0f);
                            if (1 > pushValue) pushValue = 1;
                            inGame.onPushGold(pushValue);
                        }
                        else
                        {
                            ulong pushValue = (ulong)((float)vObjects.vValue * StaticDataInfomation.gGetInGameGold);
                            if (1 > pushValue) pushValue = 1;
                            inGame.onPushGold(pushValue);
                        }
                        // effect
                        SingletonObject<SoundMgr>.instance.playEffectFromUI("CHAIN_Hit_01_mono");
                    }
                    else if (vObjects.Equals(vGoldObjects02))
                    {
                        InGameInfomation inGame = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

                        if (inGame.isGoldDouble)
                        {
                            ulong pushValue = (ulong)((float)vObjects.vValue * StaticDataInfomation.gGetInGameGold * 2.0f);
                            if (1 > pushValue) pushValue = 1;
                            inGame.onPushGold(pushValue);
                        }
                        else
                        {
                            ulong pushValue = (ulong)((float)vObjects.vValue * StaticDataInfomation.gGetInGameGold);
                            if (1 > pushValue) pushValue = 1;
                            inGame.onPushGold(pushValue);
                        }
                        // effect
                        SingletonObject<SoundMgr>.instance.playEffectFromUI("CHAIN_Hit_01_mono");
                    }
                    else if (vObjects.Equals(vGoldObjects03))
                    {
                        InGameInfomation inGame = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);

                        if (inGame.isGoldDouble)
                        {
                            ulong pushValue = (ulong)((float)vObjects.vValue * StaticDataInfomation.gGetInGameGold * 2.0f);
                            if (1 > pushValue) pushValue = 1;
                            inGame.onPushGold(pushValue);
                        }
                        else
                        {
                            ulong pushValue = (ulong)((float)vObjects.vValue * StaticDataInfomation.gGetInGameGold);
                            if (1 > pushValue) pushValue = 1;
                            inGame.onPushGold(pushValue);
                        }
                        // effect
                        SingletonObject<SoundMgr>.instance.playEffectFromUI("CHAIN_Hit_01_mono");
                    }
                    else if (vObjects.Equals(vCashObjects))
                    {
                        InGameInfomation inGame = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(define.GameDataType.InGameInfomation);
                        // The ulong value is converted to float so that Mathf.FloorToInt can turn
                        // it into the int that onPushCash receives.
                        inGame.onPushCash(Mathf.FloorToInt(vObjects.vValue));
                        
                        // effect
                        SingletonObject<SoundMgr>.instance.playEffectFromUI("CHAIN_Hit_01_mono");
                    }
                    else
                    {
                        unit.pushItems(objects);
                    }
                    doDeath();

                    break;
                }
                break;
        }
    }

    /// <summary>
    /// Runs while the two overlap. For destruction types 1 and 2, a unit is pushed out of this
    /// object's box by the offset from pushOutBox2D and then sorted again by y, so these objects
    /// block units.
    /// </summary>
    public void onCollider(Entity _me, Entity _other)
    {
        if (E_GameColliderMgr.gGameColliderMgr.isRemoveEntity(define.EntityType.obj, this))
            return;

        switch (_other.p_Type)
        {
            case EntityType.monster:
                if(vObjects != null)
                {
                    if (vObjects.vDestructionType.idx == 1 || vObjects.vDestructionType.idx == 2)
                    {
                        E_Monster monster = _other as E_Monster;
                        if(monster.isSky)
                        {
                            break;
                            //허공.
                        }
                    }
                }
                break;
            case EntityType.unit:
                if (vObjects != null)
                {
                    //근접 오브젝트인지.
                    if (vObjects.vDestructionType.idx == 1 || vObjects.vDestructionType.idx == 2)
                    {
                        E_Unit unit = _other as E_Unit;

                        Vector3[] selfConner = vCollider.worldConner;
                        Vector3[] otherConner = unit.colliders.worldConner;
                        Vector3 result = utillity.sFunction.pushOutBox2D(selfConner, otherConner);

                        unit.transform.position += result;
                        unit.yAxisSort();
                    }
                }
                break;
        }
    }

    public void outCollider(Entity _me, Entity _other)
    {}
    #endregion

    #region == IDisposable interface method group ==
    /// <summary>
    /// Finishes and disposes the behavior and drops the reference. The next onParser call pops a
    /// fresh behavior because it checks for null.
    /// </summary>
    public override void Dispose()
    {
        if (vBehavior != null)
        {
            vBehavior.onFinish();
            vBehavior.Dispose();
            vBehavior = null;
        }
    }
    #endregion
}
