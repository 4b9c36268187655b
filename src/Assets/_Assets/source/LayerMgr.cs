/*
 * Builds the scene's layer hierarchy from a prefab, owns the world and UI cameras, and routes
 * entities into six layers through deferred push and remove queues. Awake loads the prefab and
 * creates the layers, then starts a coroutine that each frame applies queued removals before
 * queued pushes and updates every layer. LateUpdate applies removals again, runs each layer's late
 * update and handles the back key. Each entity entering or leaving a layer, and the final release
 * of the UI event lock, recomputes which layers each UI camera sends input events to. The
 * getEntityList queries merge layer contents with the pending queues and write into one shared
 * buffer.
 */
using define;
using global;
using rennotia;
using UnityEngine;

public partial class LayerMgr : SingletonObject<LayerMgr>, IUnityBehaviour
{
    /// <summary>
    /// Instance of the common layer prefab; vLayerUIRoot and vLayerWorld are its children, found by
    /// name in loadLayer.
    /// </summary>
    protected GameObject vRootLayer;
    protected GameObject vLayerUIRoot;
    protected GameObject vLayerWorld;
    /// <summary>
    /// Child GameObjects named Camera under the world and UI roots; the camera properties below
    /// read their components from these.
    /// </summary>
    protected GameObject vCameraWorld;
    protected GameObject vCameraUI;
    /// <summary>
    /// Waiting indicator shown while the UI event lock is held; it is null when none is shown and
    /// is reset once the last lock is released.
    /// </summary>
    protected GameObject vLoading;

    /// <summary>
    /// Cached UICamera components, filled on the first read of uiWorldCamera and uiCameraUI.
    /// </summary>
    protected UICamera vUICameraWorld;
    protected UICamera vUICameraUI;

    protected bool vIsSceneLoadFinish { get; set; }

    /// <summary>
    /// Calls GetComponent on every access instead of caching, so it needs loadLayer to have run.
    /// </summary>
    public UIRoot p_RootUI { get { return vLayerUIRoot.GetComponent<UIRoot>(); } }
    /// <summary>
    /// Returns null until loadLayer has found the world camera; after that it fetches the Camera
    /// component on every read.
    /// </summary>
    public Camera p_WorldCamera
    {
        get
        {
            if (null == vCameraWorld)
            {
                return null;
            }
            else
            {
                return vCameraWorld.GetComponent<Camera>();
            }
        }
    }
    /// <summary>
    /// Looks up the UICamera once and caches it. The lookup dereferences vCameraWorld, so
    /// setWorldUIEvent checks that for null before reading this.
    /// </summary>
    public UICamera uiWorldCamera
    {
        get
        {
            if (null == vUICameraWorld)
            {
                vUICameraWorld = vCameraWorld.GetComponent<UICamera>();
                return vUICameraWorld;
            }
            else
            {
                return vUICameraWorld;
            }
        }
    }
    public Camera p_UICamera
    {
        get
        {
            if (null == vCameraUI)
            {
                return null;
            }
            else
            {
                return vCameraUI.GetComponent<Camera>();
            }
        }
    }
    /// <summary>
    /// Same caching as uiWorldCamera, for the UI camera; setUIEvent checks vCameraUI before reading
    /// it.
    /// </summary>
    public UICamera uiCameraUI
    {
        get
        {
            if (null == vUICameraUI)
            {
                vUICameraUI = vCameraUI.GetComponent<UICamera>();
                return vUICameraUI;
            }
            else
            {
                return vUICameraUI;
            }
        }
    }
    // layer
    private MapSafe<LayerType, Layer> vLayerContain;
    /// <summary>
    /// Scratch list reused by topUICheck and lockUIEvent to build the layer set passed to
    /// setWorldUIEvent and setUIEvent; it is cleared before each use.
    /// </summary>
    private Vector<LayerType> vLayerTypes = new Vector<LayerType>();
    // event lock
    private MapSafe<ulong, Vector<object>> vRegisterEventLock = new MapSafe<ulong, Vector<object>>();

    /// <summary>
    /// Audio listeners on the UI and world cameras, handed to SoundMgr when the layers load.
    /// </summary>
    private AudioListener vUIAudio;
    private AudioListener vWorldAudio;

