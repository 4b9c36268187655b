/*
 * Takes events from eventPush and runs them on the single manager object, which the call creates
 * when none exists. A coroutine event waits for its action's coroutine and then gets one update
 * call. Any other event goes into the pool, which is updated every frame and destroyed with the
 * manager.
 */
using System.Collections;
using UnityEngine;

//----------------------------------------------------------------------------------------------------
// runs the game's events: coroutine events on itself, the others through the event pool each frame
//----------------------------------------------------------------------------------------------------
public class EventActionMgr : SingletonObject<EventActionMgr>
{
    private EventActionPool vEventActionPool = new EventActionPool();

    public static void eventPush(EventAction _event)
    {
        if (null == _event)
            return;

        if (_event.p_Threading == define.Threading.coroutine)
            instance.StartCoroutine(instance.runCoroutine(_event));
        else
            instance.vEventActionPool.push(_event);
    }

    IEnumerator runCoroutine(EventAction _event)
    {
        // An action that is not an ActionCoroutine, or has no coroutine, skips the wait and
        // updates at once.
        EventAction.ActionCoroutine kAction = _event.p_Action as EventAction.ActionCoroutine;
        if (null != kAction && null != kAction.p_Coroutine)
            yield return StartCoroutine(kAction.p_Coroutine);
        _event.update();
    }

    void Update()
    {
        vEventActionPool.eventActionPoolUpdate();
    }

    void OnDestroy()
    {
        vEventActionPool.destroy();
    }
}
