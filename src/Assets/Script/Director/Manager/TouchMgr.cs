/*
 * Each frame, unless no finger is down or the layer manager holds its event lock, every touch goes
 * to every registered object whose target is active in the hierarchy. A touch in its Began phase
 * calls onTouchIn, and Ended or Canceled calls onTouchOut. Any other phase calls onTouch, whether
 * or not the finger is over the target; the TouchInfo fields tell a hit from a miss. pushRegistry
 * returns the entry that is later passed to removeRegistry.
 */
using UnityEngine;
using rennotia;

//----------------------------------------------------------------------------------------------------
// the fingers on the screen: tells each registered object when a touch comes in, moves on and goes out
//----------------------------------------------------------------------------------------------------
public class TouchMgr : SingletonObject<TouchMgr>
{
    public interface ITouchEvent
    {
        void onTouchIn(TouchRegistry _touchRegistry, TouchInfo _value);
        void onTouch(TouchRegistry _touchRegistry, TouchInfo _value);
        void onTouchOut(TouchRegistry _touchRegistry, TouchInfo _value);
    }

    /// <summary>
    /// Pairs the object tested for hits with the listener that hears about touches on it.
    /// </summary>
    public class TouchRegistry
    {
        public GameObject vTarget = null;
        public ITouchEvent vCaller = null;
    }

    /// <summary>
    /// A fresh one is built for each touch and each registry. The three object fields stay null
    /// when the finger missed the target, and touchOutObject is set only when the touch ends or is
    /// canceled over it.
    /// </summary>
    public class TouchInfo
    {
        public int fingerID = -1;
        public int touchCount = 0;
        public Vector2 position = Vector2.zero;
        public Vector2 deltaPosition = Vector2.zero;
        public GameObject touchInObject = null;
        public GameObject touchOnObject = null;
        public GameObject touchOutObject = null;
    }

    private Vector<TouchRegistry> vRegistries = new Vector<TouchRegistry>();

    public TouchRegistry pushRegistry(GameObject _target, ITouchEvent _caller)
    {
        TouchRegistry kRegistry = new TouchRegistry();
        kRegistry.vTarget = _target;
        kRegistry.vCaller = _caller;
        return vRegistries.push(kRegistry);
    }

    public void removeRegistry(TouchRegistry _registry)
    {
        vRegistries.remove(_registry);
    }

    void Update()
    {
        if (0 == Input.touchCount || LayerMgr.instance.p_EventLock)
            return;

        foreach (Touch kTouch in Input.touches)
            onFinger(kTouch);
    }

    // one finger's touch to every registered object
    void onFinger(Touch kTouch)
    {
        // Loops over a copy, so a listener may add or remove registries during its call; a
        // registry removed mid-loop still hears this touch.
        foreach (TouchRegistry kRegistry in vRegistries.vValuesArray)
        {
            if (null == kRegistry.vTarget || !kRegistry.vTarget.activeInHierarchy)
                continue;
            TouchInfo kInfo = new TouchInfo();
            kInfo.fingerID = kTouch.fingerId;
            kInfo.touchCount = Input.touchCount;
            kInfo.position = kTouch.position;
            kInfo.deltaPosition = kTouch.deltaPosition;
            if (isHit(kRegistry.vTarget, kTouch.position))
            {
                kInfo.touchInObject = kRegistry.vTarget;
                kInfo.touchOnObject = kRegistry.vTarget;
            }
            if (kTouch.phase == TouchPhase.Ended || kTouch.phase == TouchPhase.Canceled)
                kInfo.touchOutObject = kInfo.touchOnObject;
            if (kTouch.phase == TouchPhase.Began) kRegistry.vCaller.onTouchIn(kRegistry, kInfo);
            else if (kTouch.phase == TouchPhase.Ended || kTouch.phase == TouchPhase.Canceled) kRegistry.vCaller.onTouchOut(kRegistry, kInfo);
            else kRegistry.vCaller.onTouch(kRegistry, kInfo);
        }
    }

    // a target with a collider is hit inside it; one without covers the screen
    bool isHit(GameObject _target, Vector2 _screen)
    {
        // Only a BoxCollider2D counts, so a target with another kind of collider is hit
        // everywhere.
        BoxCollider2D kCollider = _target.GetComponent<BoxCollider2D>();
        if (null == kCollider)
            return true;
        Camera kCamera = LayerMgr.instance.p_UICamera;
        // The screen point is turned into a world point through the UI camera; with no UI camera
        // every target is hit.
        return null == kCamera || kCollider.OverlapPoint(kCamera.ScreenToWorldPoint(_screen));
    }
}

//----------------------------------------------------------------------------------------------------
// whether a finger is on the screen now
//----------------------------------------------------------------------------------------------------
public static class TouchEvent
{
    public static bool isTouch { get { return Input.touchCount > 0 && Input.GetMouseButton(0); } }
}
