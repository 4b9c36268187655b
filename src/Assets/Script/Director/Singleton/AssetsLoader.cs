/*
 * Stores assets for one category under string codes; each asset holds a Unity object, a plain
 * object, or both. The loadData and loadAll overloads fill the store from a bundle, from Resources
 * by path, or from a byte buffer. The getters and clone read assets back by code and give null for
 * an unknown code or a missing Unity object.
 */
using UnityEngine;
using rennotia;

//----------------------------------------------------------------------------------------------------
// the assets of one category by code: prefabs and art from Resources, bundles, and raw buffers
//----------------------------------------------------------------------------------------------------
public class AssetsLoader
{
    /// <summary>
    /// vUnityObject holds the loaded asset or the bundle's main asset; vSystemObject holds the
    /// bundle itself or a raw buffer.
    /// </summary>
    public class Asset
    {
        public string vCode = string.Empty;
        public Object vUnityObject = null;
        public object vSystemObject = null;
    }

    private string vCategory = string.Empty;
    private string vPath = string.Empty;
    private Map<string, Asset> vAssets = new Map<string, Asset>();

    public AssetsLoader(string _category, string _path)
    {
        vCategory = _category;
        vPath = _path;
    }

    public void destroy()
    {
        vAssets.allRemove();
    }

    // Resources path of a code: the loader's path, else its category, then the code
    string resourcePath(string _path, string _code)
    {
        // For example, with category "Hero" and an empty loader path, resourcePath(null, "a1")
        // gives "Hero/a1" and resourcePath("Ui", "a1") gives "Ui/a1"; with all three empty it is
        // just "a1".
        string kFolder = !string.IsNullOrEmpty(_path) ? _path : (!string.IsNullOrEmpty(vPath) ? vPath : vCategory);
        return string.IsNullOrEmpty(kFolder) ? _code : kFolder + "/" + _code;
    }

    Asset push(string _code, Object _unity, object _system)
    {
        Asset kAsset = new Asset();
        kAsset.vCode = _code;
        kAsset.vUnityObject = _unity;
        kAsset.vSystemObject = _system;
        return vAssets.push(_code, kAsset);
    }

    public Asset getAsset(string _code) { return vAssets.get(_code); }
    public bool isExist(string _code) { return vAssets.isExist(_code); }
    public void removeAsset(string _code) { vAssets.remove(_code); }
    public void eraseAsset(string _code) { vAssets.remove(_code); }

    public void loadData(string _code, AssetBundle _bundle)
    {
        push(_code, _bundle.mainAsset, _bundle);
    }

    public void loadData(string _path, string _code)
    {
        // Resources.Load gives null for a path it cannot find, yet the code is still stored, so
        // isExist is true while clone returns null.
        push(_code, Resources.Load(resourcePath(_path, _code)), null);
    }

    public void loadData(string _code, byte[] _buffer)
    {
        push(_code, null, _buffer);
    }

    public void loadAll<T>(string _path, string _textureName, string _code) where T : Object
    {
        // The asset is looked up by texture name when one is given, but it is stored under the
        // code.
        push(_code, Resources.Load<T>(resourcePath(_path, string.IsNullOrEmpty(_textureName) ? _code : _textureName)), null);
    }

    public T clone<T>(string _code) where T : Object
    {
        Asset kAsset = vAssets.get(_code);
        if (null == kAsset || null == kAsset.vUnityObject)
            return null;
        // Each call makes a new copy; the as cast yields null when the copy is not a T.
        return Object.Instantiate(kAsset.vUnityObject) as T;
    }

    public Object getUnityObject(string _code)
    {
        Asset kAsset = vAssets.get(_code);
        return null == kAsset ? null : kAsset.vUnityObject;
    }

    public object getSystemObject(string _code)
    {
        Asset kAsset = vAssets.get(_code);
        return null == kAsset ? null : kAsset.vSystemObject;
    }

    public T getComponent<T>(string _code) where T : Component
    {
        GameObject kObject = getUnityObject(_code) as GameObject;
        // Reads the component from the stored asset itself, not from a clone.
        return null == kObject ? null : kObject.GetComponent<T>();
    }
}
