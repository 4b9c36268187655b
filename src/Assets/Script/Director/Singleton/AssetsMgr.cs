/*
 * Caches loaded assets in AssetsLoader objects keyed by category, each holding entries keyed by
 * code. Prefabs and sprites load on demand through the push helpers, which either keep the loader
 * in the map or hand back a transient one. Bundle and buffer files load in batches:
 * onBeginBundleResouce starts a per-frame coroutine, the onLoad calls queue requests for it,
 * getLoadBundleResouceProgress reports progress, and onFinishBundleResouce stops it once the queue
 * is empty. Static helpers read files, bundles and text through WWW, either as coroutines with
 * callbacks or by spinning until done.
 */
using System;
using System.Collections;
using UnityEngine;
using rennotia;

public class AssetsMgr : SingletonObject<AssetsMgr>, IUnityBehaviour {

    /// <summary>
    /// Category-to-loader map. init creates it on Awake and destroy sets it to null, after which
    /// the push helpers return null.
    /// </summary>
    protected Map<string, AssetsLoader> _AssetsContain;

    /// <summary>
    /// Seconds accumulated by recycleCoroutine since its last unload.
    /// </summary>
    float vClearTime;
    /// <summary>
    /// Batch progress from 0 to 1. The loading coroutine writes it and getLoadBundleResouceProgress
    /// reads it.
    /// </summary>
    float vProgress;

    /// <summary>
    /// Pending batch requests, each a five-slot array of path, category, code, type and root file
    /// name.
    /// </summary>
    Vector<string[]> vLoadContain = new Vector<string[]>();
    /// <summary>
    /// Category-then-code index of requests made since the last finish. It only stops the same pair
    /// being queued twice, and onFinishBundleResouce clears it.
    /// </summary>
    Map<string, Map<string, string[]>> vLoadBundleResouces = new Map<string, Map<string, string[]>>();

    public AssetsMgr() {
    }

    public virtual void Awake() {
        init();
    }

    public virtual void OnDestroy() {

    }

    public virtual void Start() {


    }

    public virtual void Update() {

    }

    public virtual void LateUpdate() {

    }

    public virtual void OnEnable() {

    }

    public virtual void OnDisable() {

    }

    public override void OnApplicationFocus(bool _FocusStatus) {
        base.OnApplicationFocus(_FocusStatus);

    }
    public override void OnApplicationPause(bool _PauseStatus) {
        base.OnApplicationPause(_PauseStatus);

    }
    public override void OnApplicationQuit() {
        base.OnApplicationQuit();

    }

    public Map<string, AssetsLoader> AssetsContain {
        get {
            return _AssetsContain;
        }
    }

    protected void init() {

        _AssetsContain = new Map<string, AssetsLoader>();

    }

    protected void destroy() {
        // Pops loaders one at a time until the map has none left, destroying each.
        for (var kmap = AssetsContain.frontPop(); kmap != null; kmap = null, kmap = AssetsContain.frontPop()) {
            kmap.destroy();
        }

        _AssetsContain.allRemove();
        _AssetsContain = null;

    }

    public AssetsLoader getAssetsLoader(string aCategory) {

        return AssetsContain.get(aCategory);
    }

    /// <summary>
    /// Gives null when the category has no loader; a missing code is left to the loader to answer.
    /// </summary>
    public AssetsLoader.Asset getAssets(string aCategory, string aCode) {

        AssetsLoader kAssetsLoader = AssetsContain.get(aCategory);

        if (null == kAssetsLoader) {
            return null;
        }

        return kAssetsLoader.getAsset(aCode);

    }

    /// <summary>
    /// Used for bundle requests. A new loader is registered in the map at once and the bundle is
    /// loaded into it under the code. A null bundle or a null map gives null.
    /// </summary>
    private AssetsLoader pushAssetsLoader(string aPath, string Category, string Code, AssetBundle _bundle) {

        if (null == _bundle) {
            return null;
        }

        if (_AssetsContain != null) {
            AssetsLoader kAssetsLoader = _AssetsContain.get(Category);

            if (null == kAssetsLoader) {
                kAssetsLoader = AssetsContain.push(Category, new AssetsLoader(Category, aPath));
            }

            kAssetsLoader.loadData(Code, _bundle);
            return kAssetsLoader;
        }

        return null;
    }

