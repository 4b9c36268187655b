/*
 * Pooled Spine effect that joins an animator, a collider and a behavior whose named actions drive
 * its animations. onCreateEffect pops an instance from the "effect"/"effect" pool and calls
 * onParser. By index, onParser picks a skeleton asset, registers actions and records which
 * category and animation to start with; the instance is then pushed to LayerMgr. Entering the
 * layer runs onStart, which starts the three parts and plays the start animation through the
 * behavior, and each update is passed on to the behavior. onFinish stops the parts, removes the
 * effect from LayerMgr and the collider manager, and clears the start names; outLayer pushes it
 * back to the pool.
 */
using UnityEngine;
using global;
using define;
using behavior;

public class E_Effect : Entity, IAnimation, E_GameColliderMgr.ICollider
{
    //____________________________________________________________________________________
    // Field
    //____________________________________________________________________________________
    #region Field
    [SerializeField]
    private EffectAnimator vAnimator;
    [SerializeField]
    private EffectCollider vCollider;
    [SerializeField]
    private behavior.EffectBehavior vBehavior;

    /// <summary>
    /// Category and animation played on entering the layer; onParser sets them by index and
    /// onFinish clears them.
    /// </summary>
    private string vStartCategory = string.Empty;
    private string vStartAnimation = string.Empty;
    #endregion

    //____________________________________________________________________________________
    // Function
    //____________________________________________________________________________________	
    #region Function
    public override void init()
    {
        vType = EntityType.effect;
        base.init();
        this.useLayer = false;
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
        this.onStart();
    }

    public override void outLayer()
    {
        base.outLayer();
        // Returns the instance to the "effect" pool, from which onCreateEffect can pop it again.
        E_GameResourceMgr.gGameResourceMgr.push("effect", "effect", this);
    }

    public override void setLayer()
    {
        base.setLayer();
    }

