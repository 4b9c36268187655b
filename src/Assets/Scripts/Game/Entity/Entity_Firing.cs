/*
 * Runs one pooled projectile entity. An onParser overload sets it up from its source: a unit's
 * gun, a monster's gun, a monster with a sprite index, or a parent projectile. It records the
 * owner, damage, direction and behavior actions. Entering the layer runs onStart, which caches a
 * widened screen rectangle, starts each attached component, plays the 'begin' category that
 * onParser registered and registers the projectile with the collider manager. Per-frame layer
 * updates tick the behavior, and for gun shots they reapply the colour and test for leaving the
 * screen. enterCollider deals damage, then either keeps a piercing shot alive or returns it
 * through doReturn and onFinish, which reset shared state and unregister it.
 */
#pragma warning disable 414

using UnityEngine;

using behavior;
using define;
using rennotia;
using utillity;

using staticData;


public class E_Firing : Entity, IAnimation, E_GameColliderMgr.ICollider
{
    /// <summary>
    /// Decides which side the projectile hurts and which way it travels: unit shots hit monsters
    /// and objects and move up, monster shots hit units and move down. onFinish resets it to none,
    /// for which getDir returns zero.
    /// </summary>
    public enum FromType
    {
        none = 0,
        unit = 1,
        monster = 2,
    }

    #region|– public properties –|

    #endregion

    #region|– private properties –|

    [SerializeField]
    private FiringSpriteAnimator vSpriteAnimator;
    [SerializeField]
    private FiringAnimator vAnimator;
    [SerializeField]
    private FiringCollider vCollider;
    [SerializeField]
    private FiringBehavior vBehavior;

    /// <summary>
    /// World-space corners of the camera view, copied per instance in onStart and widened
    /// horizontally for onScreenOut.
    /// </summary>
    private Vector3[] vScreenConner = new Vector3[4];

    private Guns.Gun vGun;
   
    /// <summary>
    /// Rotation built from the gun's firings dirRotation as Euler angles. getDir applies it to up
    /// or down.
    /// </summary>
    private Quaternion vDir = Quaternion.identity;

    #endregion

    #region|– protected properties –|

    private FromType vFromType;

    /// <summary>
    /// Damage fixed at parse time, e.g. a unit with damage 10 and a firing rate of 1.5 gives 15.
    /// </summary>
    private float vDamage;

    private E_Unit vFromUnit;
    private E_Monster vFromMonster;

    /// <summary>
    /// Identities of entities a piercing shot has already hit, so each takes damage only once per
    /// flight. Cleared in onFinish.
    /// </summary>
    Map<ulong, Entity> vColliderEntity = new Map<ulong, Entity>();
    #endregion


    #region|– public method –|

    /// <summary> init </summary>
    override public void init()
    {
        vType = define.EntityType.firing;

        base.init();

        useLayer = false;
    }

    /// <summary> pushGameData </summary>
    override public void pushGameData()
    {
        base.pushGameData();
    }

    /// <summary> removeGameData </summary>
    override public void removeGameData()
    {
        base.removeGameData();
    }

    /// <summary> enterLayer </summary>
    override public void enterLayer()
    {
        base.enterLayer();

        onStart();
    }

    /// <summary> outLayer </summary>
    override public void outLayer()
    {
        base.outLayer();

        // The pool key follows the kind of animator attached: a spine projectile goes back under
        // "firing" and a sprite projectile under "firingsprite". An object with neither is not
        // pushed back.
        if (null != vAnimator)
        {
            E_GameResourceMgr.gGameResourceMgr.push("firing", "firing", this);
        }
        else if (null != vSpriteAnimator)
        {
            E_GameResourceMgr.gGameResourceMgr.push("firing", "firingsprite", this);
        }
    }

    /// <summary> setLayer </summary>
    override public void setLayer()
    {
        base.setLayer();
    }

