/*
 * Gives each component type T one shared instance. The first read of instance looks for a T
 * already in the scene, and if there is none it creates a GameObject named after the type and adds
 * a T to it.
 */
using UnityEngine;

//----------------------------------------------------------------------------------------------------
// one live component of T: instance finds it in the scene, or makes its GameObject on first use
//----------------------------------------------------------------------------------------------------
public class SingletonObject<T> : MonoBehaviour where T : class
{
    private static T gInstance = null;

    public static T instance
    {
        get
        {
            // The cast to Object lets Unity's null check treat a destroyed component as missing,
            // so a new instance is found or made.
            if ((gInstance as Object) == null)
            {
                gInstance = FindObjectOfType(typeof(T)) as T;
                if ((gInstance as Object) == null)
                    gInstance = new GameObject(typeof(T).Name).AddComponent(typeof(T)) as T;
            }
            return gInstance;
        }
    }

    public virtual void OnApplicationFocus(bool _focus) { }
    public virtual void OnApplicationPause(bool _pause) { }
    public virtual void OnApplicationQuit() { }
}

namespace global
{
    public class SingletonObject<T> : global::SingletonObject<T> where T : class { }
}
