// Stand-in for UnityEngine.Resources: a prefab is a text file <path>.prefab under Resources/ beside the program;
// art and sound come back as blank placeholders named after their path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> gPrefabs = new Dictionary<string, GameObject>();

        public static string root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>
        /// Where nothing is found, Unity returns null quietly. This stub logs an error for
        /// GameObject and Component loads. For other types except TextAsset, it returns a new blank
        /// instance even when no asset exists.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = loadPrefab(path);
                if (prefab != null) return typeof(Component).IsAssignableFrom(type) ? (Object)prefab.GetComponent(type) : prefab;
                if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                {
                    Debug.LogError("Resources.Load: no prefab '" + path + "'");
                    return null;
                }
            }
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                // Only these three extensions are read here, while Unity also imports other text
                // files, such as .xml, .csv or .html, as TextAsset.
                foreach (string ext in new[] { ".txt", ".bytes", ".json" })
                    if (File.Exists(Path.Combine(root, path + ext))) return new TextAsset(File.ReadAllText(Path.Combine(root, path + ext))) { name = Path.GetFileName(path) };
                if (type == typeof(TextAsset)) return null;
            }
            Type t = type != typeof(Object) ? type : untypedArt(path);
            if (t == null)
            {
                Debug.LogError("Resources.Load: no prefab '" + path + "'");
                return null;
            }
            Object blank = placeholder(t);
            if (blank != null) blank.name = Path.GetFileName(path);
            return blank;
        }
        /// <summary>
        /// Unity's LoadAll returns every asset in the folder or file at the path. This stub returns
        /// a one-element array holding whatever Load gives, null included.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { return new[] { Load<T>(path) }; }
        public static Object[] LoadAll(string path, Type type) { return new[] { Load(path, type) }; }
        /// <summary>
        /// Nothing is unloaded here, unlike Unity, which frees assets no longer referenced; the
        /// returned operation does no work.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
        /// <summary>
        /// The body is empty, where Unity would unload the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object asset) { }

        // what an untyped load finds where no prefab file stands: sounds under sounds/, Spine data under a numbered name
        static Type untypedArt(string path)
        {
            if (path.StartsWith("sounds/")) return typeof(AudioClip);
            string file = Path.GetFileName(path);
            if (file.Length > 0 && file.TrimStart('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length == 0) return typeof(Spine.Unity.SkeletonDataAsset);
            return null;
        }

        static Object placeholder(Type t)
        {
            // Textures come back as blank 64 by 64 images rather than the imported art Unity would
            // load.
            if (t == typeof(Texture2D) || t == typeof(Texture)) return new Texture2D(64, 64);
            if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
            return (Object)Activator.CreateInstance(t);
        }

        static GameObject loadPrefab(string path)
        {
            GameObject prefab;
            if (gPrefabs.TryGetValue(path, out prefab)) return prefab;
            string file = Path.Combine(root, path + ".prefab");
            if (!File.Exists(file)) return null;
            prefab = Prefab.build(File.ReadAllLines(file), path);
            gPrefabs[path] = prefab;
            return prefab;
        }
    }

    // builds a prefab from its text: "name: Component, Component, field[N], list=object.method[(self|object)], field="text", @layer, inactive",
    // two spaces of indent a level
    internal static class Prefab
    {
        static readonly Dictionary<string, Type> gTypes = new Dictionary<string, Type>();

        internal static GameObject build(string[] lines, string path)
        {
            GameObject root = null;
            List<GameObject> stack = new List<GameObject>();
            Dictionary<GameObject, List<string>> arrays = new Dictionary<GameObject, List<string>>();
            List<KeyValuePair<GameObject, string>> links = new List<KeyValuePair<GameObject, string>>();
            foreach (string raw in lines)
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int depth = (raw.Length - raw.TrimStart(' ').Length) / 2;
                string line = raw.Trim();
                int colon = line.IndexOf(':');
                string name = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                GameObject go = new GameObject(name, true);
                go.vIsAsset = true;
                arrays[go] = new List<string>();
                if (colon >= 0)
                    foreach (string part in line.Substring(colon + 1).Split(','))
                    {
                        string item = part.Trim();
                        if (item.Length == 0) continue;
                        if (item == "inactive") { go.vActiveSelf = false; continue; }
                        if (item.StartsWith("@")) { go.layer = LayerMask.NameToLayer(item.Substring(1)); continue; }
                        if (item.Contains("=")) { links.Add(new KeyValuePair<GameObject, string>(go, item)); continue; }
                        if (item.Contains("[")) { arrays[go].Add(item); continue; }
                        Type type = find(item);
                        if (type == null) throw new InvalidDataException(path + ".prefab: no component type '" + item + "'");
                        if (go.GetComponent(type) == null) go.attach(type);
                    }
                while (stack.Count > depth) stack.RemoveAt(stack.Count - 1);
                if (stack.Count == 0) root = go;
                else go.transform.setParentRaw(stack[stack.Count - 1].transform);
                stack.Add(go);
            }
            if (root == null) throw new InvalidDataException(path + ".prefab is empty");
            foreach (GameObject go in root.GetComponentsInChildren<Transform>(true).ConvertAll())
                fill(go, arrays.ContainsKey(go) ? arrays[go] : new List<string>());
            foreach (KeyValuePair<GameObject, string> link in links) wire(root, link.Key, link.Value);
            return root;
        }

        // "field=object.method": the event-delegate list field of a component on this object calls the method of the named object;
        // "field=\"text\"" or "field=3": the field or property of a component on this object takes the value
        static void wire(GameObject root, GameObject go, string link)
        {
            string field = link.Substring(0, link.IndexOf('=')).Trim();
            string target = link.Substring(link.IndexOf('=') + 1).Trim();
            int number;
            bool isNumber = int.TryParse(target, out number);
            if (target.StartsWith("\"") || isNumber)
            {
                object value = isNumber ? (object)number : target.Trim('"');
                foreach (Component c in go.components)
                {
                    FieldInfo vf = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    PropertyInfo vp = c.GetType().GetProperty(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (vf != null && vf.FieldType == value.GetType()) { vf.SetValue(c, value); return; }
                    if (vp != null && vp.PropertyType == value.GetType()) { vp.SetValue(c, value); return; }
                }
                throw new InvalidDataException("prefab value " + link + ": no such field");
            }
            // "(self)" or "(name)": the method's one argument is this component, or the one of the named object
            string argument = null;
            if (target.EndsWith(")")) { argument = target.Substring(target.IndexOf('(') + 1).TrimEnd(')'); target = target.Substring(0, target.IndexOf('(')); }
            string objectName = target.Substring(0, target.LastIndexOf('.')), method = target.Substring(target.LastIndexOf('.') + 1);
            Transform t = root.name == objectName ? root.transform : find(root.transform, objectName);
            if (t == null) throw new InvalidDataException("prefab link " + link + ": no object " + objectName);
            foreach (Component c in go.components)
            {
                FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f == null) continue;
                foreach (Component tc in t.gameObject.components)
                {
                    MethodInfo m = tc is MonoBehaviour ? tc.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
                    if (m != null)
                    {
                        Type eventDelegate = f.FieldType.GetGenericArguments()[0];
                        object d = Activator.CreateInstance(eventDelegate, tc, method);
                        if (argument != null)
                        {
                            Type parameter = m.GetParameters()[0].ParameterType;
                            Transform from = argument == "self" ? go.transform : find(root.transform, argument);
                            object p = ((Array)eventDelegate.GetField("parameters").GetValue(d)).GetValue(0);
                            p.GetType().GetField("obj").SetValue(p, from == null ? null : from.gameObject.GetComponent(parameter));
                        }
                        ((System.Collections.IList)f.GetValue(c)).Add(d);
                        return;
                    }
                }
            }
            throw new InvalidDataException("prefab link " + link + " does not resolve");
        }

        static GameObject[] ConvertAll(this Transform[] ts) { return Array.ConvertAll(ts, t => t.gameObject); }

        internal static Type find(string name)
        {
            Type t;
            if (gTypes.TryGetValue(name, out t)) return t;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type c in safeTypes(a))
                    if ((c.FullName == name || c.Name == name) && typeof(Component).IsAssignableFrom(c) && !c.IsAbstract && !c.IsGenericTypeDefinition) { t = c; break; }
                if (t != null) break;
            }
            gTypes[name] = t;
            return t;
        }
        static Type[] safeTypes(Assembly a) { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return Array.FindAll(e.Types, x => x != null); } }

        // each [SerializeField]/public field of a Component/GameObject type left empty gets the child named after it, or a blank one
        static void fill(GameObject go, List<string> arraySizes) { fill(go, arraySizes, 0); }

        // a blank child's own fields are filled as well, three levels down at the most
        static void fill(GameObject go, List<string> arraySizes, int depth)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is Transform) continue;
                for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!Cloner.isSerialized(f)) continue;
                        Type ft = f.FieldType;
                        if (ft.IsArray && isRef(ft.GetElementType()))
                        {
                            Array current = (Array)f.GetValue(c);
                            if (current != null && current.Length > 0) continue;
                            int n = size(arraySizes, f.Name);
                            Array a = Array.CreateInstance(ft.GetElementType(), n);
                            for (int i = 0; i < n; i++) a.SetValue(child(go, f.Name + "[" + i + "]", ft.GetElementType(), depth), i);
                            f.SetValue(c, a);
                        }
                        else if (isRef(ft) && f.GetValue(c) == null)
                            f.SetValue(c, child(go, f.Name, ft, depth));
                    }
            }
        }

        static bool isRef(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

        static int size(List<string> sizes, string field)
        {
            foreach (string s in sizes)
            {
                int b = s.IndexOf('[');
                if (s.Substring(0, b) == field) return int.Parse(s.Substring(b + 1, s.IndexOf(']') - b - 1));
            }
            return 0;
        }

        static object child(GameObject go, string name, Type type, int depth)
        {
            Transform found = find(go.transform, name);
            GameObject target;
            if (found != null) target = found.gameObject;
            else
            {
                target = new GameObject(name, true);
                target.vIsAsset = true;
                target.transform.setParentRaw(go.transform);
            }
            if (type == typeof(GameObject)) return target;
            Component comp = target.GetComponent(type);
            if (comp == null && !type.IsAbstract && !type.IsInterface)
            {
                comp = target.attach(type);
                if (found == null && depth < 3) fill(target, new List<string>(), depth + 1);
            }
            return comp;
        }

        static Transform find(Transform t, string name)
        {
            foreach (Transform c in t.children) if (c.gameObject.name == name) return c;
            foreach (Transform c in t.children) { Transform f = find(c, name); if (f != null) return f; }
            return null;
        }
    }
}