    public LayerMgr()
    {

    }
    /// <summary>
    /// The layer coroutine must start after init. Unity runs a coroutine up to its first yield
    /// inside StartCoroutine, so its first tick already walks vLayerContain and the registry
    /// queues.
    /// </summary>
    public virtual void Awake()
    {
        init();

        StartCoroutine(onLayerUpdate());
    }
    public virtual void OnDestroy()
    {
    }
    public virtual void Start()
    {

    }
    public virtual void Update()
    {
    }
    /// <summary>
    /// Removals queued during Update and the coroutine are applied before the layers' late update,
    /// so entities removed this frame are already out of their layers. Queued pushes wait for the
    /// coroutine's next tick. The back key is checked last, against the settled layers.
    /// </summary>
    public virtual void LateUpdate()
    {
        unRegistryUpdate();
        layerLateUpdate();
        onBackPress();
    }
    private System.Collections.IEnumerator onRegistryUpdate()
    {
        while (true)
        {
            registryUpdate();

            yield return null;
        }
    }
    private System.Collections.IEnumerator onUnRegistryUpdate()
    {
        while (true)
        {
            unRegistryUpdate();

            yield return null;
        }
    }
    /// <summary>
    /// Started in Awake. Each frame it applies pending registry changes, removals first, then
    /// updates every layer.
    /// </summary>
    private System.Collections.IEnumerator onLayerUpdate()
    {
        while (true)
        {
            transMoveUpdate();
            layerUpdate();

            yield return null;
        }
    }
    private System.Collections.IEnumerator onLateUpdate()
    {
        while (true)
        {
            layerLateUpdate();

            yield return null;
        }
    }
    public virtual void OnEnable()
    {
    }
    public virtual void OnDisable()
    {
    }
    public override void OnApplicationFocus(bool _FocusStatus)
    {
        base.OnApplicationFocus(_FocusStatus);
    }
    public override void OnApplicationPause(bool _PauseStatus)
    {
        base.OnApplicationPause(_PauseStatus);
    }
    public override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
    }

    /// <summary>
    /// Equality comparer for the layer map: it compares LayerType values directly and hashes by
    /// their integer value, so each layer type is one distinct key.
    /// </summary>
    public struct EnumComparer : System.Collections.Generic.IEqualityComparer<LayerType>
    {
        public bool Equals(LayerType x, LayerType y)
        {
            return x == y;
        }
        public int GetHashCode(LayerType obj)
        {
            return (int)obj;
        }
    }
}
public partial class LayerMgr//Layer
{
    /// <summary>
    /// Loads the common layer prefab, which must have children named layeruiroot and layerworld,
    /// each with a child named Camera. A missing child makes Find return null and the .gameObject
    /// access throw. The method then sizes the orthographic world camera, sets the UI root's manual
    /// height to the configured resolution height, and gives both audio listeners to SoundMgr.
    /// </summary>
    private void loadLayer()
    {
        vRootLayer = AssetsMgr.instance.loadPrefabResouce<GameObject>("common",
            "common", "layer", false);
        vLayerUIRoot = vRootLayer.transform.Find("layeruiroot").gameObject;
        vLayerWorld = vRootLayer.transform.Find("layerworld").gameObject;

        vCameraWorld = vLayerWorld.transform.Find("Camera").gameObject;
        vCameraUI = vLayerUIRoot.transform.Find("Camera").gameObject;

        var _WorldCamera = vCameraWorld.GetComponent<Camera>();
        _WorldCamera.orthographicSize = @global.sFunction.getCameraWorldSize();

        var _RootUI = vLayerUIRoot.GetComponent<UIRoot>();
        _RootUI.manualHeight = @global.sValue.gResolutionHeight;

        vUIAudio = vCameraUI.gameObject.GetComponent<AudioListener>();
        vWorldAudio = vCameraWorld.gameObject.GetComponent<AudioListener>();

        SoundMgr.instance.loadInfo(vUIAudio, vWorldAudio);
    }
    /// <summary>
    /// The layer roots must exist before the layers are built: tile, field and fieldui are created
    /// under the world root, and ui, highui and topui under the UI root.
    /// </summary>
    private void init()
    {
        vIsSceneLoadFinish = false;

        loadLayer();

        initRegistry();

        vLayerContain = new MapSafe<LayerType, Layer>(new EnumComparer());
        vLayerContain.push(LayerType.tile, new LayerTile(vLayerWorld));
        vLayerContain.push(LayerType.field, new LayerField(vLayerWorld));
        vLayerContain.push(LayerType.fieldui, new LayerFieldUI(vLayerWorld));
        vLayerContain.push(LayerType.ui, new LayerUI(vLayerUIRoot));
        vLayerContain.push(LayerType.highui, new LayerHighUI(vLayerUIRoot));
        vLayerContain.push(LayerType.topui, new LayerTopUI(vLayerUIRoot));
    }
    /// <summary>
    /// The registry queues are dropped first. Then every layer is destroyed, and the map is emptied
    /// and released. After this the queues are null, which registryUpdate and unRegistryUpdate
    /// check for.
    /// </summary>
    private void destroy()
    {
        destroyRegistry();

        var _Layers = vLayerContain.vContainPtr;
        var _Enumerator = _Layers.GetEnumerator();
        while (_Enumerator.MoveNext())
        {
            _Enumerator.Current.Value.destroy();
        }

        vLayerContain.allRemove();

        vLayerContain = null;

        vLoading = null;
    }

