// Stand-in for UnityEngine.AndroidJavaClass / AndroidJavaObject: calls reach the Java classes written in stubs/AndroidPlugin.
using System;
using System.Collections.Generic;
using UnityEngine.AndroidPlugin;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly object vTarget;
        internal readonly string vClassName;

        public AndroidJavaObject(string className, params object[] args) : this(className, JavaClasses.create(className, args)) { }
        internal AndroidJavaObject(string className, object target) { vClassName = className; vTarget = target; }

        public void Call(string methodName, params object[] args) { JavaClasses.call(vTarget, methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return JavaClasses.wrap<T>(JavaClasses.call(vTarget, methodName, args)); }
        public T Get<T>(string fieldName) { return JavaClasses.wrap<T>(JavaClasses.get(vTarget, fieldName)); }
        public override string ToString() { return vClassName + "@" + (vTarget == null ? "null" : vTarget.GetHashCode().ToString("x")); }
        /// <summary>
        /// Dispose does nothing here; in Unity it frees the Java reference that the object holds.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, JavaClasses.statics(className)) { }
        public T GetStatic<T>(string fieldName) { return Get<T>(fieldName); }
        public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }
    }
}

namespace UnityEngine.AndroidPlugin
{
    // the Java classes of the phone, by name; a member is a C# method or property of the same name
    internal static class JavaClasses
    {
        static readonly Dictionary<string, object> gStatics = new Dictionary<string, object>
        {
            { "com.unity3d.player.UnityPlayer", new UnityPlayer() },
            { "com.dorvolio.unity3d_plugin.Unity3DConsent", new Unity3DConsentClass() },
        };

        internal static object statics(string className)
        {
            object o;
            // An unknown class throws a plain Exception here, whereas Unity throws
            // AndroidJavaException.
            if (!gStatics.TryGetValue(className, out o)) throw new Exception("java.lang.ClassNotFoundException: " + className);
            return o;
        }
        /// <summary>
        /// Constructor arguments are ignored and the class's one shared object is returned, so
        /// every new AndroidJavaObject of a class is the same object. Unity instead creates a new
        /// Java instance from the arguments.
        /// </summary>
        internal static object create(string className, object[] args) { return statics(className); }

        internal static object call(object target, string name, object[] args)
        {
            var m = target.GetType().GetMethod(name);
            if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + name);
            return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
        }
        internal static object get(object target, string name)
        {
            var p = target.GetType().GetProperty(name);
            if (p == null) throw new Exception("java.lang.NoSuchFieldError: " + name);
            return p.GetValue(target);
        }
        internal static T wrap<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && value != null && !(value is AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(value.GetType().Name, value);
            return value == null ? default(T) : (T)value;
        }
    }

    internal class UnityPlayer
    {
        public object currentActivity { get { return new Activity(); } }

        // UnityPlayer.UnitySendMessage: the message reaches the named GameObject on a later frame
        internal static void UnitySendMessage(string gameObject, string method, string message)
        {
            PlayerLoop.post(() =>
            {
                GameObject go = GameObject.Find(gameObject);
                if (go != null) go.SendMessage(method, message, SendMessageOptions.DontRequireReceiver);
            });
        }
    }

    internal class Activity { }

    internal class Unity3DConsentClass
    {
        public object shared() { return Unity3DConsent.instance; }
    }
}
