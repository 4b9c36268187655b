/*
 * Collects EventAction objects and, on each eventActionPoolUpdate, sorts them by priority and then
 * by identity. Each event is then wrapped in an EventCommand, pushed into a ThreadPool, and the
 * pool is asked to process its commands. push is the entry point; init must run first, and after
 * destroy, pushes are ignored.
 */
using UnityEngine;
using System.Collections;
using rennotia;
using System.Collections.Generic;

public class EventActionSort : IComparer<EventAction>
{
    /// <summary>
    /// Ascending order: lower p_Important comes first, and ties go to the smaller identity, so
    /// events with distinct identities always get a fixed order.
    /// </summary>
    public int Compare(EventAction a, EventAction b)
    {
        if (a.p_Important > b.p_Important)
            return 1;
        if (a.p_Important < b.p_Important)
            return -1;

        if (a.identity > b.identity)
            return 1;
        if (a.identity < b.identity)
            return -1;

        return 0;
    }
}

public class EventCommand : Command
{
    protected EventAction vEvent = null;

    public EventCommand(EventAction _Event)
    {
        vEvent = _Event;

        // Coroutine-threaded events set neither value and keep Command's default.
        if (vEvent.p_Threading == define.Threading.background)
        {
            setCommandMainThreadExcute(false);
        }
        else if (vEvent.p_Threading == define.Threading.main)
        {
            setCommandMainThreadExcute(true);
        }
    }

    public override void excute()
    {
        if (vEvent != null)
        {
            vEvent.update();
        }

        // The reference is dropped so that running the command again does nothing.
        vEvent = null;
    }
}

public class EventActionPool
{
    private ThreadPool vThreadPool = null;

    private VectorSafe<EventAction> vEventActionContain = null;
    private VectorSafe<EventAction> vEventCorutineContain = null;

    public EventActionPool() { init(); }

    // Initialize func.
    public void init()
    {
        // Every EventCommand from this pool runs through this ThreadPool, constructed with 5.
        vThreadPool = new ThreadPool(5);

        vEventActionContain = new VectorSafe<EventAction>();
    }

    // Destroy func.
    public void destroy()
    {
        vThreadPool.exit();
        vThreadPool = null;

        vEventActionContain.allRemove();
        vEventActionContain = null;
    }

    void sortEventAction()
    {
        if (vEventActionContain == null || vEventActionContain.size() == 0)
            return;

        vEventActionContain.sort(new EventActionSort());
    }

    void transToEventCommand()
    {
        if (vThreadPool == null)
            return;

        for (int i = 0; i < vEventActionContain.count; i++)
        {
            EventAction mCom = vEventActionContain.get(i);
            EventCommand mEventCommand = new EventCommand(mCom);

            vThreadPool.push(mEventCommand);
        }

        // Cleared after the transfer so each event is handed over only once.
        vEventActionContain.allRemove();
    }
    public void eventActionPoolUpdate()
    {
        // Sorting before conversion makes commands enter the thread pool in priority order.
        sortEventAction();

        transToEventCommand();

        if (vThreadPool != null)
        {
            vThreadPool.processCommand();
        }
    }

    public void push(EventAction _Action)
    {
        if (vEventActionContain != null)
        {
            vEventActionContain.push(_Action);
        }
    }
}