    // Resource will call
    override public void onResourceReady()
    {
        // Loads the default skeleton "00001" and plays "run" in the default skin. The unit and
        // monster gun overloads of onParser later load the skeleton for the actual firing type.
        if(null != vAnimator)
        {
            vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("firing", "00001"));

            onChangeSkin("default", "run");
        }
    }

    #endregion

    #region|– public properties (get) –|

    public FiringSpriteAnimator spriteAnimator
    {
        get { return vSpriteAnimator; }
    }

    public FiringAnimator animator
    {
        get { return vAnimator; }
    }

    public FiringCollider colliders
    {
        get { return vCollider; }
    }

    public Guns.Gun gun
    {
        get
        {
            return vGun;
        }
    }

    public staticData.Firings firings
    {
        get
        {
            // Returns null whenever vGun is null, as after the ulong-indexed onParser overloads
            // and after onFinish.
            if (null == vGun) { return null; }

            return vGun.vFirings;
        }
    }

    public FromType fromType { 
        get { return vFromType; }
        set { vFromType = value; }
    }

    public float damage { get { return vDamage; } }

    #endregion

    #region|– private method –|

    private void onStart()
    {
        // The corners are copied element by element into this instance's own array, so the
        // widening below changes only this projectile's copy.
        Vector3[] conner = NGUITools.getWorldCorners(LayerMgr.instance.p_WorldCamera);
        for (int i = 0; i < vScreenConner.Length; ++i)
        {
            vScreenConner[i] = conner[i];
        }
            
        // NGUI returns the corners as bottom-left, top-left, top-right, bottom-right. Moving the
        // first two left and the last two right by 0.5 widens the rectangle by 0.5 world units on
        // each side and not vertically.
        vScreenConner[0].x -= 0.5f;
        vScreenConner[1].x -= 0.5f;
        vScreenConner[2].x += 0.5f;
        vScreenConner[3].x += 0.5f;

        if (null != vAnimator)
        {
            vAnimator.onStart(vBehavior);
        }

        if (null != vSpriteAnimator) 
        {
            vSpriteAnimator.onStart(vBehavior);
        }

        if (null != vCollider)
        {
            vCollider.onStart();
        }
        
        if (null != vBehavior)
        {
            vBehavior.onStart(this, this, null);
        }

        vSortType = SortType.low;

        // Starts the 'begin' category on the behavior and on the animator together.
        onChangeAniamtion("begin", "begin");

        // Registration lets the collider manager deliver enterCollider calls. onFinish removes it
        // again.
        E_GameColliderMgr.gGameColliderMgr.pushEntity(EntityType.firing, this);
    }

    /// <summary>
    /// Stops every attached component, clears the source type, gun, direction and hit set, then
    /// takes the projectile out of the layer and the collider manager. vDamage and the owner
    /// references are left as they are.
    /// </summary>
    private void onFinish()
    {
        if (null != vAnimator)
        {
            vAnimator.onFinish();
        }

        if (null != vSpriteAnimator) 
        {
            vSpriteAnimator.onFinish();
        }

        if (null != vCollider)
        {
            vCollider.onFinish();
        }
        
        if (null != vBehavior)
        {
            vBehavior.onFinish();
        }

        vFromType = FromType.none;
        vGun = null;

        vDir = Quaternion.identity;

        vColliderEntity.allRemove();

        useLayer = false;

        LayerMgr.instance.remove(this);

        E_GameColliderMgr.gGameColliderMgr.removeEntity(EntityType.firing, this);
    }

    /// <summary>
    /// Configures a unit-fired projectile from its gun. transform, skeleton, behavior actions,
    /// collider rectangle, position, direction and damage are all reset here, so a pooled object
    /// carries nothing over from its last flight.
    /// </summary>
    public void onParser(E_Unit _unit, Guns.Gun _gun)
    {
        vGun = _gun;

        vFromType = FromType.unit;
        vFromUnit = _unit;

        transform.rotation = Quaternion.identity;
        transform.localScale = Vector3.one;

        if (null != vAnimator)
        {
            vAnimator.pushLoofAniamtion("run");
            // The skeleton key is the firing type index padded to five digits, e.g. index 12 gives
            // "00012".
            vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("firing", sFunction.toString("{0:D5}", vGun.vFiringType.idx)));
        }

        if (null == vBehavior)
        {
            // The behavior is popped from the class pool only when none is held. It is then kept
            // across reuses until Dispose releases it.
            vBehavior = ClassObjectPool.ClassObjectPool.instance.pop<FiringBehavior>();
        }

        vBehavior.onParser(gameObject, _unit.gameObject, null);

        if (null != vCollider)
        {
            // The collider rectangle is the gun's firing collider centre and size, reduced to 2D.
            vCollider.setCollider(behavior.sFunction.toVector2(_gun.vFiringCollider.center), behavior.sFunction.toVector2(_gun.vFiringCollider.size));
        }
        
        vBehavior.pushAction("begin", "begin", behavior.sFunction.createAction(System.Convert.ToUInt64(30001)));
        // Only firing types 2, 4, 6 and 8 get an explicit 'end' action here. Other unit shots
        // register none.
        if ( firings.firingTypeIdx == 2 || firings.firingTypeIdx == 4 || firings.firingTypeIdx == 6 || firings.firingTypeIdx == 8)
        {
            vBehavior.pushAction("end", "end", behavior.sFunction.createAction(System.Convert.ToUInt64(30007)));
        }

        // The run action id is offset by the guided missile type, e.g. type index 3 gives 30002 +
        // 3 = 30005.
        vBehavior.pushAction("run", "run", behavior.sFunction.createAction(System.Convert.ToUInt64(30002) + _gun.vGuidedMissileType.idx));

        transform.position = _gun.vGunObject.transform.position;

        vDir = Quaternion.Euler(behavior.sFunction.toVector3(vGun.vFirings.dirRotation));
        // Multiplies the unit's damage by the firing rate, using the firings property that reads
        // vGun set above.
        vDamage = _unit.damage * firings.rate;

        SoundMgr.instance.playEffectFromUI("WHOOSH_Air_Very_Slow_RR9_mono");
    }

    /// <summary>
    /// Monster version of the gun setup. It always registers an 'end' action, sets no collider
    /// rectangle, and also applies the gun's size and colour.
    /// </summary>
    public void onParser(E_Monster _monster, Guns.Gun _gun)
    {
        vGun = _gun;

        vFromType = FromType.monster;
        vFromMonster = _monster;

        transform.rotation = Quaternion.identity;
        transform.localScale = Vector3.one;

        if (null != vAnimator)
        {
            vAnimator.pushLoofAniamtion("run");
            vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("firing", sFunction.toString("{0:D5}", vGun.vFiringType.idx)));
        }

        if (null == vBehavior)
        {
            vBehavior = ClassObjectPool.ClassObjectPool.instance.pop<FiringBehavior>();
        }

        vBehavior.onParser(gameObject, _monster.gameObject, null);

        vBehavior.pushAction("begin", "begin", behavior.sFunction.createAction(System.Convert.ToUInt64(30001)));
        vBehavior.pushAction("end", "end", behavior.sFunction.createAction(System.Convert.ToUInt64(30002)));
        vBehavior.pushAction("run", "run", behavior.sFunction.createAction(System.Convert.ToUInt64(30002) + _gun.vGuidedMissileType.idx));

        transform.position = _gun.vGunObject.transform.position;

        vDamage = _monster.damage * firings.rate;
        vDir = Quaternion.Euler(behavior.sFunction.toVector3(vGun.vFirings.dirRotation));

        if (null != vGun)
        {
            // Uniform scale from the gun size, e.g. size 1.5 gives (1.5, 1.5, 1.5).
            transform.localScale = sFunction.toVector3(vGun.size, vGun.size, vGun.size);

            setColor(vGun.color, true);
        }
    }

    /// <summary>
    /// Sets up a gunless, sprite-based monster shot. The sprite key is the index padded to five
    /// digits. Damage is the monster's full damage, and the identity direction makes getDir return
    /// straight down.
    /// </summary>
    public void onParser(E_Monster _monster, ulong _idx)
    {   
        vGun = null;
        vFromType = FromType.monster;
        vFromMonster = _monster;

        transform.rotation = Quaternion.identity;
        transform.localScale = Vector3.one;

        if (null != vSpriteAnimator)
        {
            vSpriteAnimator.onLoadSprite(E_GameResourceMgr.gGameResourceMgr.getSprite("sprite", sFunction.toString("{0:D5}", _idx)));
        }

        if (null == vBehavior)
        {
            vBehavior = ClassObjectPool.ClassObjectPool.instance.pop<FiringBehavior>();
        }

        vBehavior.onParser(gameObject, _monster.gameObject, null);

        // Only indices 1 and 2 get a 'begin' action, with ids 31001 and 31002. Other indices
        // register no action here.
        switch (_idx)
        {
            case 1:
            case 2:
                {
                    vBehavior.pushAction("begin", "begin", behavior.sFunction.createAction(System.Convert.ToUInt64(31000) + _idx));
                }
                break;
        }

        vDamage = _monster.damage;
        vDir = Quaternion.identity;

        if (null != vGun)
        {
            transform.localScale = sFunction.toVector3(vGun.size, vGun.size, vGun.size);

            setColor(vGun.color, true);
        }
    }

    /// <summary>
    /// Sets up a projectile spawned by another projectile. Both owner references are copied from
    /// the parent. The type is always monster, so it hurts units and moves down, and damage is
    /// copied from the parent.
    /// </summary>
    public void onParser(E_Firing _firing, ulong _idx)
    {
        vGun = null;
        vFromType = FromType.monster;
        vFromMonster = _firing.vFromMonster;
        vFromUnit = _firing.vFromUnit;

        transform.rotation = Quaternion.identity;
        transform.localScale = Vector3.one;

        if (null != vSpriteAnimator)
        {
            vSpriteAnimator.onLoadSprite(E_GameResourceMgr.gGameResourceMgr.getSprite("sprite", sFunction.toString("{0:D5}", _idx)));
        }

        if (null == vBehavior)
        {
            vBehavior = ClassObjectPool.ClassObjectPool.instance.pop<FiringBehavior>();
        }

        vBehavior.onParser(gameObject, _firing.gameObject, null);

        // Indices 1 to 3 each map to 'begin' action 31000 + index, e.g. 3 gives 31003. Other
        // indices register none.
        switch (_idx)
        {
            case 1:
                {
                    vBehavior.pushAction("begin", "begin", behavior.sFunction.createAction(System.Convert.ToUInt64(31000) + _idx));
                }
                break;
            case 2:
            case 3:
                {
                    vBehavior.pushAction("begin", "begin", behavior.sFunction.createAction(System.Convert.ToUInt64(31000) + _idx));
                }
                break;
        }

        vDamage = _firing.damage;
        vDir = Quaternion.identity;
    }

    /// <summary> doReturn </summary>
    public void doReturn()
    {
        onFinish();
    }

    /// <summary> doDamageEffect </summary>
    public void doDamageEffect(Vector3 _targetPos)
    {
        // The hit effect is placed halfway between the target and the projectile on the z = 0
        // plane, e.g. (0, 4) and (0, 2) give (0, 3).
        Vector3 sourcePos = _targetPos;
        Vector3 targetPos = transform.position;

        sourcePos.z = 0.0f;
        targetPos.z = 0.0f;

        E_Effect.onCreateEffect(8, (targetPos + sourcePos) * 0.5f);
    }

    public void doDeath()
    {
        // Switches to 'end' only when not already in it, so repeated calls do not restart the end
        // animation.
        if (!vBehavior.currentAnimationName.Equals("end"))
        {
            onChangeAniamtion("end", "end");
        }
    }

    public Vector3 getDir()
    {
        if (FromType.monster == fromType)
        {
            return vDir * Vector3.down;
        }
        else if (FromType.unit == fromType)
        {
            return vDir * Vector3.up;
        }

        return Vector3.zero;
    }

    public void onScreenOut()
    {
        if (null != vAnimator)
        {
            // Only spine-animated projectiles are tested. The projectile is returned once its
            // renderer corners no longer overlap the widened screen rectangle.
            if (false == sFunction.isCollider(vScreenConner, vAnimator.rendererConner)) 
            {
                doReturn();
                return;
            }
        }
    }

    /// <summary> onUpdateFromLayer </summary>
    public override void onUpdateFromLayer()
    {
        if (null != vBehavior)
        {
            // The behavior is advanced with the shared world time, so it stops whenever that time
            // is held at zero.
            vBehavior.onBehaviourUpdate(gameObject, gameObject, sFunction.worldTime);
        }
    }

    /// <summary> onLateUpdateFromLayer </summary>
    public override void onLateUpdateFromLayer()
    {
        if (null != vBehavior)
        {
            vBehavior.onBehaviourLateUpdate(gameObject, gameObject, sFunction.worldTime);
        }

        // Colour reapply and the off-screen test run only for gun-based shots. The ulong-indexed
        // shots skip both here.
        if (null != vGun)
        {
            setColor(vGun.color, true);

            onScreenOut();
        }

        // Monster shots are sorted with a -0.001 offset, while other shots use the default sort.
        if (FromType.monster == fromType)
        {
            updateSort(-0.001f);
        }
        else
        {
            updateSort();
        }
    }

    /// <summary>
    /// The two-argument form switches the behavior's category and the animator's animation. The
    /// one-argument form below drives only the animator.
    /// </summary>
    public void onChangeAniamtion(string _category, string _animation)
    {
        if (null != vBehavior)
        {
            vBehavior.onChangeAniamtion(_category, _animation);
        }

        if (null != vAnimator)
        {
            vAnimator.onPlay(_animation);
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
        if (null != vAnimator)
        {
            vAnimator.setSkin(_skin);
        }
    }

    public void onChangeSkin(string _skin, string _animation)
    {
        if (null != vAnimator)
        {
            vAnimator.onPlay(_skin, _animation);
        }
    }

    #endregion


    #region|– public/private/protected method –|

    /// <summary>
    /// Hands the collider component to the collider manager for overlap tests.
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

    public void updateCollider(Entity _me, Entity _other)
    {

    }

    public void enterCollider(Entity _me, Entity _other)
    {
        // Skips projectiles the collider manager has already flagged for removal, so a shot that
        // has ended cannot deal more damage.
        if (E_GameColliderMgr.gGameColliderMgr.isRemoveEntity(EntityType.firing, this))
        {
            return;
        }

        switch (_other.p_Type)
        {
            case EntityType.monster:
                {
                    if (FromType.unit == fromType) 
                    {
                        E_Monster monster = _other as E_Monster;
                        InGameInfomation gameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(GameDataType.InGameInfomation);

                        // Firing types 1, 3, 5, 7 and 15 to 18 take the direct-hit path. Any other
                        // type unregisters, plays 'end' and calls doDamage with the extra true
                        // flag.
                        if (firings.firingTypeIdx == 1
                            || firings.firingTypeIdx == 3
                            || firings.firingTypeIdx == 5
                            || firings.firingTypeIdx == 7
                            || firings.firingTypeIdx == 15
                            || firings.firingTypeIdx == 16
                            || firings.firingTypeIdx == 17
                            || firings.firingTypeIdx == 18
                            )
                        {
                            // Each direct hit adds a skill point while the power level is under 3.
                            // When the points reach the floored threshold, the level rises, the
                            // device vibrates if enabled, and the points reset unless the level
                            // has just reached 3. For example, with threshold 10, points 9 and
                            // level 1, a hit gives points 0 and level 2.
                            if (gameInfomation.addskillfiringpower < 3)
                            {
                                ++gameInfomation.skillfiringpoint;

                                if (Mathf.FloorToInt((float)StaticDataInfomation.gSkillFiringPoint) <= (int)gameInfomation.skillfiringpoint)
                                {
                                    ++gameInfomation.addskillfiringpower;

                                    SaveInfomation saveInfomation = SingletonObject<GameDataMgr>.instance.getGameData<SaveInfomation>(GameDataType.SaveInfomation);

                                    if(saveInfomation.vibator)
                                    {
                                        DeviceConfigConnect.VibrateCommand.request(500);
                                    }

                                    if (gameInfomation.addskillfiringpower != 3)
                                    {
                                        gameInfomation.skillfiringpoint = 0;
                                    }
                                }
                            }

                            // Type 7 always pierces, and other types pierce only when isThrough is
                            // set. A piercing shot damages each entity once. A non-piercing shot
                            // is returned, yet the damage below still lands because onFinish
                            // leaves vDamage and vFromUnit intact.
                            if (firings.firingTypeIdx == 7)
                            {
                                if (vColliderEntity.isExist(_other.identity))
                                {
                                    return;
                                }
                                else
                                {
                                    vColliderEntity.push(_other.identity, _other);
                                }
                            }
                            else if(gameInfomation.isThrough)
                            {
                                if (vColliderEntity.isExist(_other.identity))
                                {
                                    return;
                                }
                                else
                                {
                                    vColliderEntity.push(_other.identity, _other);
                                }
                            }
                            else
                            {
                                doReturn();
                            }

                            doDamageEffect(monster.transform.position);

                            monster.doDamage(vFromUnit, damage);
                        }
                        else
                        {
                            E_GameColliderMgr.gGameColliderMgr.removeEntity(EntityType.firing, this);

                            onChangeAniamtion("end", "end");

                            monster.doDamage(vFromUnit, damage, true);
                        }
                    }
                
                }
                break;
            case EntityType.unit:
                {
                    // A monster shot damages the unit, plays 'end' and unregisters. Nothing limits
                    // this to a single unit except the removal check at the top of the method.
                    if (FromType.monster == fromType) 
                    {
                        E_Unit unit = _other as E_Unit;

                        unit.doDamage(vDamage);

                        onChangeAniamtion("end", "end");

                        E_GameColliderMgr.gGameColliderMgr.removeEntity(EntityType.firing, this);
                    }
                }
                break;
            case EntityType.obj:
                {
                    if (FromType.unit == fromType)
                    {
                        E_Object obj = _other as E_Object;
                        InGameInfomation gameInfomation = SingletonObject<GameDataMgr>.instance.getGameData<InGameInfomation>(GameDataType.InGameInfomation);

                        // Only objects flagged as destructible by unit fire react. They use the
                        // same piercing rules as monsters but do not check the firing type list
                        // and give no skill points.
                        if (obj.isUnitFiringDestroy)
                        {
                            if (firings.firingTypeIdx == 7)
                            {
                                if (vColliderEntity.isExist(_other.identity))
                                {
                                    return;
                                }
                                else
                                {
                                    vColliderEntity.push(_other.identity, _other);
                                }
                            }
                            else if (gameInfomation.isThrough)
                            {
                                if (vColliderEntity.isExist(_other.identity))
                                {
                                    return;
                                }
                                else
                                {
                                    vColliderEntity.push(_other.identity, _other);
                                }
                            }
                            else
                            {
                                doReturn();
                            }

                            doDamageEffect(obj.transform.position);

                            obj.doDamage(damage);

                        }
                        
                    }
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

    public override void Dispose()
    {
        // Finishes and disposes the held behavior and drops the reference, so the next onParser
        // pops a fresh one from the pool.
        if (null != vBehavior)
        {
            vBehavior.onFinish();
            vBehavior.Dispose();
            vBehavior = null;
        }
    }
    #endregion
}