    public override void onResourceReady()
    {
        // Default setup once resources are ready: skeleton asset 00001, skin "default", playing
        // "run".
        this.vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("effect", "00001"));
        this.onChangeSkin("default", "run");
    }

    private void onStart()
    {
        // The animator, collider and behavior are started in that order. Only after that is the
        // start animation requested through the behavior, which looks it up among the actions
        // onParser registered.
        if (null != this.vAnimator)
            this.vAnimator.onStart(this.vBehavior);

        if (null != this.vCollider)
            this.vCollider.onStart();

        if (null != this.vBehavior)
            this.vBehavior.onStart(this, this, null);

        this.onChangeAniamtion(this.vStartCategory, this.vStartAnimation);
    }

    /// <summary>
    /// Stops the same three parts that onStart started, in the same order.
    /// </summary>
    private void onFinish()
    {
        if (null != this.vAnimator)
            this.vAnimator.onFinish();

        if (null != this.vCollider)
            this.vCollider.onFinish();
		
		if (null != this.vBehavior)
			this.vBehavior.onFinish();
        
        this.useLayer = false;
        SingletonObject<LayerMgr>.instance.remove(this);
        E_GameColliderMgr.gGameColliderMgr.removeEntity(EntityType.effect, this);

        // With the start names cleared, a reused instance plays nothing at start unless onParser
        // sets them again.
        this.vStartCategory = string.Empty;
        this.vStartAnimation = string.Empty;
    }
    
    public void onParser(ulong _index, Entity _from)
    {
		// A behavior is popped from ClassObjectPool only when none is held; Dispose nulls it, so
		// the next parse pops a new one.
		if (null == this.vBehavior)
        	this.vBehavior = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<EffectBehavior>();

        this.vBehavior.onParser(this, _from);

		this.transform.position = _from.transform.position;
		this.transform.rotation = Quaternion.identity;

		// The collider is reset to zero offset and zero size for every index.
		if(null != this.vCollider)
			this.vCollider.setCollider(Vector2.zero, Vector2.zero);

		// Top is the default sort; only the 6 family below switches to low.
		this.sortType = SortType.top;

       // The index chooses the skeleton asset, the behavior actions keyed by category and
       // animation, and the start pair. 1002, 2002 and 3002 share the setup of 2, and the same
       // holds for the 6 and 7 families. An index not listed loads no skeleton and registers no
       // actions.
       switch (_index)        
       {
           case 1:
			   {
                	if (null != this.vAnimator)
                   		this.vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("effect", "00001"));

					// Index 1 registers only the damage action and starts on it.
					this.vBehavior.pushAction("damage", "damage", behavior.sFunction.createAction(50001));
					this.vStartCategory = "damage";
					this.vStartAnimation = "damage";
					this.sortType = SortType.top;
				}
                break;
           case 2:
           case 1002:
           case 2002:
           case 3002:
            	{
               		// The index 2 family marks "run" as looping, registers run, damage and end,
               		// and starts on run.
               		if (null != this.vAnimator)
                   		this.vAnimator.pushLoofAniamtion("run");

                	if (null != this.vAnimator)
                   		this.vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("effect", "00002"));

					this.vBehavior.pushAction("run", "run", behavior.sFunction.createAction(50101));
					this.vBehavior.pushAction("damage", "damage", behavior.sFunction.createAction(50102));
					this.vBehavior.pushAction("end", "end", behavior.sFunction.createAction(50001));
					this.vStartCategory = "run";
					this.vStartAnimation = "run";
					this.sortType = SortType.top;
				}
                break;
           case 3:
				{
                	if (null != this.vAnimator)
                   		this.vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("effect", "00003"));

					// Indices 3, 4 and 5 differ only in their skeleton asset: each registers just
					// the end action and starts on it.
					this.vBehavior.pushAction("end", "end", behavior.sFunction.createAction(50001));
					this.vStartCategory = "end";
					this.vStartAnimation = "end";
					this.sortType = SortType.top;
				}
            	break;
           case 4:
				{
                	if (null != this.vAnimator)
                   		this.vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("effect", "00004"));

					this.vBehavior.pushAction("end", "end", behavior.sFunction.createAction(50001));
					this.vStartCategory = "end";
					this.vStartAnimation = "end";
					this.sortType = SortType.top;
				}
                break;
           case 5:
				{
                	if (null != this.vAnimator)
                   		this.vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("effect", "00005"));

					this.vBehavior.pushAction("end", "end", behavior.sFunction.createAction(50001));
					this.vStartCategory = "end";
					this.vStartAnimation = "end";
					this.sortType = SortType.top;
				}
                break;
           case 6:
           case 1006:
           case 2006:
           case 3006:
				{
                	if (null != this.vAnimator)
                   		this.vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("effect", "00006"));

					// The index 6 family loops "run", registers begin, run and end, starts on
					// begin, and draws with the low sort.
					this.vAnimator.pushLoofAniamtion("run");
					this.vBehavior.pushAction("begin", "begin", behavior.sFunction.createAction(50003));
					this.vBehavior.pushAction("run", "run", behavior.sFunction.createAction(50002));
					this.vBehavior.pushAction("end", "end", behavior.sFunction.createAction(50001));

					this.vStartCategory = "begin";
					this.vStartAnimation = "begin";
					this.sortType = SortType.low;
				}
                break;
           case 7:
           case 1007:
           case 2007:
           case 3007:
				{
                	if (null != this.vAnimator)
                   		this.vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("effect", "00007"));

					// The index 7 family loops "begin", registers begin and end, and starts on
					// begin.
					this.vAnimator.pushLoofAniamtion("begin");
					this.vBehavior.pushAction("begin", "begin", behavior.sFunction.createAction(50004));
					this.vBehavior.pushAction("end", "end", behavior.sFunction.createAction(50001));

					this.vStartCategory = "begin";
					this.vStartAnimation = "begin";
					this.sortType = SortType.top;
				}
			break;
		}
    }

	/// <summary>
	/// Position overload: there is no source entity, so the behavior is parsed with null and the
	/// effect is placed at _pos; only index 8 is set up here.
	/// </summary>
	public void onParser(ulong _index, Vector3 _pos)
	{
		if (null == this.vBehavior)
			this.vBehavior = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<EffectBehavior>();

		this.vBehavior.onParser(this, null);

		this.transform.position = _pos;
		this.transform.rotation = Quaternion.identity;

		if(null != this.vCollider)
			this.vCollider.setCollider(Vector2.zero, Vector2.zero);

		this.sortType = SortType.top;

		switch (_index)        
		{
		case 8:
			{
				if (null != this.vAnimator)
					this.vAnimator.onLoadSkeletonDataAsset(E_GameResourceMgr.gGameResourceMgr.getSpineSkeleton("effect", "00008"));

				this.vBehavior.pushAction("end", "end", behavior.sFunction.createAction(50001));
				this.vStartCategory = "end";
				this.vStartAnimation = "end";
				this.sortType = SortType.top;
				// Gives each index 8 effect a random Z rotation between 0 and 360 degrees.
				this.transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0f, 360f));
			}
			break;
		}
	}

    public void doReturn()
    {
        this.onFinish();
    }
    
    public void doDeath()
    {
        // Switches to the end category through the behavior; the effect is not finished directly
        // here.
        this.onChangeAniamtion("end", "end");
    }

    /// <summary>
    /// Passes the effect's own game object for both behavior parameters, together with the shared
    /// world time.
    /// </summary>
    public override void onUpdateFromLayer()
    {
        if (null != this.vBehavior)
            this.vBehavior.onBehaviourUpdate(this.gameObject, this.gameObject, global.sFunction.worldTime);
    }

    public override void onLateUpdateFromLayer()
    {
        if (null != this.vBehavior)
            this.vBehavior.onBehaviourLateUpdate(this.gameObject, this.gameObject, global.sFunction.worldTime);

        // Sorting runs after the behavior's late update and uses the sortType chosen in onParser.
        this.updateSort();
    }

    /// <summary>
    /// The two-argument form goes through the behavior's registered actions; the one-argument form
    /// below plays directly on the animator.
    /// </summary>
    public void onChangeAniamtion(string _category, string _animation)
    {
        if (null != this.vBehavior)
            this.vBehavior.onChangeAniamtion(_category, _animation);
    }

    public void onChangeAniamtion(string _animation)
    {
        if (null != this.vAnimator)
            this.vAnimator.onPlay(_animation);
    }

    public void onChangeSkin(string _skin)
    {
        if (null != this.vAnimator)
            this.vAnimator.setSkin(_skin);
    }

    /// <summary>
    /// Plays _animation with _skin on the animator; onResourceReady uses it to play
    /// "default"/"run".
    /// </summary>
    public void onChangeSkin(string _skin, string _animation)
    {
        if (null != this.vAnimator)
            this.vAnimator.onPlay(_skin, _animation);
    }

    //_____________________________Collider Interface________________________________________
    // CoNote : metohd
    //________________________________________________________________________________________
    public BasicCollider objectCollider()
    {
        return this.vCollider;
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
        // Ignores the contact once the collider manager reports this effect as removed.
        if (E_GameColliderMgr.gGameColliderMgr.isRemoveEntity(EntityType.effect, this) == true)
            return;

        switch (_other.p_Type)
        {
            case EntityType.monster:
                break;
            case EntityType.unit:
                break;
            case EntityType.firing:
                break;
        }
    }

    public void onCollider(Entity _me, Entity _other)
    {
        if (E_GameColliderMgr.gGameColliderMgr.isRemoveEntity(EntityType.effect, this) == true)
            return;

        switch (_other.p_Type)
        {
            case EntityType.monster:
                break;
            case EntityType.unit:
                break;
        }
    }

    public void outCollider(Entity _me, Entity _other)
    {
        
    }

    /// <summary>
    /// Returns null when the pool gives nothing. Otherwise it parses the index against the source
    /// entity, unlocks the transform and pushes the effect to LayerMgr.
    /// </summary>
    public static E_Effect onCreateEffect(ulong _index, Entity _from)
    {
        E_Effect loT_Monster = global::E_GameResourceMgr.gGameResourceMgr.pop<E_Effect>("effect", "effect");
        if (null == loT_Monster)
            return null;

        loT_Monster.onParser(_index, _from);
        loT_Monster.p_isLockTransform = false;
        SingletonObject<LayerMgr>.instance.push(loT_Monster);

        return loT_Monster;
    }

	public static E_Effect onCreateEffect(ulong _index, Vector3 _pos)
	{
		E_Effect loT_Monster = global::E_GameResourceMgr.gGameResourceMgr.pop<E_Effect>("effect", "effect");
		if (null == loT_Monster)
			return null;
		
		loT_Monster.onParser(_index, _pos);
		loT_Monster.p_isLockTransform = false;
		SingletonObject<LayerMgr>.instance.push(loT_Monster);
		
		return loT_Monster;
	}

    #endregion ICollider

    /// <summary>
    /// Finishes and disposes the behavior, then nulls it, so a later onParser pops a new one from
    /// ClassObjectPool.
    /// </summary>
    public override void Dispose()
    {

        if (null != this.vBehavior)
        {
            this.vBehavior.onFinish();
            this.vBehavior.Dispose();
            this.vBehavior = null;
        }

    }
}
