// Stand-in for UnityEngine.AssetBundle: a bundle is a text file of "name: text" lines whose assets come back as TextAssets.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> vAssets = new Dictionary<string, Object>();

        internal static AssetBundle fromBytes(byte[] bytes, string name)
        {
            AssetBundle bundle = new AssetBundle();
            bundle.name = name;
            foreach (string line in Encoding.UTF8.GetString(bytes).Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon <= 0) continue;
                string key = line.Substring(0, colon).Trim();
                bundle.vAssets[key] = new TextAsset(line.Substring(colon + 1).Trim()) { name = key };
            }
            return bundle;
        }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { return new AssetBundleCreateRequest(fromBytes(binary, "memory")); }
        public static AssetBundle LoadFromMemory(byte[] binary) { return fromBytes(binary, "memory"); }

        public Object mainAsset { get { foreach (Object o in vAssets.Values) return o; return null; } }
        public bool Contains(string name) { return vAssets.ContainsKey(name); }
        public string[] GetAllAssetNames() { return new List<string>(vAssets.Keys).ToArray(); }
        public Object LoadAsset(string name) { Object o; return vAssets.TryGetValue(name, out o) ? o : null; }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name) as T; }
        public Object Load(string name) { return LoadAsset(name); }
        public Object[] LoadAllAssets() { return new List<Object>(vAssets.Values).ToArray(); }
        /// <summary>
        /// The argument is ignored: loaded assets stay usable either way, unlike Unity, where true
        /// destroys them.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { vAssets.Clear(); vDestroyed = true; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        /// <summary>
        /// Done as soon as it is made, unlike Unity, where the load finishes on a later frame.
        /// </summary>
        internal AssetBundleCreateRequest(AssetBundle bundle) { assetBundle = bundle; isDone = true; }
        public AssetBundle assetBundle { get; private set; }
    }

    public class TextAsset : Object
    {
        public TextAsset() : this(string.Empty) { }
        public TextAsset(string text) { this.text = text; bytes = Encoding.UTF8.GetBytes(text); }
        public string text { get; private set; }
        public byte[] bytes { get; private set; }
    }
}