    /// <summary>
    /// With caching, a code already loaded returns the loader untouched, and a newly made loader is
    /// stored in the map. Without caching, the code is removed and loaded again, and a loader made
    /// here is returned without being stored, so it lives only while the caller holds it. A loader
    /// already in the map is reused either way.
    /// </summary>
    private AssetsLoader pushPrefabLoader(string aPath, string Category, string Code, bool isCashing) {

        if (_AssetsContain != null) {
            AssetsLoader kAssetsLoader = _AssetsContain.get(Category);

            if (null == kAssetsLoader) {
                kAssetsLoader = new AssetsLoader(Category, aPath);
            }

            if (isCashing) {
                if (kAssetsLoader.isExist(Code)) {
                    return kAssetsLoader;
                }
                kAssetsLoader.loadData(aPath, Code);

            } else {

                if (kAssetsLoader.isExist(Code)) {
                    kAssetsLoader.removeAsset(Code);
                }

                kAssetsLoader.loadData(aPath, Code);
            }

            if (isCashing && !AssetsContain.isExist(Category)) {
                AssetsContain.push(Category, kAssetsLoader);
            }

            return kAssetsLoader;

        }

        return null;
    }

    /// <summary>
    /// Same caching rules as the prefab loader, but loads every Sprite from the texture named by
    /// _textureName under the code.
    /// </summary>
    private AssetsLoader pushSpriteLoader(string aPath, string Category, string Code, string _textureName, bool isCashing) {

        if (_AssetsContain != null) {
            AssetsLoader kAssetsLoader = _AssetsContain.get(Category);

            if (null == kAssetsLoader) {
                kAssetsLoader = new AssetsLoader(Category, aPath);
            }

            if (isCashing) {
                if (kAssetsLoader.isExist(Code)) {
                    return kAssetsLoader;
                }
                kAssetsLoader.loadAll<Sprite>(aPath, _textureName, Code);

            } else {

                if (kAssetsLoader.isExist(Code)) {
                    kAssetsLoader.removeAsset(Code);
                }

                kAssetsLoader.loadAll<Sprite>(aPath, _textureName, Code);
            }

            if (isCashing && !AssetsContain.isExist(Category)) {
                AssetsContain.push(Category, kAssetsLoader);
            }

            return kAssetsLoader;
        }

        return null;
    }

    /// <summary>
    /// A buffer always replaces an existing entry under the code, and the loader always ends up
    /// stored in the map.
    /// </summary>
    private AssetsLoader pushBufferLoader(string aPath, string Category, string Code, byte[] _buffer) {

        if (_AssetsContain != null) {
            AssetsLoader kAssetsLoader = _AssetsContain.get(Category);

            if (null == kAssetsLoader) {
                kAssetsLoader = new AssetsLoader(Category, aPath);
            }

            if (kAssetsLoader.isExist(Code)) {
                kAssetsLoader.removeAsset(Code);
            }

            kAssetsLoader.loadData(Code, _buffer);

            if (!AssetsContain.isExist(Category)) {
                AssetsContain.push(Category, kAssetsLoader);
            }

            return kAssetsLoader;
        }

        return null;
    }

    /// <summary>
    /// Always reloads the code from aPath and stores the loader, whatever was loaded before.
    /// </summary>
    private AssetsLoader pushPrefabLoader(string aPath, string Category, string Code, byte[] _buffer) {

        if (_AssetsContain != null) {
            AssetsLoader kAssetsLoader = _AssetsContain.get(Category);

            if (null == kAssetsLoader) {
                kAssetsLoader = new AssetsLoader(Category, aPath);
            }

            if (kAssetsLoader.isExist(Code)) {
                kAssetsLoader.removeAsset(Code);
            }

            kAssetsLoader.loadData(aPath, Code);

            if (!AssetsContain.isExist(Category)) {
                AssetsContain.push(Category, kAssetsLoader);
            }

            return kAssetsLoader;
        }

        return null;
    }

    /// <summary>
    /// Destroys the loader before dropping it from the map.
    /// </summary>
    public void removeAssetsLoader(string aCategory) {
        AssetsLoader kAssetsLoader = getAssetsLoader(aCategory);

        if (kAssetsLoader != null) {

            kAssetsLoader.destroy();
            AssetsContain.remove(aCategory);
        }
    }

    public void removeAssetsLoader(string aCategory, string aCode) {
        AssetsLoader kAssetsLoader = getAssetsLoader(aCategory);

        if (kAssetsLoader != null) {
            kAssetsLoader.removeAsset(aCode);
        }
    }

