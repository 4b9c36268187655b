using UnityEngine;

namespace global
{
    //----------------------------------------------------------------------------------------------------
    // a number that tells one object from another, given in the order they are made
    //----------------------------------------------------------------------------------------------------
    public interface IIdentity
    {
        ulong identity { get; }
    }

    public class Identity : IIdentity
    {
        private static ulong gIdentity = 0;
        private readonly ulong vIdentity = ++gIdentity;

        public ulong identity { get { return vIdentity; } }

        public static ulong createIdentity() { return ++gIdentity; }
    }
}

//----------------------------------------------------------------------------------------------------
// a MonoBehaviour with an identity
//----------------------------------------------------------------------------------------------------
public class IdentityObject : MonoBehaviour, global.IIdentity
{
    private readonly ulong vIdentity = global.Identity.createIdentity();

    public ulong identity { get { return vIdentity; } }
}

public interface IDisposable : System.IDisposable { }

//----------------------------------------------------------------------------------------------------
// the engine messages an object answers
//----------------------------------------------------------------------------------------------------
public interface IUnityBehaviour
{
    void Awake();
    void OnDestroy();
    void Start();
    void Update();
    void LateUpdate();
    void OnEnable();
    void OnDisable();
    void OnApplicationFocus(bool _focus);
    void OnApplicationPause(bool _pause);
    void OnApplicationQuit();
}

// the NGUI touch messages an object answers
public interface ITouchedfromNGUI
{
    void OnClick();
    void OnPress(bool _value);
    void OnDrag(Vector2 _value);
}

// the NGUI function messages an object answers
public interface IFunctionfromNGUI
{
    void OnSubmit();
    void OnFinished();
}

// an object that its layer updates each frame
public interface ILayerProcess
{
    void onUpdateFromLayer();
    void onLateUpdateFromLayer();
}

// the same identity under the root name (Layer writes global::Identity)
public class Identity : global.Identity { }