    /// <summary>
    /// Flushes queued pushes into their layers and queued removals out of them before clearing, so
    /// nothing pending enters a layer after it has been cleared. Here pushes run before removals,
    /// the reverse of transMoveUpdate.
    /// </summary>
    public void allRemoveResource()
    {

        registryUpdate();
        unRegistryUpdate();

        var _Layers = vLayerContain.vContainPtr;
        var _Enumerator = _Layers.GetEnumerator();
        while (_Enumerator.MoveNext())
        {
            _Enumerator.Current.Value.clear();
        }
    }

    /// <summary>
    /// enterObject and the getEntityList overloads treat a null result as no layer of that type.
    /// </summary>
    public Layer getLayer(LayerType _type)
    {
        return vLayerContain.get(_type);
    }
    public void layerUpdate()
    {
        var _Enumerator = vLayerContain.enumerator;
        while (_Enumerator.MoveNext())
        {
            _Enumerator.Current.Value.layerUpdate();
        }
    }
    public void layerLateUpdate()
    {
        var _Enumerator = vLayerContain.enumerator;
        while (_Enumerator.MoveNext())
        {
            _Enumerator.Current.Value.layerLateUpdate();
        }
    }
    // layer
    private void topUICheck()
    {
        // Decides which layers receive input. While the UI event lock is held, both cameras get an
        // empty mask. With no top UI entity, the world camera serves tile, field and fieldui and
        // the UI camera serves ui, highui and topui. While any top UI entity is present, the world
        // gets nothing and only topui stays reachable. This runs after each layer entry or exit
        // and when the last lock is released.
        if (p_EventLock)
        {
            vLayerTypes.allRemove();
            setWorldUIEvent(vLayerTypes);
            setUIEvent(vLayerTypes);
        }
        else
        {
            var _TopUI = vLayerContain.get(LayerType.topui) as LayerTopUI;
            // An entity in the top UI layer acts as a modal here, cutting input to the world and
            // to the lower UI layers.
            if (_TopUI.isEmpty())
            {
                vLayerTypes.allRemove();
                vLayerTypes.push(LayerType.tile);
                vLayerTypes.push(LayerType.field);
                vLayerTypes.push(LayerType.fieldui);
                setWorldUIEvent(vLayerTypes);
                vLayerTypes.allRemove();
                vLayerTypes.push(LayerType.ui);
                vLayerTypes.push(LayerType.highui);
                vLayerTypes.push(LayerType.topui);
                setUIEvent(vLayerTypes);
            }
            else
            {
                vLayerTypes.allRemove();
                setWorldUIEvent(vLayerTypes);
                vLayerTypes.allRemove();
                vLayerTypes.push(LayerType.topui);
                setUIEvent(vLayerTypes);
            }
        }
    }