    /// <summary>
    /// Removes the category from the map without destroying the loader, so its contents stay with
    /// whoever still holds it.
    /// </summary>
    public void eraseAssetsLoader(string aCategory) {
        AssetsLoader kAssetsLoader = getAssetsLoader(aCategory);

        if (kAssetsLoader != null) {
            AssetsContain.remove(aCategory);
        }
    }

    public void eraseAssets(string aCategory, string aCode) {
        AssetsLoader kAssetsLoader = getAssetsLoader(aCategory);

        if (kAssetsLoader != null) {
            kAssetsLoader.eraseAsset(aCode);
        }
    }

    /// <summary>
    /// Destroys every loader and empties the map. It then asks Unity to unload unreferenced assets
    /// and forces a garbage collection, blocking until pending finalizers have run.
    /// </summary>
    public void clear() {

        var kContain = AssetsContain.enumerator;
        while (kContain.MoveNext()) {
            AssetsLoader kLoader = kContain.Current.Value;
            kLoader.destroy();
            kLoader = null;
        }

        this._AssetsContain.allRemove();

        Resources.UnloadUnusedAssets();
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    /// <summary>
    /// Does the same release as clear, but spread over several frames. Yielding on
    /// UnloadUnusedAssets waits until that operation finishes before the collection runs.
    /// </summary>
    public IEnumerator clearCoroutine() {

        var kContain = AssetsContain.enumerator;
        while (kContain.MoveNext()) {
            AssetsLoader kLoader = kContain.Current.Value;
            kLoader.destroy();
            kLoader = null;
        }

        this._AssetsContain.allRemove();

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return Resources.UnloadUnusedAssets();
        yield return new WaitForEndOfFrame();

        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    /// <summary>
    /// Unloads unused assets about once a second while running. Leftover time is dropped: 0.98 s
    /// plus a 0.03 s frame crosses the limit and resets to 0, not 0.01.
    /// </summary>
    IEnumerator recycleCoroutine() {
        while (true) {
            this.vClearTime += Time.deltaTime;
            if (this.vClearTime > 1.0f) {
                this.vClearTime = 0.0f;
                yield return Resources.UnloadUnusedAssets();
            }
            yield return null;
        }
    }


    /// <summary>
    /// Starts the batch coroutine only while the queue is empty, so call it before queueing
    /// requests. With requests already queued it returns false and starts nothing.
    /// </summary>
    public bool onBeginBundleResouce() {

        if (vLoadContain.count > 0) {
            return false;
        }

        vProgress = 0.0f;
        this.StartCoroutine("loadBundleResouce");

        return true;
    }


    /// <summary>
    /// Only category and code are checked; path, type and root file are ignored, so a second
    /// request for the same pair with another type is dropped.
    /// </summary>
    bool isExistBundleResouce(string _path, string _category, string _code, string _type, string _rootFile) {
        var kCategories = vLoadBundleResouces.get(_category);
        if (null == kCategories) {
            return false;
        }


        var kCodes = kCategories.get(_code);
        if (null == kCodes) {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Records the pair for duplicate checks and appends the request array to the pending queue.
    /// </summary>
    void pushLoadBundleResouce(string _category, string _code, string[] _values) {
        var kCategories = vLoadBundleResouces.get(_category);
        if (null == kCategories) {
            kCategories = vLoadBundleResouces.push(_category, new Map<string, string[]>());
        }

        kCategories.push(_code, _values);

        vLoadContain.push(_values);
    }

    public void onLoadBundleResouce(string _path, string _category, string _code) {

        if (isExistBundleResouce(_path, _category, _code, string.Empty, string.Empty)) {
            return;
        }

        // Slot 4 stays null here; only sprite requests read it.
        string[] kArray = new string[5];
        kArray[0] = _path;
        kArray[1] = _category;
        kArray[2] = _code;
        // The type string picks the branch in loadBundleResouce: bundle, buffer, prefab or sprite.
        // Any other type loads nothing but still counts toward progress.
        kArray[3] = "bundle";

        pushLoadBundleResouce(_category, _code, kArray);

    }


    public void onLoadResouce(string _path, string _category, string _code, string _type) {
        if (isExistBundleResouce(_path, _category, _code, _type, string.Empty)) {
            return;
        }

        string[] kArray = new string[5];
        kArray[0] = _path;
        kArray[1] = _category;
        kArray[2] = _code;
        kArray[3] = _type;

        pushLoadBundleResouce(_category, _code, kArray);
    }

    public void onLoadResouce(string _path, string _category, string _code, string _type, string _rootFile) {
        if (isExistBundleResouce(_path, _category, _code, _type, _rootFile)) {
            return;
        }

        string[] kArray = new string[5];
        kArray[0] = _path;
        kArray[1] = _category;
        kArray[2] = _code;
        kArray[3] = _type;
        kArray[4] = _rootFile;

        pushLoadBundleResouce(_category, _code, kArray);

    }

    /// <summary>
    /// Returns true only once the coroutine has emptied the queue. It then stops the coroutine,
    /// sets progress to 1 and clears the duplicate index so the same pairs can be queued again.
    /// </summary>
    public bool onFinishBundleResouce() {

        if (vLoadContain.count <= 0) {
            this.StopCoroutine("loadBundleResouce");

            vProgress = 1.0f;
            vLoadContain.allRemove();
            vLoadBundleResouces.allRemove();

            return true;
        }

        return false;
    }


    /// <summary>
    /// Each frame it works through every queued request, then empties the queue and sets progress
    /// to 1. Requests queued during a yield are appended and still reached, because the loop
    /// re-reads the count.
    /// </summary>
    IEnumerator loadBundleResouce() {
        while (true) {

            for (int i = 0; i < vLoadContain.count; i++) {
                string[] kArray = vLoadContain.get(i);
                string _path = kArray[0];
                string _category = kArray[1];
                string _code = kArray[2];
                string _type = kArray[3];
                string _RootFile = kArray[4];


                if (_type.Equals("bundle") || _type.Equals("buffer")) {

                    byte[] kBuffer = @global.sFunction.getFileBuffer(_path, _category, _code);
                    // A missing or empty file skips the request without updating progress. The
                    // entry is still removed with the rest, and its pair stays in the duplicate
                    // index until finish.
                    if (null == kBuffer || kBuffer.Length <= 0) {
                        continue;
                    }

                    if (_type.Equals("bundle")) {

                        // Bundle files are decompressed before Unity loads them from memory;
                        // buffer files are stored as read.
                        byte[] kUnCompressBuffer = utillity.Compress.unCompression(kBuffer);
                        AssetBundleCreateRequest bundleRequest = AssetBundle.LoadFromMemoryAsync(kUnCompressBuffer);
                        while (!bundleRequest.isDone) {
                            yield return null;
                        }
                        if (null != bundleRequest && null != bundleRequest.assetBundle) {

                            pushAssetsLoader(_path, _category, _code, bundleRequest.assetBundle);
                        }
                    } else if (_type.Equals("buffer")) {

                        pushBufferLoader(_path, _category, _code, kBuffer);
                    }


                } else if (_type.Equals("prefab")) {

                    pushPrefabLoader(_path, _category, _code, true);

                } else if (_type.Equals("sprite")) {

                    pushSpriteLoader(_path, _category, _code, _RootFile, true);
                }

                // Progress is items done over the current count, so the third of four gives 0.75.
                vProgress = ((i + 1) / (float)vLoadContain.count);
            }

            vLoadContain.allRemove();
            vProgress = 1.0f;

            yield return null;
        }
    }

    public float getLoadBundleResouceProgress() {
        return vProgress;
    }



    //        PREFAB LOAD RESOUCES        //
    public T loadPrefabResouce<T>(string aPath, string Category, string Code, bool isCashing = false) where T : UnityEngine.Object {
        // Returns a clone of the prefab, so the caller owns the copy; null if no loader could be
        // made.
        AssetsLoader kAssets = pushPrefabLoader(aPath, Category, Code, isCashing);

        if (null == kAssets) {
            return null;
        }
        return kAssets.clone<T>(Code);
    }

    public T loadPrefabResouceWithoutClone<T>(string aPath, string Category, string Code, bool isCashing) where T : UnityEngine.Object {
        AssetsLoader kAssets = pushPrefabLoader(aPath, Category, Code, isCashing);

        if (null == kAssets) {
            return null;
        }
        // Returns the stored object itself rather than a clone, or null if it is not of type T.
        return kAssets.getUnityObject(Code) as T;
    }


    public T loadAssetResource<T>(string Category, string Code)
        where T : UnityEngine.Object {
        // Looks up an existing category only. Nothing is loaded here, so a category not yet loaded
        // gives null.
        AssetsLoader kAssets = getAssetsLoader(Category);

        if (null == kAssets) {
            return null;
        }

        return kAssets.clone<T>(Code);
    }

    public T loadAssetResourceWithoutClone<T>(string Category, string Code) where T : UnityEngine.Object {
        AssetsLoader kAssets = getAssetsLoader(Category);

        if (null == kAssets) {
            return null;
        }

        return kAssets.getUnityObject(Code) as T;
    }


    //        ASSET LOAD RESOUCES        //

    public T getAssetResource<T>(string Category, string Code)
        where T : UnityEngine.Object {
        AssetsLoader kAssets = getAssetsLoader(Category);

        if (null == kAssets) {
            return null;
        }

        return kAssets.getUnityObject(Code) as T;
    }

    public object getAssetSystemResource(string Category, string Code) {
        AssetsLoader kAssets = getAssetsLoader(Category);

        if (null == kAssets) {
            return null;
        }

        return kAssets.getSystemObject(Code);
    }


    //        PREFAB LOAD COMPONENT        //
    public T getPrefabComponet<T>(string aPath, string Category, string Code, bool isCashing) where T : UnityEngine.Component {
        // Loads the prefab under the same caching rules, then reads component T from it.
        AssetsLoader kAssets = pushPrefabLoader(aPath, Category, Code, isCashing);

        if (null == kAssets) {
            return null;
        }

        return kAssets.getComponent<T>(Code);
    }




    //        BUNDLE RESOUCES            //
    protected static IEnumerator loadBundleFromBuffer(string _path, string _category, string _code, Action<string, string, UnityEngine.AssetBundle> _action) {
        // Without a file buffer the coroutine ends without calling the action. Otherwise the
        // action runs even when the bundle failed to load and is null.
        byte[] kBuffer = @global.sFunction.getFileBuffer(_path, _category, _code);
        if (null == kBuffer || kBuffer.Length <= 0) {
            yield break;
        }

        byte[] kUnCompressBuffer = utillity.Compress.unCompression(kBuffer);
        AssetBundleCreateRequest bundleRequest = AssetBundle.LoadFromMemoryAsync(kUnCompressBuffer);

        while (!bundleRequest.isDone) {
            yield return null;
        }
        if (null != _action) {
            _action(_category, _code, bundleRequest.assetBundle);
        }
    }

    protected static IEnumerator loadBundleFromWWW(string aBundle, Action<AssetBundle> _action) {

        // Only local files are accepted; a missing file ends the coroutine with no callback.
        if (!System.IO.File.Exists(aBundle)) {
            yield break;
        }


        using (var kWWW = new WWW(aBundle)) {

            // The error is checked before and after the download, and any error ends without a
            // callback. The using block disposes the request on every exit.
            if (string.IsNullOrEmpty(kWWW.error)) {

                kWWW.threadPriority = ThreadPriority.High;
                yield return kWWW;

                if (!string.IsNullOrEmpty(kWWW.error)) {
                    yield break;
                }

                if (null != _action) {
                    _action.Invoke(kWWW.assetBundle);
                }
            }
        }
    }

    protected static IEnumerator loadBundleFromWWW(string aBundle, string _code, Action<AssetBundle> _action) {

        // Same flow as the overload above: a missing file or any error ends with no callback.
        if (!System.IO.File.Exists(aBundle)) {
            yield break;
        }

        using (var kWWW = new WWW(aBundle)) {

            if (string.IsNullOrEmpty(kWWW.error)) {

                kWWW.threadPriority = ThreadPriority.High;
                yield return kWWW;

                if (!string.IsNullOrEmpty(kWWW.error)) {
                    yield break;
                }

                if (null != _action) {
                    _action.Invoke(kWWW.assetBundle);
                }

            }
        }
    }

    /// <summary>
    /// Blocks the calling thread, giving up its time slice each pass, until the request finishes.
    /// It returns null for a missing file or any error.
    /// </summary>
    public static AssetBundle loadBundle(string aPath) {

        if (System.IO.File.Exists(aPath)) {
            using (WWW kWWW = new WWW(aPath)) {

                if (string.IsNullOrEmpty(kWWW.error)) {

                    kWWW.threadPriority = ThreadPriority.High;

                    while (!kWWW.isDone) {
                        System.Threading.Thread.Sleep(0);
                    }

                    if (!string.IsNullOrEmpty(kWWW.error)) {
                        return null;
                    }

                    UnityEngine.AssetBundle kAssetBundle = kWWW.assetBundle;

                    kWWW.Dispose();

                    return kAssetBundle;
                }
            }
        }
        return null;
    }

    public static IEnumerator loadBundle(string aPath, Action<UnityEngine.AssetBundle> _Caller) {

        // A missing file or a starting error still answers the callback, with null; a null
        // callback is never invoked.
        if (System.IO.File.Exists(aPath) && _Caller != null) {
            using (WWW kWWW = new WWW(aPath)) {

                if (string.IsNullOrEmpty(kWWW.error)) {


                    kWWW.threadPriority = ThreadPriority.High;



                    while (!kWWW.isDone) {
                        yield return kWWW;
                    }

                    UnityEngine.AssetBundle kAssetBundle = kWWW.assetBundle;


                    // The bundle is unloaded with Unload(false) as soon as the callback returns,
                    // so the callback must take what it needs during the call; objects already
                    // loaded from it are kept.
                    _Caller.Invoke(kAssetBundle);

                    if (null != kAssetBundle) {
                        kAssetBundle.Unload(false);
                    }

                    kWWW.Dispose();
                } else {
                    _Caller.Invoke(null);
                }
            }
        } else {
            if (null != _Caller) {
                _Caller.Invoke(null);
            }
        }
    }

    public static IEnumerator loadText(string aName, Action<string> _Caller) {
        string kPath = string.Empty;

        // Names are resolved under the StreamingAssets folder, joined with a forward slash.
        kPath = Application.streamingAssetsPath + "/" + aName;
        WWW kWWW = new WWW(kPath);

        while (!kWWW.isDone) {
            yield return 0;
        }

        // The text is passed on even when the request failed.
        _Caller.Invoke(kWWW.text);
    }

    public static IEnumerator loadBuffer(string aName, Action<byte[]> _Caller) {
        string kPath = string.Empty;
        kPath = Application.streamingAssetsPath + "/" + aName;

        WWW kWWW = new WWW(kPath);

        while (!kWWW.isDone) {
            yield return kWWW;
        }

        // On any error the callback receives null instead of bytes.
        if (kWWW.error == null) {
            _Caller.Invoke(kWWW.bytes);
        } else {
            _Caller.Invoke(null);
        }
    }

    /// <summary>
    /// aPath is requested as given; aName is only passed back so the callback can tell results
    /// apart.
    /// </summary>
    public static IEnumerator loadBuffer(string aName, string aPath, Action<string, byte[]> _Caller) {



        string kPath = aPath;
        WWW kWWW = new WWW(kPath);

        while (!kWWW.isDone) {
            yield return kWWW;
        }

        if (kWWW.error == null) {
            _Caller.Invoke(aName, kWWW.bytes);
        } else {
            _Caller.Invoke(aName, null);
        }
    }

    public static IEnumerator loadPathBuffer(string aPath, Action<byte[]> _Caller) {

        string kPath = aPath;
        WWW kWWW = new WWW(kPath);

        while (!kWWW.isDone) {
            yield return kWWW;
        }

        if (kWWW.error == null) {
            _Caller.Invoke(kWWW.bytes);
        } else {
            _Caller.Invoke(null);
        }
    }


    /// <summary>
    /// Spins on the calling thread until the request is done and returns null on error; the using
    /// block disposes the request.
    /// </summary>
    public static string loadText(string aName) {
        string kPath = string.Empty;

        kPath = Application.streamingAssetsPath + "/" + aName;
        string kResult = null;

        using (WWW kWWW = new WWW(kPath)) {
            while (!kWWW.isDone)
                continue;
            if (kWWW.error == null) {
                kResult = kWWW.text;
            }
        }

        return kResult;
    }

    /// <summary>
    /// Byte version of the synchronous loadText: it spins until done and returns null on error.
    /// </summary>
    public static byte[] loadBuffer(string aName) {
        string kPath = string.Empty;

        kPath = Application.streamingAssetsPath + "/" + aName;


        byte[] kResult = null;

        using (WWW kWWW = new WWW(kPath)) {
            while (!kWWW.isDone)
                continue;
            if (kWWW.error == null) {
                kResult = kWWW.bytes;
            }
        }

        return kResult;
    }

}
