/*
 * Base class for a displayable game object that gathers its renderers, NGUI widgets and sprites at
 * Awake and then drives their layer, depth, z order, bounds and tint effects. Awake collects
 * components, clears touch registrations, registers with LayerMgr through init, fills a pool of
 * spare materials and then deactivates the object, so it stays hidden until enterLayer or
 * finishLoadResouce activates it. Tint setters go through onLoadMaterial, which swaps each
 * renderer's shared materials for per-entity clones before editing them. OnDestroy runs destroy,
 * which drops game-data and touch registrations and destroys every pooled and cloned material.
 * EntityDump overrides Awake to skip most of that setup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Entity : IdentityObject, IUnityBehaviour, ITouchedfromNGUI, IFunctionfromNGUI, ILayerProcess, IDisposable
{
    /// <summary>
    /// Picks the z placement that updateSort applies; none leaves the z position untouched.
    /// </summary>
    public enum SortType
    {
        none,
        low,
        ysort,
        top,
    }
    /// <summary>
    /// Cached from the GameObject's Unity layer in Awake and on every read of p_LayerType;
    /// setPosition branches on it.
    /// </summary>
    protected define.LayerType vLayerType;
    [SerializeField]
    protected define.EntityType vType;
    protected SortType vSortType = SortType.none;
    /// <summary>
    /// Unique per instance, taken from the static counter in the constructor; EntityDump adds it to
    /// NGUI depths in enterLayer.
    /// </summary>
    protected int vDepthSort;
    bool vUseLayer = true;
    bool visLockTransform = true;
    Bounds vRendererBounds = new Bounds();
    /// <summary>
    /// Reused output buffer for rendererConner, so reading the corners does not allocate a new
    /// array.
    /// </summary>
    Vector3[] vRendererConner = new Vector3[4];
    Bounds vWidgetBounds = new Bounds();
    Vector3[] vWidgetConner = new Vector3[4];
    /// <summary>
    /// Nearest nested Entity components below this object, found by allLoadHaveEntity; the search
    /// does not descend into them, so deeper entities are not listed here.
    /// </summary>
    private rennotia.Vector<Entity> vHaveEntities = new rennotia.Vector<Entity>();
    /// <summary>
    /// The vAll lists hold components from this object and every descendant; the matching lists
    /// without All hold only this object's own component, if it has one.
    /// </summary>
    private rennotia.Vector<Renderer> vAllRenderers = new rennotia.Vector<Renderer>();
    private rennotia.Vector<Renderer> vRenderers = new rennotia.Vector<Renderer>();
    private rennotia.Vector<UIWidget> vAllWidgets = new rennotia.Vector<UIWidget>();
    private rennotia.Vector<UIWidget> vWidgets = new rennotia.Vector<UIWidget>();
    private rennotia.Vector<UISprite> vAllSprites = new rennotia.Vector<UISprite>();
    private rennotia.Vector<UISprite> vSprites = new rennotia.Vector<UISprite>();
    /// <summary>
    /// Per-renderer list of the cloned materials this entity has installed on that renderer;
    /// onLoadMaterial compares its first entry with the renderer's current shared material.
    /// </summary>
    private rennotia.Map<Renderer, rennotia.Vector<Material>> vRendererMaterials = new rennotia.Map<Renderer, rennotia.Vector<Material>>();
    /// <summary>
    /// Pool of spare materials: filled with ten in installMaterials, refilled whenever a renderer's
    /// clones are replaced, and all destroyed in onRemoveMaterial.
    /// </summary>
    private rennotia.Vector<Material> vMaterialQueue = new rennotia.Vector<Material>();
    /// <summary>
    /// Handles returned by TouchMgr, kept so every registration made through pushTouchRegistry can
    /// be removed again on teardown.
    /// </summary>
    private rennotia.Vector<TouchMgr.TouchRegistry> vTouchRegistries = new rennotia.Vector<TouchMgr.TouchRegistry>();

    public Entity()
    {
        // Runs in the constructor, so each instance gets the next counter value; the first
        // instance gets 2 because the counter starts at 1 and is incremented before it is
        // returned.
        vDepthSort = pushDepthSort();
    }

    /// <summary>
    /// Recomputes the layer type from gameObject.layer on every read and stores it in vLayerType,
    /// so a layer change made after Awake is picked up here.
    /// </summary>
    public define.LayerType p_LayerType { get { return vLayerType = sFunction.layerToLayerType(gameObject.layer); } }
    public define.EntityType p_Type { get { return vType; } }
    public SortType sortType { get { return vSortType; } set { vSortType = value; } }
    public bool useLayer { get { return vUseLayer; } set { vUseLayer = value; } }

    /// <summary>
    /// Order matters: initShader fills the renderer lists before init calls setLayer, which loops
    /// over vAllRenderers; deactivating last keeps the object hidden until something calls
    /// enterLayer or finishLoadResouce.
    /// </summary>
    public virtual void Awake()
    {
        vLayerType = sFunction.layerToLayerType(gameObject.layer);
        initShader();
        initTouchRegistry();
        init();
        installMaterials();
        gameObject.SetActive(false);
    }

    public virtual void OnDestroy()
    {
        // Releases data, touch and material registrations first, then reads the depth counter;
        // removeDepthSort only returns the counter and does not change it.
        destroy();
        removeDepthSort();
    }

    /// <summary> 첫 Update 가 호출되기 전에 호출됩니다. </summary>
    public virtual void Start()
    {

    }

    /// <summary> 매 프레임마다 호출됩니다. </summary>
    public virtual void Update()
    {

    }

    /// <summary> 매 프레임 Update 호출된 후 호출됩니다. </summary>
    public virtual void LateUpdate()
    {

    }

    public virtual void OnEnable()
    {

    }

    public virtual void OnDisable()
    {

    }

    /// <summary>
    /// Recursively calls sFunction.boxCollider2D on _trans and every descendant, depth first; a
    /// null transform returns at once.
    /// </summary>
    public void initCollier(Transform _trans)
    {
        if (null == _trans)
        {
            return;
        }

        sFunction.boxCollider2D(_trans.gameObject, _trans.gameObject);
        BoxCollider2D kExColiid = _trans.gameObject.GetComponent<BoxCollider2D>();
        if (null != kExColiid)
        {
            kExColiid.OverlapPoint(Vector2.zero);
        }

        for (int i = 0; i < _trans.childCount; ++i)
        {
            Transform kChild = _trans.GetChild(i);
            initCollier(kChild);
        }
    }

    /// <summary>
    /// 앱 keystate관리
    /// </summary>
    public virtual void OnApplicationFocus(bool _FocusStatus)
    {

    }

    /// <summary>
    /// 앱 keystate관리.
    /// </summary>
    public virtual void OnApplicationPause(bool _PauseStatus)
    {

    }

    /// <summary>
    /// 앱 종료 시 호출
    /// </summary>
    public virtual void OnApplicationQuit()
    {

    }
    /// <summary>
    /// Shared by all entities and only ever increased, so every entity created later gets a higher
    /// vDepthSort.
    /// </summary>
    static int gDepthSort = 1;
    public static int pushDepthSort()
    {
        return ++gDepthSort;
    }
    public static int removeDepthSort()
    {
        return gDepthSort;
    }

    public bool p_isLockTransform { get { return visLockTransform; } set { visLockTransform = value; } }

    /// <summary>
    /// Merges the bounds of renderers that pass isRenderView. With no renderers it returns a
    /// default Bounds at the origin; if renderers exist but none is visible it returns a zero-size
    /// Bounds centred on this transform's position.
    /// </summary>
    public virtual Bounds rendererBounds
    {
        get
        {
            if (vAllRenderers.count == 0)
            {
                return vRendererBounds = new Bounds();
            }

            bool isFindRenderer = false;
            vRendererBounds = new Bounds();
            vRendererBounds.center = gameObject.transform.position;

            for (int i = 0; i < vAllRenderers.count; ++i)
            {
                Renderer kRender = vAllRenderers.get(i);
                if (false == isRenderView(kRender))
                    continue;

                // The first visible renderer replaces the placeholder instead of being
                // encapsulated, so the bounds do not stretch to include the transform position.
                if (false == isFindRenderer)
                {
                    vRendererBounds = kRender.bounds;
                    isFindRenderer = true;
                }
                else
                {
                    vRendererBounds.Encapsulate(kRender.bounds);
                }
            }

            return vRendererBounds;
        }
    }

    public virtual Vector3[] rendererConner
    {
        get
        {
            return sFunction.getBoundConner(rendererBounds, ref vRendererConner);
        }
    }

    /// <summary>
    /// Merges the world-corner bounds of every collected widget, visible or not; an empty widget
    /// list gives a default Bounds at the origin.
    /// </summary>
    public virtual Bounds widgetBounds
    {
        get
        {
            if (vAllWidgets.count == 0)
            {
                return vWidgetBounds = new Bounds();
            }

            // Seeded from widget 0, so the loop below starts at index 1.
            vWidgetBounds = sFunction.getBounds(vAllWidgets.get(0).worldCorners);

            for (int i = 1; i < vAllWidgets.count; ++i)
            {
                vWidgetBounds.Encapsulate(sFunction.getBounds(vAllWidgets.get(i).worldCorners));
            }

            return vWidgetBounds;
        }
    }
    
    public virtual Vector3[] widgetConner
    {
        get
        {
            return sFunction.getBoundConner(widgetBounds, ref vWidgetConner);
        }
    }

    /// <summary> 객체 초기화 </summary>
    public virtual void init()
    {
        LayerMgr.instance.push(this);
        pushGameData();

        setLayer();
    }
    
    /// <summary> 객체 파괴 </summary>
    public virtual void destroy()
    {
        removeGameData();
        onRemoveMaterial();
    }

    /// <summary>
    /// Base entering and leaving a layer only toggle the GameObject's active state; childEnterLayer
    /// and childOutLayer pass the same calls on to nested entities.
    /// </summary>
    public virtual void enterLayer()
    {
        gameObject.SetActive(true);
    }

    public virtual void outLayer()
    {
        gameObject.SetActive(false);
    }

    public virtual void pushGameData()
    {
    }

    /// <summary>
    /// Subclasses overriding this should call the base, since it drops touch registrations and
    /// every game-data connection.
    /// </summary>
    public virtual void removeGameData()
    {
        destroyTouchRegistry();
        disconectGameData();
    }

    public virtual void conectGameData(define.GameDataType _type)
    {
        GameDataMgr.instance.conectGameData(_type, this);
    }

    public virtual void disconectGameData(define.GameDataType _type)
    {
        GameDataMgr.instance.disconectGameData(_type, this);
    }

    /// <summary>
    /// Casts 0 through 5 to GameDataType, so it disconnects from six type values whether or not
    /// this entity connected to them.
    /// </summary>
    public virtual void disconectGameData()
    {
        for (int i = 0; i < 6; i++)
        {
            GameDataMgr.instance.disconectGameData((define.GameDataType)i, this);
        }
    }

    public virtual void setLayer()
    {
        // Uses the name of the GameObject's Unity layer as the sorting layer name for every
        // renderer in the hierarchy.
        setLayer(gameObject, LayerMask.LayerToName(gameObject.layer));
    }

    public virtual void setLayer(GameObject kObj, string _LayerName)
    {
        for (int i = 0; i < vAllRenderers.count; ++i)
        {
            Renderer kRenderer = vAllRenderers.get(i);
            kRenderer.sortingLayerName = _LayerName;
        }
    }

    /// <summary>
    /// Divides both coordinates by sValue.gPixelToUnits for tile, field and fieldui layers, for
    /// example 320 pixels with 100 pixels per unit gives 3.2; UI layers keep the raw values.
    /// </summary>
    public virtual void setPosition(float _xPos, float _yPos)
    {
        Vector2 kPos = new Vector2(_xPos, _yPos);

        switch (vLayerType)
        {
            case define.LayerType.tile:
            case define.LayerType.field:
            case define.LayerType.fieldui:
                {
                    kPos.x = kPos.x / sValue.gPixelToUnits;
                    kPos.y = kPos.y / sValue.gPixelToUnits;
                }
                break;

            case define.LayerType.ui:
            case define.LayerType.highui:
            case define.LayerType.topui:
                break;
        }
    }

    /// <summary>
    /// The _transform argument is not read; the call goes to each entity gathered in vHaveEntities.
    /// </summary>
    protected void childEnterLayer(Transform _transform)
    {
        for (int i = 0; i < vHaveEntities.count; ++i)
        {
            Entity kChild = vHaveEntities.get(i);
            kChild.enterLayer();
        }
    }

    protected void childOutLayer(Transform _transform)
    {
        for (int i = 0; i < vHaveEntities.count; ++i)
        {
            Entity kChild = vHaveEntities.get(i);
            kChild.outLayer();
        }
    }

    /// <summary>
    /// Adds _Index to the NGUI depth of _trans and of every descendant, using UIWidget if present
    /// and UISprite otherwise.
    /// </summary>
    public void setDepth(Transform _trans, int _Index)
    {
        if (null == _trans)
        {
            return;
        }

        // Stops at nested entities so each entity shifts only its own widgets; the root is exempt
        // because it carries this Entity itself.
        if (_trans != this.transform && null != _trans.gameObject.GetComponent<Entity>())
        {
            return;
        }

        UIWidget kPanel = _trans.GetComponent<UIWidget>();
        if (null != kPanel)
        {
            kPanel.depth += (_Index);
        }
        else
        {
            UISprite kSprite = _trans.GetComponent<UISprite>();
            if (null != kSprite)
            {
                kSprite.depth += (_Index);
            }
        }

        for (int i = 0; i < _trans.childCount; i++)
        {
            setDepth(_trans.GetChild(i), _Index);
        }
    }

    /// <summary>
    /// Hides the object, runs loadResouce as a coroutine and reactivates through finishLoadResouce
    /// once it ends.
    /// </summary>
    public virtual void startLoadResouce()
    {
        gameObject.SetActive(false);

        sFunction.ExecuteAfterCoroutine(loadResouce(), finishLoadResouce);
    }

    public virtual IEnumerator loadResouce()
    {
        // The default load waits one frame and does nothing else.
        yield return 0;
    }

    public virtual void finishLoadResouce()
    {
        gameObject.SetActive(true);
    }

    public void executeAfterCoroutine(IEnumerator coroutine, System.Action action)
    {
        StartCoroutine(executeAfterCoroutineActual(coroutine, action));
    }
    /// <summary>
    /// Runs the given coroutine as a nested coroutine, waits for it to finish, then invokes action
    /// if one was given.
    /// </summary>
    public IEnumerator executeAfterCoroutineActual(IEnumerator coroutine, System.Action action)
    {
        yield return StartCoroutine(coroutine);
        if (action != null)
        {
            action();
        }
    }

    /// <summary>
    /// Sets local z to |screenY + worldY| * 0.01, where screenY is the resolution height converted
    /// to world units; for example screenY 6.4 and world y -1.4 give z 0.05. The value comes from
    /// world y but is written to local z.
    /// </summary>
    public void yAxisSort()
    {
        Vector2 kScreen = sFunction.pixelToWorld(sValue.gResolutionWidth, sValue.gResolutionHeight);
        Vector3 kPos = transform.position;
        kPos.z = Mathf.Abs(kScreen.y + kPos.y) * .01f;
        Vector3 kLocalPos = transform.localPosition;
        kLocalPos.z = kPos.z;
        transform.localPosition = kLocalPos;
    }

    public void yAxisSort(float _offset)
    {
        Vector2 kScreen = sFunction.pixelToWorld(sValue.gResolutionWidth, sValue.gResolutionHeight);
        Vector3 kPos = transform.position;
        // Same as the overload above plus _offset; with the numbers above and offset 0.2, z
        // becomes 0.25.
        kPos.z = Mathf.Abs(kScreen.y + kPos.y) * .01f + _offset;
        Vector3 kLocalPos = transform.localPosition;
        kLocalPos.z = kPos.z;
        transform.localPosition = kLocalPos;
    }

    public void zAxisTop()
    {
        Vector3 kLocalPos = transform.localPosition;
        // Fixed local z of -9.99; zAxisLow uses +9.99, the opposite end of that range.
        kLocalPos.z = -9.99f;
        transform.localPosition = kLocalPos;
    }

    public void zAxisTop(float _offset)
    {
        Vector3 kLocalPos = transform.localPosition;
        // The offset moves the object back from the top value: offset 1 gives -8.99.
        kLocalPos.z = -(9.99f-_offset);
        transform.localPosition = kLocalPos;
    }

    public void zAxisLow()
    {
        Vector3 kLocalPos = transform.localPosition;
        kLocalPos.z = 9.99f;
        transform.localPosition = kLocalPos;
    }

    public void zAxisLow(float _offset)
    {
        Vector3 kLocalPos = transform.localPosition;
        // The offset moves further back from the low value: offset 1 gives 10.99.
        kLocalPos.z = 9.99f + _offset;
        transform.localPosition = kLocalPos;
    }

    /// <summary>
    /// Clears z in world space first, then in local space; when a parent has a non-zero z the two
    /// steps can leave different results.
    /// </summary>
    public void zAxisIdentity()
    {
        Vector3 kPos = transform.position;
        kPos.z = 0.0f;
        transform.position = kPos;

        Vector3 kLocalPos = transform.localPosition;
        kLocalPos.z = 0.0f;
        transform.localPosition = kLocalPos;
    }

    protected virtual void onLabelLoadFont()
    {

    }

    /// <summary>
    /// Returning false lets the caller treat the back press as not handled; subclasses return true
    /// when they consume it.
    /// </summary>
    public virtual bool onBackPressed()
    {
        return false;
    }

    /// <summary>
    /// Applies the z placement chosen by sortType; SortType.none matches no case and leaves z as it
    /// is.
    /// </summary>
    public void updateSort()
    {
        switch (sortType)
        {
            case SortType.low:
                {
                    zAxisLow();
                }
                break;
            case SortType.ysort:
                {
                    yAxisSort();
                }
                break;
            case SortType.top:
                {
                    zAxisTop();
                }
                break;
        }
    }

    public void updateSort(float _zOffset)
    {
        switch (sortType)
        {
            case SortType.low:
                {
                    zAxisLow(_zOffset);
                }
                break;
            case SortType.ysort:
                {
                    yAxisSort(_zOffset);
                }
                break;
            case SortType.top:
                {
                    zAxisTop(_zOffset);
                }
                break;
        }
    }

    public virtual void onResourceReady()
    {
    }

    public virtual void onUpdateFromLayer()
    {

    }

    public virtual void onLateUpdateFromLayer()
    {

    }

    /// <summary>
    /// Fills the material pool with ten new materials built from one shader looked up by name, so
    /// the first clones in onLoadMaterial can reuse them instead of allocating.
    /// </summary>
    void installMaterials()
    {
        for(int i=0; i<10; ++i)
        {
            Shader kShader = Shader.Find("CALRELIO/Transperancy Colored Spine");
            vMaterialQueue.push(new Material(kShader));
        }
    }

    /// <summary>
    /// Makes sure the renderer draws with materials owned by this entity, so later colour or
    /// property edits do not touch shared assets. Returns the renderer's clone list, or null for a
    /// null renderer.
    /// </summary>
    rennotia.Vector<Material> onLoadMaterial(Renderer _renderer)
    {
        if (null == _renderer)
        {
            return null;
        }

        rennotia.Vector<Material> contain = vRendererMaterials.get(_renderer);
        if (null == contain)
        {
            // First call for a renderer creates its empty clone list in the map.
            contain = vRendererMaterials.push(_renderer, new rennotia.Vector<Material>());
        }

        // A renderer with no material gets no clones; any old clones go back to the pool and the
        // list is emptied.
        if (null == _renderer.sharedMaterial)
        {
            vMaterialQueue.push(contain);
            contain.allRemove();

            return contain;
        }

        Material kMatrial = contain.get(0);
        // Clones are rebuilt only when the renderer's first shared material is no longer this
        // entity's first clone, for example after something assigned a new material; otherwise the
        // existing clones are reused unchanged.
        if (null == kMatrial || kMatrial.GetInstanceID() != _renderer.sharedMaterial.GetInstanceID())
        {
            // Old clones go back to the pool before new ones are made, so swapping materials
            // repeatedly recycles them rather than leaking.
            vMaterialQueue.push(contain);
            contain.allRemove();

            Material[] akMaterial = _renderer.sharedMaterials;
            for (int i = 0; i < akMaterial.Length; ++i)
            {
                Material material = akMaterial[i];
                if (null == material)
                {
                    continue;
                }

                // Uses a pooled material with the source's settings copied in when one is
                // available, and a new copy of the source when the pool yields none.
                Material cloneMaterial = popMaterial();
                if (null == cloneMaterial)
                {
                    cloneMaterial = new Material(material);
                }
                else
                {
                    sFunction.copyMaterial(material, cloneMaterial);
                }
                // Each non-null slot is replaced with its clone and recorded; null slots stay null
                // and are not recorded, so clone indices can differ from slot indices.
                akMaterial[i] = contain.push(cloneMaterial);
            }
            // Writes the array back, since the array read from sharedMaterials is a copy and
            // editing it alone does not change the renderer.
            _renderer.sharedMaterials = akMaterial;
        }

        return contain;
    }

    public Material popMaterial()
    {
        Material material = vMaterialQueue.frontPop();
        return material;
    }

    /// <summary>
    /// Moves every renderer's clones back into the pool, destroys every pooled material, then
    /// clears both collections; after this the renderers may still reference the destroyed clones.
    /// </summary>
    public void onRemoveMaterial()
    {
        Dictionary<Renderer, rennotia.Vector<Material>>.Enumerator iter = vRendererMaterials.enumerator;
        while (iter.MoveNext() == true)
        {
            rennotia.Vector<Material> contain = iter.Current.Value;
            vMaterialQueue.push(contain);
            contain.allRemove();
        }

        for(int i = 0; i < vMaterialQueue.count; ++i)
        {
            Destroy(vMaterialQueue.get(i));
        }
        vRendererMaterials.allRemove();
        vMaterialQueue.allRemove();
    }

    /// <summary>
    /// Re-collects nested entities, renderers, widgets and sprites from the current hierarchy; run
    /// again after the hierarchy changes so the setters and bounds see new children.
    /// </summary>
    protected void initShader()
    {
        vHaveEntities.allRemove();
        vAllRenderers.allRemove();
        vRenderers.allRemove();
        
        allLoadHaveEntity(transform, vHaveEntities);
        loadMonoBehavior<Renderer>(transform, vRenderers);
        allLoadMonoBehavior<Renderer>(transform, vAllRenderers);

        vAllWidgets.allRemove();
        vWidgets.allRemove();

        loadMonoBehavior<UIWidget>(transform, vWidgets);
        allLoadMonoBehavior<UIWidget>(transform, vAllWidgets);

        vAllSprites.allRemove();
        vSprites.allRemove();

        loadMonoBehavior<UISprite>(transform, vSprites);
        allLoadMonoBehavior<UISprite>(transform, vAllSprites);
    }

    /// <summary>
    /// Turns every renderer in the hierarchy, including those of nested entities, on or off, and
    /// sets this component's own enabled flag to match.
    /// </summary>
    public void onEnableRenderer(bool _isEnalbe)
    {
        for (int kLoop = 0; kLoop < (int)vAllRenderers.count; ++kLoop)
        {
            Renderer Render = vAllRenderers.get(kLoop);
            Render.enabled = _isEnalbe;
        }

        enabled = _isEnalbe;
    }

    /// <summary>
    /// Depth-first search that records a nested Entity and stops descending there; the root passes
    /// through because its identity matches this entity's.
    /// </summary>
    public void allLoadHaveEntity(Transform _trans, rennotia.Vector<Entity> _contain)
    {
        if (null == _trans)
        {
            return;
        }

        Entity kEntity = _trans.GetComponent<Entity>();
        if (null != kEntity && kEntity.identity != identity)
        {
            _contain.push(kEntity);
            return;
        }

        for (int kLoop = 0; kLoop < _trans.childCount; ++kLoop)
        {
            Transform kTransChild = _trans.GetChild(kLoop);
            allLoadHaveEntity(kTransChild, _contain);
        }
    }

    /// <summary>
    /// Collects only the component on _trans itself, not on its children.
    /// </summary>
    public void loadMonoBehavior<T>(Transform _trans, rennotia.Vector<T> _contain) where T : UnityEngine.Component
    {
        if (null == _trans)
        {
            return;
        }

        T t = _trans.GetComponent<T>();
        if (null != t)
        {
            _contain.push(t);
        }
    }

    /// <summary>
    /// Collects matches from _trans and every descendant, depth first, without stopping at nested
    /// entities; GetChild also visits inactive children.
    /// </summary>
    public void allLoadMonoBehavior<T>(Transform _trans, rennotia.Vector<T> _contain) where T : UnityEngine.Component
    {
        if (null == _trans)
        {
            return;
        }

        T t = _trans.GetComponent<T>();
        if (null != t)
        {
            _contain.push(t);
        }

        for (int kLoop = 0; kLoop < _trans.childCount; ++kLoop)
        {
            Transform kTransChild = _trans.GetChild(kLoop);
            allLoadMonoBehavior<T>(kTransChild, _contain);
        }
    }

    /// <summary>
    /// With _child false only this object's own widget and renderer are changed; with true the
    /// whole hierarchy is. Only alpha changes and RGB is kept; materials without a _Color property
    /// are skipped.
    /// </summary>
    public void setAlpha(float _alpha, bool _child)
    {
        if(false == _child)
        {
            for(int kLoop = 0; kLoop < vWidgets.count; ++kLoop)
            {
                UIWidget kWidget = vWidgets.get(kLoop);
                kWidget.alpha = _alpha;
            }

            for (int kLoop = 0; kLoop < vRenderers.count; ++kLoop)
            {
                Renderer kRender = vRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop = 0; iLoop < material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_Color"))
                        continue;

                    Color kColor = kMaterial.color;
                    kColor.a = _alpha;
                    kMaterial.color = kColor;
                }
            }
        }
        else
        {
            for (int kLoop = 0; kLoop < vAllWidgets.count; ++kLoop)
            {
                UIWidget kWidget = vAllWidgets.get(kLoop);
                kWidget.alpha = _alpha;
            }

            for (int kLoop = 0; kLoop < vAllRenderers.count; ++kLoop)
            {
                Renderer kRender = vAllRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop=0; iLoop<material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_Color"))
                        continue;

                    Color kColor = kMaterial.color;
                    kColor.a = _alpha;
                    kMaterial.color = kColor;
                }
            }
        }
    }

    /// <summary>
    /// Same scope rule as setAlpha, but replaces the whole colour, alpha included.
    /// </summary>
    public void setColor(Color _color, bool _child)
    {
        if(false == _child)
        {
            for(int kLoop = 0; kLoop < vWidgets.count; ++kLoop)
            {
                UIWidget kWidget = vWidgets.get(kLoop);
                kWidget.color = _color;
            }

            for (int kLoop = 0; kLoop < vRenderers.count; ++kLoop)
            {
                Renderer kRender = vRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop = 0; iLoop < material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_Color"))
                        continue;

                    kMaterial.color = _color;
                }
            }
        }
        else
        {
            for (int kLoop = 0; kLoop < vAllWidgets.count; ++kLoop)
            {
                UIWidget kWidget = vAllWidgets.get(kLoop);
                kWidget.color = _color;
            }

            for (int kLoop = 0; kLoop < vAllRenderers.count; ++kLoop)
            {
                Renderer kRender = vAllRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop = 0; iLoop < material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_Color"))
                        continue;

                    kMaterial.color = _color;
                }
            }
        }
    }

    /// <summary>
    /// Sprites first get the effect switched on and then receive the amount; renderer materials
    /// receive the value only when their shader has _EffectAmount.
    /// </summary>
    public void setGray(float _value, bool _child)
    {
        if (false == _child)
        {
            for (int kLoop = 0; kLoop < vSprites.count; ++kLoop)
            {
                UISprite kSprite = vSprites.get(kLoop);
                kSprite.GrayScale(true);
                kSprite.GrayScale(_value);
            }

            for (int kLoop = 0; kLoop < vRenderers.count; ++kLoop)
            {
                Renderer kRender = vRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop = 0; iLoop < material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_EffectAmount"))
                        continue;

                    kMaterial.SetFloat("_EffectAmount", _value);
                }
            }
        }
        else
        {
            for (int kLoop = 0; kLoop < vAllSprites.count; ++kLoop)
            {
                UISprite kSprite = vAllSprites.get(kLoop);
                kSprite.GrayScale(true);
                kSprite.GrayScale(_value);
            }

            for (int kLoop = 0; kLoop < vAllRenderers.count; ++kLoop)
            {
                Renderer kRender = vAllRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop = 0; iLoop < material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_EffectAmount"))
                        continue;

                    kMaterial.SetFloat("_EffectAmount", _value);
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as setGray, using the sprite Bright calls and the _Intensity material property.
    /// </summary>
    public void setIntensity(float _value, bool _child)
    {
        if (false == _child)
        {
            for (int kLoop = 0; kLoop < vSprites.count; ++kLoop)
            {
                UISprite kSprite = vSprites.get(kLoop);
                kSprite.Bright(true);
                kSprite.Bright(_value);
            }

            for (int kLoop = 0; kLoop < vRenderers.count; ++kLoop)
            {
                Renderer kRender = vRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop = 0; iLoop < material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_Intensity"))
                        continue;

                    kMaterial.SetFloat("_Intensity", _value);
                }
            }
        }
        else
        {
            for (int kLoop = 0; kLoop < vAllSprites.count; ++kLoop)
            {
                UISprite kSprite = vAllSprites.get(kLoop);
                kSprite.Bright(true);
                kSprite.Bright(_value);
            }

            for (int kLoop = 0; kLoop < vAllRenderers.count; ++kLoop)
            {
                Renderer kRender = vAllRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop = 0; iLoop < material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_Intensity"))
                        continue;

                    kMaterial.SetFloat("_Intensity", _value);
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as setGray, using the sprite K2Light calls and the _K2Light material property.
    /// </summary>
    public void setWhite(float _value, bool _child)
    {
        if (false == _child)
        {
            for (int kLoop = 0; kLoop < vSprites.count; ++kLoop)
            {
                UISprite kSprite = vSprites.get(kLoop);
                kSprite.K2Light(true);
                kSprite.K2Light(_value);
            }

            for (int kLoop = 0; kLoop < vRenderers.count; ++kLoop)
            {
                Renderer kRender = vRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop = 0; iLoop < material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_K2Light"))
                        continue;

                    kMaterial.SetFloat("_K2Light", _value);
                }
            }
        }
        else
        {
            for (int kLoop = 0; kLoop < vAllSprites.count; ++kLoop)
            {
                UISprite kSprite = vAllSprites.get(kLoop);
                kSprite.K2Light(true);
                kSprite.K2Light(_value);
            }

            for (int kLoop = 0; kLoop < vAllRenderers.count; ++kLoop)
            {
                Renderer kRender = vAllRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop = 0; iLoop < material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_K2Light"))
                        continue;

                    kMaterial.SetFloat("_K2Light", _value);
                }
            }
        }
    }

    /// <summary>
    /// Renderer materials get _K2Reverse, while sprites receive the same K2Light calls as in
    /// setWhite.
    /// </summary>
    public void setReverse(float _value, bool _child)
    {
        if (false == _child)
        {
            for (int kLoop = 0; kLoop < vSprites.count; ++kLoop)
            {
                UISprite kSprite = vSprites.get(kLoop);
                kSprite.K2Light(true);
                kSprite.K2Light(_value);
            }

            for (int kLoop = 0; kLoop < vRenderers.count; ++kLoop)
            {
                Renderer kRender = vRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop = 0; iLoop < material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_K2Reverse"))
                        continue;

                    kMaterial.SetFloat("_K2Reverse", _value);
                }
            }
        }
        else
        {
            for (int kLoop = 0; kLoop < vAllSprites.count; ++kLoop)
            {
                UISprite kSprite = vAllSprites.get(kLoop);
                kSprite.K2Light(true);
                kSprite.K2Light(_value);
            }

            for (int kLoop = 0; kLoop < vAllRenderers.count; ++kLoop)
            {
                Renderer kRender = vAllRenderers.get(kLoop);
                rennotia.Vector<Material> material = onLoadMaterial(kRender);
                for (int iLoop = 0; iLoop < material.count; ++iLoop)
                {
                    Material kMaterial = material.get(iLoop);
                    if (null == kMaterial)
                        continue;

                    if (false == kMaterial.HasProperty("_K2Reverse"))
                        continue;

                    kMaterial.SetFloat("_K2Reverse", _value);
                }
            }
        }
    }

    /// <summary>
    /// A renderer counts as visible only if it is non-null, its own GameObject is active
    /// (activeSelf, ignoring parents), it is enabled and it has at least one material slot; a
    /// SpriteRenderer must also have a sprite assigned.
    /// </summary>
    public bool isRenderView(Renderer _renderer)
    {
        if (null == _renderer)
            return false;

        if (false == _renderer.gameObject.activeSelf)
            return false;

        if (false == _renderer.enabled)
            return false;

        if (_renderer.sharedMaterials.Length == 0)
            return false;

        SpriteRenderer kSprite = _renderer as SpriteRenderer;
        if (null != kSprite)
            return (null != kSprite.sprite);

        return true;
    }

    /// <summary> 이벤트 초기화 </summary>
    public void initTouchRegistry()
    {
        for (int i = 0; i < vTouchRegistries.count; ++i)
            TouchMgr.instance.removeRegistry(vTouchRegistries.get(i));

        vTouchRegistries.allRemove();
    }

    /// <summary> 이벤트 파괴 </summary>
    public void destroyTouchRegistry()
    {
        for (int i=0; i<vTouchRegistries.count; ++i)
            TouchMgr.instance.removeRegistry(vTouchRegistries.get(i));

        vTouchRegistries.allRemove();
    }

    /// <summary> 이벤트 등록 </summary>
    public void pushTouchRegistry(GameObject _target, TouchMgr.ITouchEvent _caller)
    {
        TouchMgr.TouchRegistry kRegistry = TouchMgr.instance.pushRegistry(_target, _caller);
        vTouchRegistries.push(kRegistry);
    }

    public virtual void OnClick()
    {

    }

    public virtual void OnDoubleClick()
    {
        
    }

    public virtual void OnSelect(bool Value)
    {

    }

    public virtual void OnHover(bool Value)
    {

    }

    public virtual void OnPress(bool Value)
    {

    }

    public virtual void OnDrag(Vector2 Value)
    {

    }

    public virtual void OnInput(string Value)
    {
        
    }

    public virtual void OnKey(KeyCode Value)
    {
        
    }

    public virtual void OnPress(KeyCode Value)
    {
        
    }

    public virtual void OnScroll(float Value)
    {
        
    }

    public virtual void OnTooltip(bool Value)
    {
        
    }

    public virtual void OnActivate(bool Value)
    {
        
    }

    public virtual void OnSubmit()
    {
        
    }

    public virtual void OnFinished()
    {
        
    }

    public virtual void Dispose()
    {
        
    }
}
/// <summary>
/// Lightweight entity whose Awake skips component collection, touch reset, material pooling and
/// deactivation, so its collections stay empty and it remains active after Awake.
/// </summary>
public class EntityDump : Entity
{
    public EntityDump()
    {

    }

    #region Override
    public override void Awake()
    {
        // Only the layer type and init run here; with empty renderer lists, the setLayer call
        // inside init changes nothing.
        vLayerType = sFunction.layerToLayerType(gameObject.layer);
        init();
    }

    public override void Update()
    {
        base.Update();
    }
    #endregion

    #region Method
    public override void init()
    {
        base.init();
        // Set after base.init, so the type is still unset while LayerMgr.push and pushGameData
        // run.
        vType = define.EntityType.dump;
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
        // Unlike the base, entering a layer shifts this hierarchy's NGUI depths by the instance's
        // depth value instead of activating the object; each call adds the amount again.
        setDepth(this.transform, vDepthSort);
    }
    /// <summary>
    /// Leaving a layer does nothing here, so the object is neither hidden nor reset.
    /// </summary>
    public override void outLayer()
    {
    }
    public override void setLayer()
    {
        base.setLayer();
    }
    #endregion


}
