/*
 * Holds loaded assets and pooled entities in two-level maps keyed by category and code. Spine
 * data, animator controllers and sprites stored for the first time under a code are also placed in
 * ready queues. loadAssets turns on a camera and three preview objects, runs one coroutine per
 * queue that feeds queued items into those objects one per frame, waits until all queues are
 * empty, and then switches the children and the camera off. Entities are parked in per-code pools
 * with push and handed out with pop; entering the layer clears the caches, and leaving it disposes
 * and destroys pooled entities.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using define;
using rennotia;
using staticData;
using Spine.Unity;
using @global;

public class E_GameResourceMgr : Entity {
    /// <summary>
    /// Set in Awake and reset to null in OnDestroy.
    /// </summary>
    public static E_GameResourceMgr gGameResourceMgr = null;

    [SerializeField]
    private Camera vCamera;
    [SerializeField]
    protected SkeletonAnimation vSkeletonAnimation;
    [SerializeField]
    protected BasicAnimator vBasicAnimator;
    [SerializeField]
    protected SpriteRenderer vSpriteRenderer;


    /// <summary>
    /// Pooled entities: category, then code, then a list of parked inactive instances.
    /// </summary>
    private Map<string, Map<string , Vector<Entity>>> vEntities = new Map<string, Map<string, Vector<Entity>>>();
    private Map<string , Map<string , SkeletonDataAsset>> vSpines = new Map<string, Map<string, SkeletonDataAsset>>();
    /// <summary>
    /// Skeletons built from spine data, one per category and code. onStart does not clear this map,
    /// so a code already present is not rebuilt after a restart.
    /// </summary>
    private Map<string, Map<string, BasicSpine.SpineSkeleton>> vSpineSkeletons = new Map<string, Map<string, BasicSpine.SpineSkeleton>>();
    private Map<string , Map<string , RuntimeAnimatorController>> vAnimators = new Map<string, Map<string, RuntimeAnimatorController>>();
    private Map<string, Map<string, Sprite>> vSprites = new Map<string, Map<string, Sprite>>();


    [SerializeField]
    private string vInitSpineSkin = "default";
    [SerializeField]
    private string vInitSpineanimation = "run";
    /// <summary>
    /// Skeletons waiting to be shown once by loadSpine, taken from the front.
    /// </summary>
    private Vector<BasicSpine.SpineSkeleton> vReadySpines = new Vector<BasicSpine.SpineSkeleton>();
    [SerializeField]
    private string vInitAnimatorAnimation = string.Empty;
    /// <summary>
    /// Controllers waiting for loadAnimators; sprites below wait for loadSprites.
    /// </summary>
    private Vector<RuntimeAnimatorController> vReadyAnimators = new Vector<RuntimeAnimatorController>();
    private Vector<Sprite> vReadySprites = new Vector<Sprite>();

    public override void Awake() {
        base.Awake();
        E_GameResourceMgr.gGameResourceMgr = this;
    }
    public override void OnDestroy() {
        base.OnDestroy();
        E_GameResourceMgr.gGameResourceMgr = null;
    }

    public override void init() {
        base.init();
        vType = EntityType.gameresourcemgr;
    }
    public override void pushGameData() {
        base.pushGameData();
    }
    public override void removeGameData() {
        base.removeGameData();
    }


    public override void enterLayer() {
        base.enterLayer();
        onStart();
    }
    public override void outLayer() {
        base.outLayer();
        onFinish();
    }
    public override void setLayer() {
        base.setLayer();
    }

    /// <summary>
    /// Destroys pooled entities and clears the entity, spine and animator maps; sprites and
    /// skeletons stay.
    /// </summary>
    public override void Dispose() {
        base.Dispose();
        allRemoveEntities();
        vEntities.allRemove();
        vSpines.allRemove();
        vAnimators.allRemove();
    }


    /// <summary>
    /// Clears the entity, spine, animator and sprite maps without destroying pooled objects; only
    /// onFinish and Dispose destroy those.
    /// </summary>
    public void onStart() {
        vEntities.allRemove();
        vSpines.allRemove();
        vAnimators.allRemove();
        vSprites.allRemove( );
    }

    public void onFinish() {
        allRemoveEntities();
    }



    /// <summary>
    /// The preview objects must be active before the three loaders start. The wait ends only when
    /// every ready queue has count 0; one more frame then passes before every child of this
    /// transform is deactivated, not just the three preview objects.
    /// </summary>
    public IEnumerator loadAssets() {
        vCamera.enabled = true;
        vSkeletonAnimation.gameObject.SetActive( true );
        vBasicAnimator.gameObject.SetActive(true );
        vSpriteRenderer.gameObject.SetActive(true );

        StartCoroutine(loadSpine());
        StartCoroutine(loadAnimators());
        StartCoroutine(loadSprites());

        yield return null;
        while (vReadyAnimators.count != 0 || vReadySpines.count != 0 || vReadySprites.count != 0 ) {
            yield return null;
        }
        yield return null;
        for (int i = 0; i < transform.childCount; ++i ) {
            GameObject pObject = transform.GetChild(i).gameObject;
            pObject.SetActive(false);
        }
        vCamera.enabled = false;
    }



    /// <summary>
    /// Parks the entity at (1000, 1000) and deactivates it before pooling, so pooled instances stay
    /// inactive and out of view.
    /// </summary>
    public Entity push(string _category, string _code, Entity _entity) {
        Map<string , Vector<Entity>> vContainPtr = vEntities.get(_category);
        if ( vContainPtr == null ) {
            vContainPtr = vEntities.push(_category, new Map<string, Vector<Entity>>());
        }
        Vector<Entity> vContainObjPtr = vContainPtr.get( _code );
        if ( vContainObjPtr == null ) {
            vContainObjPtr = vContainPtr.push(_code, new Vector<Entity>() );
        }
        _entity.transform.position = sFunction.toVector3( 1000.0f , 1000.0f );
        _entity.gameObject.SetActive( false );
        vContainObjPtr.push( _entity );
        return _entity;
    }
    /// <summary>
    /// Returns the oldest pooled entity for the code, or null when the category or code is unknown;
    /// for an empty list it passes on whatever frontPop gives.
    /// </summary>
    public Entity pop( string _category , string _code ) {
        Map<string , Vector<Entity>> vContainPtr = vEntities.get(_category);
        if ( vContainPtr == null ) return null;
        Vector<Entity> vContainObjPtr = vContainPtr.get( _code );
        if ( vContainObjPtr == null ) return null;
        return vContainObjPtr.frontPop( );
    }
    public int getSize( string _category , string _code ) {
        Map<string , Vector<Entity>> vContainPtr = vEntities.get(_category);
        if ( vContainPtr == null ) return 0;
        Vector<Entity> vContainObjPtr = vContainPtr.get( _code );
        if ( vContainObjPtr == null ) return 0;
        return vContainObjPtr.count;
    }

    /// <summary>
    /// Typed pop: an entity of another type is taken out of the pool anyway and null is returned;
    /// on success useLayer is set to true.
    /// </summary>
    public T pop<T>( string _category , string _code ) where T : Entity {
        Map<string , Vector<Entity>> vContainPtr = vEntities.get(_category);
        if ( vContainPtr == null ) return null;
        Vector<Entity> vContainObjPtr = vContainPtr.get( _code );
        if ( vContainObjPtr == null ) return null;
        Entity pObjPtr = vContainObjPtr.frontPop( );
        T pCastPtr = pObjPtr as T;
        if ( null == pCastPtr ) {
            pObjPtr = null;
        }
        else {
            pObjPtr.useLayer = true;
        }
        return pCastPtr;
    }

    /// <summary>
    /// Walks the raw containers on all three levels, skips null slots, disposes each entity and
    /// destroys its GameObject, then empties the map.
    /// </summary>
    private void allRemoveEntities( ) {
        foreach ( var iter in vEntities.vContainPtr) {
            foreach (var iter2 in iter.Value.vContainPtr ) {
                foreach (var iter3 in iter2.Value.vContainPtr ) {
                    if ( null == iter3 ) { continue; }
                    iter3.Dispose( );
                    GameObject.Destroy( iter3.gameObject );
                }
            }
        }
        vEntities.allRemove( );
    }

    /// <summary>
    /// Only the first asset for a code is kept and a later one with the same code is ignored, but
    /// pushSpineSkeleton still runs and itself ignores codes it has already seen.
    /// </summary>
    public void push(string _category, string _code, SkeletonDataAsset _spine) {
        Map<string, SkeletonDataAsset> vContainPtr = vSpines.get(_category);
        if ( vContainPtr == null ) {
            vContainPtr = vSpines.push(_category, new Map<string, SkeletonDataAsset>() );
        }
        SkeletonDataAsset pSpine = vContainPtr.get( _code );
        if ( null == pSpine ) {
            pSpine = vContainPtr.push(_code, _spine);
        }
        pushSpineSkeleton( _category, _code, _spine );
    }
    public SkeletonDataAsset getSpine(string _category, string _code) {
        Map<string, SkeletonDataAsset> vContainPtr = vSpines.get(_category);
        if ( vContainPtr == null ) return null;
        return vContainPtr.get( _code );
    }


    /// <summary>
    /// Builds a SpineSkeleton for the first asset under a code and queues it for loadSpine; later
    /// calls for that code do nothing.
    /// </summary>
    public void pushSpineSkeleton( string _category , string _code , SkeletonDataAsset _spine ) {
        Map<string, BasicSpine.SpineSkeleton> vContainPtr = vSpineSkeletons.get(_category);
        if ( vContainPtr == null ) {
            vContainPtr = vSpineSkeletons.push(_category, new Map<string, BasicSpine.SpineSkeleton>());
        }
        if ( vContainPtr.isExist( _code ) == false ) {
            BasicSpine.SpineSkeleton pSpineSkelton = new BasicSpine.SpineSkeleton( ); 
            pSpineSkelton.onLoadSpineSkeleton( _category , _code , _spine );
            vContainPtr.push( _code , pSpineSkelton );

            pushReady( pSpineSkelton );
            
        }
    }
    public BasicSpine.SpineSkeleton getSpineSkeleton( string _category , string _code ) {
        Map<string, BasicSpine.SpineSkeleton> vContainPtr = vSpineSkeletons.get(_category);
        if ( vContainPtr == null ) return null;
        return vContainPtr.get( _code );
    }



    /// <summary>
    /// The controller is queued only when this code had none yet, so pushing code "a" twice queues
    /// it once.
    /// </summary>
    public void push(string _category, string _code, RuntimeAnimatorController _animator) {
        Map<string, RuntimeAnimatorController> vContainPtr = vAnimators.get(_category);
        if ( vContainPtr == null ) {
            vContainPtr = vAnimators.push(_category, new Map<string, RuntimeAnimatorController>() );
        }
        RuntimeAnimatorController pSpine = vContainPtr.get( _code );
        if ( null == pSpine ) {
            pushReady( _animator );
            pSpine = vContainPtr.push(_code, _animator);
        }
    }
    public RuntimeAnimatorController getAnimator(string _category, string _code) {
        Map<string, RuntimeAnimatorController> vContainPtr = vAnimators.get(_category);
        if ( vContainPtr == null ) return null;
        return vContainPtr.get( _code );
    }


    /// <summary>
    /// Same first-wins rule as for controllers: a code already stored neither replaces its sprite
    /// nor queues it again.
    /// </summary>
    public void push(string _category, string _code, Sprite _animator) {
        Map<string, Sprite> vContainPtr = vSprites.get(_category);
        if ( vContainPtr == null ) {
            vContainPtr = vSprites.push(_category, new Map<string, Sprite>() );
        }
        Sprite pSpine = vContainPtr.get( _code );
        if ( null == pSpine ) {
            pushReady( _animator );
            pSpine = vContainPtr.push(_code, _animator);
        }
    }
    public Sprite getSprite(string _category, string _code) {
        Map<string, Sprite> vContainPtr = vSprites.get(_category);
        if ( vContainPtr == null ) return null;
        return vContainPtr.get( _code );
    }




    public override void onUpdateFromLayer()
    {

    }

    public override void onLateUpdateFromLayer()
    {

    }

    public void pushReady(BasicSpine.SpineSkeleton _skeletondataasset ) {
        // Null skeletons are never queued.
        if ( _skeletondataasset == null ) {
            return;
        }
        vReadySpines.push(_skeletondataasset);
    }
    /// <summary>
    /// Takes one skeleton before the loop. While the queue still has entries, it resets
    /// vSkeletonAnimation to the held skeleton, takes the next and waits a frame. Null entries are
    /// skipped without waiting.
    /// </summary>
    public IEnumerator loadSpine()
    {
        BasicSpine.SpineSkeleton pSpine = vReadySpines.frontPop();
        while (vReadySpines.count != 0)
        {
            if (null == pSpine)
            {
                pSpine = vReadySpines.frontPop();
                continue;
            }
            vSkeletonAnimation.onReset(pSpine.skeletonDataAsset, pSpine.skeletonData, pSpine.skeleton, pSpine.animationState, null);
            pSpine = vReadySpines.frontPop();
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Unlike the spine version, this queues null as well; loadAnimators skips those entries.
    /// </summary>
    public void pushReady( RuntimeAnimatorController _animator ) {
        vReadyAnimators.push( _animator );
    }
    /// <summary>
    /// Loads each controller into vBasicAnimator and plays vInitAnimatorAnimation, one per frame.
    /// </summary>
    public IEnumerator loadAnimators() {
        RuntimeAnimatorController pAnimators = vReadyAnimators.frontPop( );
        while ( vReadyAnimators.count != 0 ) {            
            if ( null == pAnimators ) {
                pAnimators = vReadyAnimators.frontPop( );
                continue;
            }
            vBasicAnimator.onLoadAnimator(pAnimators);
            vBasicAnimator.onPlay(vInitAnimatorAnimation);
            pAnimators = vReadyAnimators.frontPop();
            yield return null;
        }
        yield return null;
    }

    public void pushReady( Sprite _animator ) {
        vReadySprites.push( _animator );
    }
    /// <summary>
    /// Assigns each sprite to vSpriteRenderer, one per frame; a null sprite is assigned like any
    /// other.
    /// </summary>
    public IEnumerator loadSprites() {
        Sprite pAnimators = vReadySprites.frontPop( );
        while ( vReadySprites.count != 0 ) {            
            vSpriteRenderer.sprite = pAnimators;
            pAnimators = vReadySprites.frontPop();
            yield return null;
        }
        yield return null;
    }

}