    /// <summary>
    /// Builds a bit mask with one bit per Unity layer index from sFunction.layerTypeToLayer and
    /// sets it as the world UICamera's event receiver mask; an empty list gives 0, so no world
    /// layer gets events.
    /// </summary>
    private void setWorldUIEvent(Vector<LayerType> _Types)
    {
        // Before loadLayer, or when the camera has no UICamera, it returns and leaves the previous
        // mask in place.
        if (null == vCameraWorld)
        {
            return;
        }
        var _UI = uiWorldCamera;
        if (null == _UI)
        {
            return;
        }
        var _EventReceiverMask = 0;
        for (var i = 0; i < _Types.count; i++)
        {
            var _LayerType = _Types.get(i);
            // For example, if tile mapped to layer 8 and field to layer 9, the loop would give 256
            // | 512 = 768.
            int _Layer = 1 << sFunction.layerTypeToLayer(_LayerType);
            _EventReceiverMask |= _Layer;
        }

        _UI.eventReceiverMask = _EventReceiverMask;
    }
    /// <summary>
    /// Same mask construction as setWorldUIEvent, applied to the UI camera.
    /// </summary>
    private void setUIEvent(Vector<LayerType> _Types)
    {
        if (null == vCameraUI)
        {
            return;
        }
        var _UI = uiCameraUI;
        if (null == _UI)
        {
            return;
        }

        var _EventReceiverMask = 0;
        for (var i = 0; i < _Types.count; i++)
        {
            var _LayerType = _Types.get(i);
            int _Layer = 1 << sFunction.layerTypeToLayer(_LayerType);
            _EventReceiverMask |= _Layer;
        }

        _UI.eventReceiverMask = _EventReceiverMask;
    }

    /// <summary>
    /// Locked while any identity bucket exists. The unlock methods delete a bucket as soon as it
    /// empties, so an empty map means unlocked.
    /// </summary>
    public bool p_EventLock
    {
        get
        {
            return !(vRegisterEventLock.count == 0);
        }
    }
    /// <summary>
    /// Only the change from unlocked to locked mutes both cameras and loads the waiting indicator;
    /// later locks just add their holder. Holders are grouped by their identity value, so distinct
    /// objects with equal identity share one bucket. The lock holds until every bucket is emptied.
    /// </summary>
    public void lockUIEvent(IIdentity _identity)
    {
        if (!p_EventLock)
        {
            vLayerTypes.allRemove();
            setWorldUIEvent(vLayerTypes);
            setUIEvent(vLayerTypes);

            loadWaiting();
        }

        var _collections = vRegisterEventLock.get(_identity.identity);
        if (null == _collections)
        {
            _collections = vRegisterEventLock.push(_identity.identity, new Vector<object>());
        }
        _collections.push(_identity);
    }
    /// <summary>
    /// Holders passed as plain objects all share the bucket keyed ulong.MaxValue, which an
    /// IIdentity whose identity equals that value would also join.
    /// </summary>
    public void lockUIEvent(object _identity)
    {
        if (!p_EventLock)
        {
            vLayerTypes.allRemove();
            setWorldUIEvent(vLayerTypes);
            setUIEvent(vLayerTypes);

            loadWaiting();
        }

        var _collections = vRegisterEventLock.get(ulong.MaxValue);
        if (null == _collections)
        {
            _collections = vRegisterEventLock.push(ulong.MaxValue, new Vector<object>());
        }
        _collections.push(_identity);
    }
    /// <summary>
    /// Releases one holder and drops its bucket once it is empty. If other holders remain, the lock
    /// stays and nothing else changes. On the final release the waiting indicator is removed and
    /// topUICheck restores the masks for the current layers.
    /// </summary>
    public void unLockUIEvent(IIdentity _identity)
    {
        var _collections = vRegisterEventLock.get(_identity.identity);
        if (null != _collections)
        {
            _collections.remove(_identity);
        }
        if ((null != _collections) &&
            (0 == _collections.count))
        {

            vRegisterEventLock.remove(_identity.identity);
        }
        if (p_EventLock)
        {
            return;
        }

        // An indicator without a parent is queued for removal and destroyed at once; a parented
        // one is only queued for removal, which deactivates it. If it has no Entity component,
        // remove receives null and does nothing, leaving only the Destroy.
        if (null != vLoading)
        {
            if (null == vLoading.transform.parent)
            {
                remove(vLoading.GetComponent<Entity>());
                GameObject.Destroy(vLoading);
            }
            else
            {
                remove(vLoading.GetComponent<Entity>());
            }
        }

        vLoading = null;

        topUICheck();
    }
    public void unLockUIEvent(object _identity)
    {
        var _collections = vRegisterEventLock.get(ulong.MaxValue);
        if (null != _collections)
        {
            _collections.remove(_identity);
        }
        if (null != _collections)
        {
            if (0 == _collections.count)
            {
                vRegisterEventLock.remove(ulong.MaxValue);
            }
        }
        else
        {
            vRegisterEventLock.remove(ulong.MaxValue);
        }
        if (p_EventLock)
        {
            return;
        }
        if (null != vLoading)
        {
            if (null == vLoading.transform.parent)
            {
                remove(vLoading.GetComponent<Entity>());
                GameObject.Destroy(vLoading);
            }
            else
            {
                remove(vLoading.GetComponent<Entity>());
            }
        }

        vLoading = null;

        topUICheck();
    }
    /// <summary>
    /// Loads the waiting prefab only when none is held, so repeated calls keep the first instance.
    /// </summary>
    public void loadWaiting()
    {
        if (null == vLoading)
        {
            vLoading = AssetsMgr.instance.loadPrefabResouce<GameObject>("common",
            string.Empty, "waiting", false);
        }
    }
}
//registry
public partial class LayerMgr//Registry
{
    /// <summary>
    /// Entities waiting to enter or leave their layers. push and remove only queue them; the flush
    /// methods below apply the queues.
    /// </summary>
    protected Vector<Entity> vPushRegistryContain = new Vector<Entity>(100);
    protected Vector<Entity> vRemoveRegistryContain = new Vector<Entity>(100);

