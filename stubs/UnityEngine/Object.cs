// Stand-in for UnityEngine.Object, GameObject, Component, Behaviour and Transform: the scene hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum Space { World = 0, Self = 1 }

    public class Object
    {
        private static int gNextId = 1;
        private readonly int vId = gNextId++;
        internal bool vDestroyed;
        internal string vName = string.Empty;
        public virtual string name { get { return vName; } set { vName = value; } }
        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return vId; }
        /// <summary>
        /// ToString uses the short type name in this stub, giving "Cube (GameObject)", whereas
        /// Unity prints the full name, "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override int GetHashCode() { return vId; }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && vDestroyed); }

        internal static bool alive(Object o) { return !ReferenceEquals(o, null) && !o.vDestroyed; }
        public static implicit operator bool(Object o) { return alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(b, null)) return !alive(a);
            if (ReferenceEquals(a, null)) return !alive(b);
            return false;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (alive(obj)) PlayerLoop.destroyLater(obj, t); }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored in this stub, which destroys any live object. Unity
        /// refuses to destroy an asset unless it is true and logs an error instead.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (alive(obj)) PlayerLoop.destroyNow(obj); }
        /// <summary>
        /// DontDestroyOnLoad does nothing in this stub, whereas Unity keeps the target's root
        /// object alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static Object Instantiate(Object original) { return Instantiate(original, (Transform)null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = Instantiate(original, (Transform)null);
            Transform t = clone is GameObject ? ((GameObject)clone).transform : clone is Component ? ((Component)clone).transform : null;
            // Position and rotation are set only after Cloner.clone has returned, which is after
            // its PlayerLoop.awakeTree call. Unity applies them before the clone's Awake runs.
            if (t != null) { t.position = position; t.rotation = rotation; }
            return clone;
        }
        public static Object Instantiate(Object original, Transform parent)
        {
            if (!alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is Component)
            {
                Component c = (Component)original;
                GameObject go = (GameObject)Instantiate(c.gameObject, parent);
                return go.GetComponent(c.GetType());
            }
            if (original is GameObject) return Cloner.clone((GameObject)original, parent);
            Object copy = (Object)Activator.CreateInstance(original.GetType());
            Cloner.copyFields(original, copy, null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in PlayerLoop.sceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type == typeof(GameObject)) return go;
                Component c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (GameObject go in PlayerLoop.sceneObjects())
                if (go.activeInHierarchy) foreach (Component c in go.components) if (c is T) list.Add((T)(object)c);
            return list.ToArray();
        }
    }

    // Copies a GameObject tree the way Instantiate does: serialized fields copied, references inside the tree remapped.
    internal static class Cloner
    {
        internal static GameObject clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = cloneTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) copyFields(pair.Key, pair.Value, map);
            markScene(copy);
            if (parent != null) copy.transform.SetParent(parent, false);
            else PlayerLoop.addRoot(copy);
            PlayerLoop.awakeTree(copy);
            return copy;
        }

        static void markScene(GameObject go)
        {
            go.vIsAsset = false;
            foreach (Transform child in go.transform.children) markScene(child.gameObject);
        }

        static GameObject cloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name, true);
            go.layer = original.layer;
            go.tag = original.tag;
            go.vActiveSelf = original.vActiveSelf;
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            go.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component nc = go.attach(c.GetType());
                if (c is Behaviour) ((Behaviour)nc).vEnabled = ((Behaviour)c).vEnabled;
                map[c] = nc;
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject cc = cloneTree(child.gameObject, map);
                cc.transform.setParentRaw(go.transform);
            }
            return go;
        }

        internal static bool isSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral) return false;
            if (f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) return false;
            return serializableType(f.FieldType);
        }

        static bool serializableType(Type t)
        {
            if (t.IsArray) return serializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return serializableType(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
            if (t.IsDelegate()) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsInterface;
        }

        internal static void copyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!isSerialized(f)) continue;
                    f.SetValue(to, copyValue(f.GetValue(from), map));
                }
            }
        }

        static object copyValue(object value, Dictionary<Object, Object> map)
        {
            // A null field stays null in this copy. Unity's serializer instead gives a null field
            // of a plain [Serializable] class a new default instance in the clone.
            if (value == null) return null;
            if (value is Object)
            {
                Object o = (Object)value;
                Object mapped;
                return map != null && map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (value is Array)
            {
                Array a = (Array)value;
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(copyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) copy.Add(copyValue(item, map));
                return copy;
            }
            Type vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || vt.IsValueType || value is string) return value;
            object inner = Activator.CreateInstance(vt);
            foreach (FieldInfo f in vt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (isSerialized(f)) f.SetValue(inner, copyValue(f.GetValue(value), map));
            return inner;
        }

        static bool IsDelegate(this Type t) { return typeof(Delegate).IsAssignableFrom(t); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool vActiveSelf = true;
        internal bool vIsAsset;
        private readonly Transform vTransform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { PlayerLoop.addRoot(this); }
        public GameObject(string name, params Type[] types) : this(name)
        {
            foreach (Type t in types) AddComponent(t);
        }
        internal GameObject(string name, bool detached)
        {
            this.name = name;
            vTransform = new Transform();
            vTransform.vGameObject = this;
            components.Add(vTransform);
        }

        public Transform transform { get { return vTransform; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        /// <summary>
        /// This stub accepts any string as a tag. Unity throws when the tag is not defined in the
        /// Tag Manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool isStatic { get; set; }
        public bool activeSelf { get { return vActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (vDestroyed || vIsAsset) return false;
                for (Transform t = vTransform; t != null; t = t.parent)
                    if (!t.gameObject.vActiveSelf) return false;
                return true;
            }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (vActiveSelf == value) return;
            bool was = activeInHierarchy;
            vActiveSelf = value;
            bool now = activeInHierarchy;
            if (!was && now) PlayerLoop.activateTree(this);
            else if (was && !now) PlayerLoop.deactivateTree(this);
        }
        public void SetActiveRecursively(bool state)
        {
            SetActive(state);
            foreach (Transform c in vTransform.children.ToArray()) c.gameObject.SetActiveRecursively(state);
        }
        /// <summary>
        /// CompareTag is a plain string compare in this stub, so an undefined tag just gives false.
        /// Unity logs an error for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string _tag) { return tag == _tag; }

        internal Component attach(Type type)
        {
            Component c = PlayerLoop.construct(type, this);
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = attach(type);
            if (!vIsAsset) PlayerLoop.registerNew(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.vDestroyed) return c;
            return null;
        }
        public T GetComponent<T>() { foreach (Component c in components) if (c is T && !c.vDestroyed) return (T)(object)c; return default(T); }
        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (c.GetType().Name == type && !c.vDestroyed) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components) if (c is T && !c.vDestroyed) list.Add((T)(object)c);
            return list.ToArray();
        }
        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.vDestroyed) list.Add(c);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public Component GetComponentInChildren(Type type)
        {
            foreach (Component c in GetComponentsInChildren<Component>(false)) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            collect(this, list, includeInactive);
            return list.ToArray();
        }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); collect(this, result, includeInactive); }
        public void GetComponentsInChildren<T>(List<T> result) { GetComponentsInChildren(false, result); }
        static void collect<T>(GameObject go, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !go.vActiveSelf) return;
            foreach (Component c in go.components) if (c is T && !c.vDestroyed) list.Add((T)(object)c);
            foreach (Transform child in go.vTransform.children) collect(child.gameObject, list, includeInactive);
        }
        /// <summary>
        /// This stub also searches inactive parents. Unity's GetComponentInParent without
        /// includeInactive skips components on inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = vTransform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        /// <summary>
        /// includeInactive is ignored and inactive parents are always included, whereas Unity
        /// leaves them out when it is false.
        /// </summary>
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            for (Transform t = vTransform; t != null; t = t.parent) list.AddRange(t.gameObject.GetComponents<T>());
            return list.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.vDestroyed && PlayerLoop.invoke(c, methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        /// <summary>
        /// options is ignored and every level is sent DontRequireReceiver, so no error is logged
        /// when nothing receives. In Unity, RequireReceiver logs one.
        /// </summary>
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            for (Transform t = vTransform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        /// <summary>
        /// Each object is sent DontRequireReceiver and options is only passed down to children, so
        /// RequireReceiver never logs an error here, unlike in Unity.
        /// </summary>
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in vTransform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, parameter, options);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in PlayerLoop.sceneObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject root in PlayerLoop.roots())
                    if (root.name == parts[0] && root.activeInHierarchy)
                    {
                        Transform t = root.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
            }
            return null;
        }
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in PlayerLoop.sceneObjects()) if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in PlayerLoop.sceneObjects()) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject vGameObject;

        public GameObject gameObject { get { return vGameObject; } }
        public Transform transform { get { return vGameObject == null ? null : vGameObject.transform; } }
        public string tag { get { return vGameObject.tag; } set { vGameObject.tag = value; } }
        public override string name { get { return vGameObject == null ? vName : vGameObject.name; } set { if (vGameObject != null) vGameObject.name = value; else vName = value; } }

        public Component GetComponent(Type type) { return vGameObject.GetComponent(type); }
        public T GetComponent<T>() { return vGameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return vGameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return vGameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return vGameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return vGameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return vGameObject.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return vGameObject.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return vGameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return vGameObject.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { vGameObject.GetComponentsInChildren(includeInactive, result); }
        public T GetComponentInParent<T>() { return vGameObject.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>() { return vGameObject.GetComponentsInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return vGameObject.GetComponentsInParent<T>(includeInactive); }
        public bool CompareTag(string _tag) { return vGameObject.CompareTag(_tag); }
        public void SendMessage(string methodName) { vGameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { vGameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { vGameObject.SendMessage(methodName, value, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { vGameObject.SendMessage(methodName, options); }
        public void BroadcastMessage(string methodName) { vGameObject.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { vGameObject.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { vGameObject.BroadcastMessage(methodName, parameter, options); }
    }

    public class Behaviour : Component
    {
        internal bool vEnabled = true;
        public bool enabled
        {
            get { return vEnabled; }
            set
            {
                if (vEnabled == value) return;
                vEnabled = value;
                if (vGameObject != null && vGameObject.activeInHierarchy && this is MonoBehaviour)
                    PlayerLoop.enableChanged((MonoBehaviour)(object)this, value);
            }
        }
        public bool isActiveAndEnabled { get { return vEnabled && vGameObject != null && vGameObject.activeInHierarchy; } }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform vParent;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 vLocalPosition = Vector3.zero;
        private Quaternion vLocalRotation = Quaternion.identity;
        private Vector3 vLocalScale = Vector3.one;

        public Transform parent { get { return vParent; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.vParent != null) t = t.vParent; return t; } }
        public int childCount { get { return children.Count; } }
        public bool hasChanged { get; set; }

        public Transform GetChild(int index) { return children[index]; }
        public int GetSiblingIndex() { return vParent == null ? 0 : vParent.children.IndexOf(this); }
        public void SetSiblingIndex(int index) { if (vParent == null) return; vParent.children.Remove(this); vParent.children.Insert(Math.Min(index, vParent.children.Count), this); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.vParent) if (t == p) return true; return false; }
        public void DetachChildren() { foreach (Transform c in children.ToArray()) c.SetParent(null, true); }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in t.children) if (c.gameObject.name == part && !c.vDestroyed) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }

        internal void setParentRaw(Transform p)
        {
            if (vParent != null) vParent.children.Remove(this);
            vParent = p;
            if (p != null) p.children.Add(this);
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == vParent) return;
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            bool was = gameObject.activeInHierarchy;
            if (vParent == null) PlayerLoop.removeRoot(gameObject);
            setParentRaw(p);
            if (p == null) PlayerLoop.addRoot(gameObject);
            else gameObject.vIsAsset = p.gameObject.vIsAsset;
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                vLocalScale = new Vector3(ps.x == 0f ? scale.x : scale.x / ps.x, ps.y == 0f ? scale.y : scale.y / ps.y, ps.z == 0f ? scale.z : scale.z / ps.z);
            }
            bool now = gameObject.activeInHierarchy;
            if (!was && now) PlayerLoop.activateTree(gameObject);
            else if (was && !now) PlayerLoop.deactivateTree(gameObject);
        }

        public Vector3 localPosition { get { return vLocalPosition; } set { vLocalPosition = value; hasChanged = true; } }
        public Quaternion localRotation { get { return vLocalRotation; } set { vLocalRotation = value; hasChanged = true; } }
        public Vector3 localScale { get { return vLocalScale; } set { vLocalScale = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get { return vLocalRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return vParent == null ? vLocalPosition : vParent.TransformPoint(vLocalPosition); }
            set { localPosition = vParent == null ? value : vParent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return vParent == null ? vLocalRotation : vParent.rotation * vLocalRotation; }
            set { localRotation = vParent == null ? value : Quaternion.Inverse(vParent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return vParent == null ? vLocalScale : Vector3.Scale(vParent.lossyScale, vLocalScale); } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = vLocalRotation * Vector3.Scale(vLocalScale, p) + vLocalPosition;
            return vParent == null ? local : vParent.TransformPoint(local);
        }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = vParent == null ? p : vParent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(vLocalRotation) * (local - vLocalPosition);
            return new Vector3(vLocalScale.x == 0f ? 0f : v.x / vLocalScale.x, vLocalScale.y == 0f ? 0f : v.y / vLocalScale.y, vLocalScale.z == 0f ? 0f : v.z / vLocalScale.z);
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
        public Vector3 TransformVector(Vector3 v) { return TransformPoint(v) - TransformPoint(Vector3.zero); }
        public Vector3 InverseTransformVector(Vector3 v) { return InverseTransformPoint(v) - InverseTransformPoint(Vector3.zero); }

        public void Translate(Vector3 t) { Translate(t, Space.Self); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(Vector3 t, Space relativeTo) { position += relativeTo == Space.World ? t : TransformDirection(t); }
        public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
        /// <summary>
        /// Both LookAt overloads are empty in this stub and leave the rotation unchanged. Unity
        /// turns the transform so that forward points at the target.
        /// </summary>
        public void LookAt(Vector3 worldPosition) { }
        public void LookAt(Transform target) { }
    }
}
