// Stand-in for the engine's player loop: scene roots, the MonoBehaviour messages, coroutines, Destroy, frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Drives frames for scripts: each step runs posted callbacks, then Start, Update, resumed
    /// coroutines, LateUpdate, OnGUI, end-of-frame coroutines and due destroys, in that order, over
    /// behaviours kept in static lists that reset clears.
    /// </summary>
    public static class PlayerLoop
    {
        static readonly List<GameObject> gRoots = new List<GameObject>();
        static readonly List<MonoBehaviour> gBehaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<float, Object>> gDestroyQueue = new List<KeyValuePair<float, Object>>();
        static readonly Dictionary<string, MethodInfo[]> gMethods = new Dictionary<string, MethodInfo[]>();

        // every exception that a message, coroutine or SendMessage threw, as Unity logs them
        public static readonly List<Exception> errors = new List<Exception>();

        static readonly List<Action> gPosted = new List<Action>();

        // runs the callback at the start of the next frame, as a native SDK or plug-in answers
        public static void post(Action callback) { gPosted.Add(callback); }

        static bool gQuitAsked, gClosed;

        // runs one frame of the given length in seconds; none once the app has closed
        public static void step(float dt)
        {
            if (gClosed) return;
            Time.advance(dt);
            Action[] posted = gPosted.ToArray();
            gPosted.Clear();
            foreach (Action a in posted)
            {
                try { a(); }
                catch (Exception e) { report(e); }
            }
            foreach (MonoBehaviour b in gBehaviours.ToArray())
                if (running(b) && !b.vStarted) { b.vStarted = true; message(b, "Start"); }
            // No FixedUpdate or physics step is ever sent in this stub, unlike Unity, which calls
            // FixedUpdate on its own fixed timestep.
            foreach (MonoBehaviour b in gBehaviours.ToArray())
                if (running(b) && b.vStarted) message(b, "Update");
            foreach (MonoBehaviour b in gBehaviours.ToArray())
                if (Object.alive(b) && b.gameObject.activeInHierarchy) stepCoroutines(b, false);
            foreach (MonoBehaviour b in gBehaviours.ToArray())
                if (running(b) && b.vStarted) message(b, "LateUpdate");
            // OnGUI runs once a frame here with no event, unlike Unity, which calls it at least
            // twice a frame, for layout and repaint, and again for input events.
            foreach (MonoBehaviour b in gBehaviours.ToArray())
                if (running(b) && b.vStarted) message(b, "OnGUI");
            foreach (MonoBehaviour b in gBehaviours.ToArray())
                if (Object.alive(b) && b.gameObject.activeInHierarchy) stepCoroutines(b, true);
            foreach (KeyValuePair<float, Object> pair in gDestroyQueue.ToArray())
            {
                if (pair.Key > Time.time) continue;
                gDestroyQueue.Remove(pair);
                if (Object.alive(pair.Value)) destroyNow(pair.Value);
            }
            Input.endFrame();
            if (gQuitAsked) close();
        }

        // Application.Quit: the app closes at the end of the frame; false when it is closing already
        internal static bool quit() { bool first = !gQuitAsked; gQuitAsked = true; return first; }

        // as Unity closes an app: OnApplicationQuit to every running behaviour, then every object is destroyed
        static void close()
        {
            gClosed = true;
            foreach (MonoBehaviour b in gBehaviours.ToArray())
                if (running(b)) message(b, "OnApplicationQuit");
            Application.raiseQuitting();
            foreach (GameObject go in gRoots.ToArray()) if (Object.alive(go)) destroyNow(go);
        }

        // runs frames of a fixed step until the given game time has passed or the app has closed
        public static void run(float seconds, float frame = 1f / 30f)
        {
            float until = Time.realtimeSinceStartup + seconds;
            while (!gClosed && Time.realtimeSinceStartup + frame * 0.5f < until) step(frame);
        }

        // clears the scene, the clock and the input: a fresh start for a test or a run, as a new process
        // (the last run's objects are gone and run no more scripts)
        public static void reset()
        {
            foreach (GameObject go in sceneObjects())
            {
                foreach (Component c in go.components) c.vDestroyed = true;
                go.vDestroyed = true;
            }
            gRoots.Clear(); gBehaviours.Clear(); gDestroyQueue.Clear(); errors.Clear(); gPosted.Clear();
            gQuitAsked = gClosed = false;
            Time.reset();
            Input.endFrame();
        }

        static bool running(MonoBehaviour b) { return Object.alive(b) && b.vEnabled && b.gameObject.activeInHierarchy; }

        static void stepCoroutines(MonoBehaviour b, bool endOfFrame)
        {
            foreach (Coroutine c in b.vCoroutines.ToArray())
            {
                if (c.vDone) { b.vCoroutines.Remove(c); continue; }
                if (c.vWaitEndOfFrame != endOfFrame) continue;
                if (c.isWaiting()) continue;
                c.vWaitEndOfFrame = false;
                c.step();
                if (c.vDone) b.vCoroutines.Remove(c);
            }
        }

        internal static IEnumerable<GameObject> roots() { return gRoots.ToArray(); }
        internal static IEnumerable<GameObject> sceneObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in gRoots) walk(go, list);
            return list;
        }
        static void walk(GameObject go, List<GameObject> list)
        {
            if (!Object.alive(go)) return;
            list.Add(go);
            foreach (Transform c in go.transform.children) walk(c.gameObject, list);
        }

        internal static void addRoot(GameObject go) { if (!go.vIsAsset && !gRoots.Contains(go)) gRoots.Add(go); }
        internal static void removeRoot(GameObject go) { gRoots.Remove(go); }

        internal static Component construct(Type type, GameObject go)
        {
            Component c = (Component)RuntimeHelpers.GetUninitializedObject(type);
            c.vGameObject = go;
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor == null) throw new MissingMethodException(type.Name + " has no parameterless constructor");
            ctor.Invoke(c, null);
            return c;
        }

        internal static void registerNew(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            gBehaviours.Add(b);
            if (!c.gameObject.activeInHierarchy) return;
            b.vAwoken = true;
            message(b, "Awake");
            if (b.vEnabled && Object.alive(b)) message(b, "OnEnable");
        }

        internal static void awakeTree(GameObject go)
        {
            gBehaviours.AddRange(go.GetComponentsInChildren<MonoBehaviour>(true));
            if (go.activeInHierarchy) activateTree(go);
        }

        // every behaviour active when the tree comes alive is awoken, even when an earlier Awake deactivates its object
        internal static void activateTree(GameObject go)
        {
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(false))
            {
                if (!Object.alive(b)) continue;
                if (!b.vAwoken) { b.vAwoken = true; message(b, "Awake"); }
                if (b.vEnabled && Object.alive(b) && b.gameObject.activeInHierarchy) message(b, "OnEnable");
            }
        }

        internal static void deactivateTree(GameObject go)
        {
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                b.StopAllCoroutines();
                if (b.vAwoken && b.vEnabled) message(b, "OnDisable");
            }
        }

        internal static void enableChanged(MonoBehaviour b, bool value)
        {
            if (value)
            {
                if (!b.vAwoken) { b.vAwoken = true; message(b, "Awake"); }
                message(b, "OnEnable");
            }
            else if (b.vAwoken) message(b, "OnDisable");
        }

        internal static void destroyLater(Object obj, float t)
        {
            gDestroyQueue.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
        }

        /// <summary>
        /// Destroying a Transform here destroys its whole GameObject, unlike Unity, which refuses
        /// to destroy a Transform and logs an error.
        /// </summary>
        internal static void destroyNow(Object obj)
        {
            if (obj is GameObject)
            {
                GameObject go = (GameObject)obj;
                bool active = go.activeInHierarchy;
                foreach (Transform child in go.transform.children.ToArray()) destroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour) destroyBehaviour((MonoBehaviour)c, active);
                foreach (Component c in go.components) c.vDestroyed = true;
                if (go.transform.vParent != null) go.transform.vParent.children.Remove(go.transform);
                gRoots.Remove(go);
                go.vDestroyed = true;
            }
            else if (obj is Transform) destroyNow(((Transform)obj).gameObject);
            else if (obj is Component)
            {
                Component c = (Component)obj;
                if (c is MonoBehaviour) destroyBehaviour((MonoBehaviour)c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
                c.vDestroyed = true;
            }
            else obj.vDestroyed = true;
        }

        static void destroyBehaviour(MonoBehaviour b, bool active)
        {
            if (b.vDestroyed) return;
            b.StopAllCoroutines();
            if (active && b.vAwoken && b.vEnabled) message(b, "OnDisable");
            if (b.vAwoken) message(b, "OnDestroy");
            gBehaviours.Remove(b);
        }

        static void message(MonoBehaviour b, string name) { invoke(b, name, null); }

        // calls a message by name the way Unity does (any visibility, 0 or 1 argument); false when there is none
        internal static bool invoke(object target, string name, object value)
        {
            MethodInfo m = find(target.GetType(), name, value);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator && target is MonoBehaviour && (name == "Start" || !isLifecycle(name)))
                {
                    MonoBehaviour mb = (MonoBehaviour)target;
                    if (mb.gameObject.activeInHierarchy) mb.StartCoroutine((IEnumerator)result);
                }
            }
            catch (TargetInvocationException e) { report(e.InnerException); }
            return true;
        }

        static bool isLifecycle(string name)
        {
            return name == "Awake" || name == "OnEnable" || name == "Update" || name == "LateUpdate" || name == "OnDisable" || name == "OnDestroy" || name == "OnGUI";
        }

        internal static object call(object target, string name, object value)
        {
            MethodInfo m = find(target.GetType(), name, value);
            if (m == null) return null;
            return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        static MethodInfo find(Type type, string name, object value)
        {
            string key = type.FullName + "::" + name;
            MethodInfo[] found;
            if (!gMethods.TryGetValue(key, out found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod && !m.IsAbstract) list.Add(m);
                found = list.ToArray();
                gMethods[key] = found;
            }
            MethodInfo none = null;
            foreach (MethodInfo m in found)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) { if (none == null) none = m; continue; }
                if (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)) return m;
            }
            return none;
        }

        internal static void report(Exception e)
        {
            errors.Add(e);
            Debug.LogException(e);
        }
    }
}