    public void initRegistry()
    {

    }
    public void destroyRegistry()
    {
        vPushRegistryContain.allRemove();
        vPushRegistryContain = null;
        vRemoveRegistryContain.allRemove();
        vRemoveRegistryContain = null;
    }
    /// <summary>
    /// Queues the entity to join the layer named by its p_LayerType at the next flush; a null
    /// entity is ignored.
    /// </summary>
    public void push(Entity _Registry)
    {
        if (null == _Registry)
        {
            return;
        }

        if (isRegistry(_Registry))
        {
            vPushRegistryContain.push(_Registry);
        }
    }
    /// <summary>
    /// Deactivates the GameObject at once, but the entity leaves its layer only at the next flush.
    /// Dropping it from the push queue means an entity pushed and removed before a flush never
    /// enters its layer.
    /// </summary>
    public void remove(Entity _Registry)
    {
        if (null != _Registry)
        {
            _Registry.gameObject.SetActive(false);
        }

        if (isRegistry(_Registry))
        {
            vPushRegistryContain.remove(_Registry);
            vRemoveRegistryContain.push(_Registry);
        }
    }
    /// <summary>
    /// Leaves the layer immediately and recomputes the event masks, instead of waiting for the next
    /// flush.
    /// </summary>
    public void removeNow(Entity _Registry)
    {
        if (null != _Registry)
        {
            _Registry.gameObject.SetActive(false);
        }

        if (isRegistry(_Registry))
        {
            outObject(_Registry);
        }
    }
    /// <summary>
    /// Queues removal of every entity of that type, including ones still waiting to enter. The list
    /// is the shared query buffer, and remove does not touch it while this loop walks it.
    /// </summary>
    public void remove(EntityType _type)
    {
        var _Entitys = getEntityList(_type);
        for (var i = 0; i < _Entitys.count; i++)
        {
            remove(_Entitys.get(i));
        }
    }
    /// <summary>
    /// Applies queued removals before queued pushes. Each outObject or enterObject call also reruns
    /// topUICheck, so the masks reflect every single change.
    /// </summary>
    private void transMoveUpdate()
    {
        if (vRemoveRegistryContain.count != 0)
        {
            for (var i = 0; i < vRemoveRegistryContain.count; i++)
            {
                var _Registry = vRemoveRegistryContain.get(i);
                outObject(_Registry);
            }
            vRemoveRegistryContain.allRemove();
        }
        if (vPushRegistryContain.count != 0)
        {
            for (var i = 0; i < vPushRegistryContain.count; i++)
            {
                var _Registry = vPushRegistryContain.get(i);
                enterObject(_Registry);
            }
            vPushRegistryContain.allRemove();
        }
    }
    /// <summary>
    /// The null check lets this run after destroyRegistry has released the queues.
    /// </summary>
    private void registryUpdate()
    {
        if (vPushRegistryContain != null)
        {
            for (var i = 0; i < vPushRegistryContain.count; i++)
            {
                var _Registry = vPushRegistryContain.get(i);
                enterObject(_Registry);
            }
            vPushRegistryContain.allRemove();
        }
    }
    private void unRegistryUpdate()
    {
        if (vRemoveRegistryContain != null)
        {
            for (var i = 0; i < vRemoveRegistryContain.count; i++)
            {
                var _Registry = vRemoveRegistryContain.get(i);
                outObject(_Registry);
            }
            vRemoveRegistryContain.allRemove();
        }
    }

    protected virtual bool isRegistry(IIdentity _Registry)
    {
        return null != (_Registry as Entity);
    }
    /// <summary>
    /// An entity whose layer type has no layer is dropped without error. topUICheck runs in every
    /// case, so adding the first top UI entity cuts world and lower UI input at once.
    /// </summary>
    protected virtual void enterObject(Entity _Registry)
    {
        if (null != _Registry)
        {
            var _Layer = getLayer(_Registry.p_LayerType);
            if (null != _Layer)
            {
                _Layer.push(_Registry);
            }
        }
        topUICheck();
    }
    /// <summary>
    /// Removing the last top UI entity restores input to the world and the other UI layers through
    /// topUICheck.
    /// </summary>
    protected virtual void outObject(Entity _Registry)
    {
        if (null != _Registry)
        {
            var _Layer = getLayer(_Registry.p_LayerType);
            _Layer.remove(_Registry);
        }
        topUICheck();
    }
}
// entity collect
public partial class LayerMgr
{
    /// <summary>
    /// Shared result buffer for every getEntityList overload. Each call clears and refills it, so a
    /// caller must finish with a result, or copy it, before the next query.
    /// </summary>
    protected Vector<Entity> vEntityCollects = new Vector<Entity>(200);
    /// <summary>
    /// Returns the entities of a type as they will be after the next flush: layer contents plus
    /// queued pushes, minus queued removals. For example, if a layer holds A and B of the type, C
    /// is queued to enter and B is queued to leave, the result is A, C.
    /// </summary>
    public Vector<Entity> getEntityList(EntityType _type)
    {
        vEntityCollects.allRemove();
        var _Result = vEntityCollects;
        var _Layers = vLayerContain.enumerator;
        while (_Layers.MoveNext())
        {
            var _Layer = _Layers.Current.Value;
            _Layer.getEntityList(_type, ref _Result);
        }

        var _Pushs = vPushRegistryContain.enumerator;
        while (_Pushs.MoveNext())
        {
            var _Registry = _Pushs.Current;
            var _Entity = _Registry as Entity;
            if (null == _Entity)
            {
                continue;
            }
            if (_Entity.p_Type == _type)
            {
                _Result.push(_Entity);
            }
        }

        var _Removes = vRemoveRegistryContain.enumerator;
        while (_Removes.MoveNext())
        {
            var _Registry = _Removes.Current;
            var _Entity = _Registry as Entity;
            if (null == _Entity)
            {
                continue;
            }
            if (_Entity.p_Type == _type)
            {
                _Result.remove(_Entity);
            }
        }
        return _Result;
    }
    /// <summary>
    /// Same merge, limited to one layer, with queued entities matched by p_LayerType; an unknown
    /// layer gives an empty list.
    /// </summary>
    public Vector<Entity> getEntityList(LayerType _layer, EntityType _type)
    {
        vEntityCollects.allRemove();
        var _Result = vEntityCollects;

        var _LayerParent = getLayer(_layer);
        if (null == _LayerParent)
        {
            return vEntityCollects;
        }

        _LayerParent.getEntityList(_type, ref _Result);

        var _Pushs = vPushRegistryContain.enumerator;
        while (_Pushs.MoveNext())
        {
            var _Registry = _Pushs.Current;
            var _Entity = _Registry as Entity;
            if (null == _Entity)
            {
                continue;
            }
            if (_Entity.p_LayerType != _LayerParent.p_Type)
            {
                continue;
            }
            if (_Entity.p_Type == _type)
            {
                _Result.push(_Entity);
            }
        }

        var _Removes = vRemoveRegistryContain.enumerator;
        while (_Removes.MoveNext())
        {
            var _Registry = _Removes.Current;
            var _Entity = _Registry as Entity;
            if (null == _Entity)
            {
                continue;
            }
            if (_Entity.p_LayerType != _LayerParent.p_Type)
            {
                continue;
            }
            if (_Entity.p_Type == _type)
            {
                _Result.remove(_Entity);
            }
        }
        return _Result;
    }
    /// <summary>
    /// Every entity of a layer regardless of type, merged with the queues the same way. An unknown
    /// layer still collects queued entities aimed at it.
    /// </summary>
    public Vector<Entity> getEntityList(LayerType _type)
    {
        vEntityCollects.allRemove();
        var _Result = vEntityCollects;

        var _Layer = getLayer(_type);
        if (null != _Layer)
        {
            _Layer.getEntityList(ref _Result);
        }

        var _Pushs = vPushRegistryContain.enumerator;
        while (_Pushs.MoveNext())
        {
            var _Registry = _Pushs.Current;
            var _Entity = _Registry as Entity;
            if (null == _Entity)
            {
                continue;
            }
            if (_Entity.p_LayerType == _type)
            {
                _Result.push(_Entity);
            }
        }

        var _Removes = vRemoveRegistryContain.enumerator;
        while (_Removes.MoveNext())
        {
            var _Registry = _Removes.Current;
            var _Entity = _Registry as Entity;
            if (null == _Entity)
            {
                continue;
            }
            if (_Entity.p_LayerType == _type)
            {
                _Result.remove(_Entity);
            }
        }
        return _Result;
    }
}
public partial class LayerMgr//播放背景音乐
{
    public void playBGMFromUI(AudioSource _soundsource)
    {
    }
    public void playBGMFromWorld(AudioSource _soundsource)
    {
    }
}
public partial class LayerMgr//Android
{
    /// <summary>
    /// Comparer reused for every sort in onBackPress; the order it gives decides which UI is asked
    /// first.
    /// </summary>
    private IEntitySort vEntitySort = new IEntitySort();
    /// <summary>
    /// On Android and in the Windows editor, the Escape key, which Unity also reports for the
    /// Android back button, is offered to UI entities from topui down through highui to ui. Within
    /// a layer the sorted entities are asked in order, skipping inactive or unparented ones. The
    /// first whose onBackPressed returns true consumes the press.
    /// </summary>
    private void onBackPress()
    {
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Sorting reorders the shared buffer in place. The next getEntityList call
                // overwrites it, so each layer is fetched only after the previous loop has
                // finished with it.
                var _EntityTopUIs = getEntityList(define.LayerType.topui) as Vector<Entity>;
                _EntityTopUIs.sort(vEntitySort);
                if (_EntityTopUIs.count != 0)
                {
                    for (int i = 0; i < _EntityTopUIs.count; ++i)
                    {
                        var _Entity = _EntityTopUIs.get(i);
                        if (_Entity.gameObject.activeSelf &&
                            null != _Entity.gameObject.transform.parent)
                        {
                            if (_Entity.onBackPressed())
                            {
                                return;
                            }
                        }
                    }
                }

                var _EntityHighUIs = getEntityList(define.LayerType.highui) as Vector<Entity>;
                _EntityHighUIs.sort(vEntitySort);
                if (_EntityHighUIs.count != 0)
                {
                    for (int i = 0; i < _EntityHighUIs.count; ++i)
                    {
                        var _Entity = _EntityHighUIs.get(i);
                        if (_Entity.gameObject.activeSelf &&
                            null != _Entity.gameObject.transform.parent)
                        {
                            if (_Entity.onBackPressed())
                            {
                                return;
                            }
                        }
                    }
                }

                var _EntityUIs = getEntityList(define.LayerType.ui) as Vector<Entity>;
                _EntityUIs.sort(vEntitySort);
                if (_EntityUIs.count != 0)
                {
                    for (int i = 0; i < _EntityUIs.count; ++i)
                    {
                        var _Entity = _EntityUIs.get(i);
                        if (_Entity.gameObject.activeSelf &&
                            null != _Entity.gameObject.transform.parent)
                        {
                            if (_Entity.onBackPressed())
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
}
