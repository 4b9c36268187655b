/*
 * Wraps a deferred call as an EventAction. Each static create method picks an IAction
 * implementation that holds a delegate plus zero, one, two or an array of arguments, and update
 * runs that stored call. Each event also carries a priority and a threading mode, which the pool
 * that schedules it reads; only createCoroutine sets a mode other than the default.
 * ActionCoroutine holds an enumerator and a follow-up event, and its update runs only the
 * follow-up.
 */
using System;
using @global;
using UnityEngine;
using System.Collections;

public class EventAction : @global.Identity
{
    /// <summary>
    /// Defaults to main; EventCommand maps main and background to whether the command must run on
    /// the main thread.
    /// </summary>
    protected define.Threading vThreading = define.Threading.main;

    /// <summary>
    /// First sort key in EventActionSort, compared before identity.
    /// </summary>
    public define.IMPORTANT vImportant = define.IMPORTANT.normal;

    protected IAction vAction = null;

    public EventAction() { init(); }

    // Initialize func.
    public void init()
    {
    }

    // Destroy func.
    public void destroy()
    {
    }

    // Update func.
    public void update()
    {
        // An event with no action does nothing when updated.
        if (vAction != null)
        {
            vAction.updateAction();
        }
    }

    public define.IMPORTANT p_Important
    {
        set { vImportant = value; }
        get { return vImportant; }
    }

    public define.Threading p_Threading
    {
        set { vThreading = value; }
        get { return vThreading; }
    }

    public IAction p_Action
    {
        set { vAction = value; }
        get { return vAction; }
    }

    public static EventAction createWithNone(Action _fnction)
    {
        IAction action = ActionWithNone.create(_fnction);
        // The object initializer runs after the constructor, so init has already run when the
        // action is assigned.
        return new EventAction { p_Action = action };
    }

    public static EventAction createWithOne<T>(Action<T> _fnction, T _obj)
    {
        IAction action = ActionWithOne<T>.create(_fnction, _obj);
        return new EventAction { p_Action = action };
    }

    public static EventAction createWithTwo<T1, T2>(Action<T1, T2> _fnction, T1 _obj1, T2 _obj2)
    {
        IAction action = ActionWithTwo<T1, T2>.create(_fnction, _obj1, _obj2);
        return new EventAction { p_Action = action };
    }

    public static EventAction createWithParams(Action<object[]> _fnction, params object[] _obj)
    {
        IAction action = ActionWithParams.create(_fnction, _obj);
        return new EventAction { p_Action = action };
    }

    public static EventAction createCoroutine(IEnumerator _coroutine, EventAction _afterCaller)
    {
        IAction action = ActionCoroutine.create(_coroutine, _afterCaller);
        // The only factory here that marks an event as coroutine threading.
        return new EventAction { p_Threading = define.Threading.coroutine, p_Action = action };
    }



    /// <summary>
    /// The one entry point EventAction.update calls; each implementation supplies its stored
    /// arguments.
    /// </summary>
    public interface IAction
    {
        void updateAction();
    }

    public class ActionWithNone : IAction
    {
        protected Action vAction = null;

        public Action p_Action
        {
            get { return vAction; }
            set { vAction = value; }
        }

        public void updateAction()
        {
            if (vAction != null)
            {
                vAction();
            }
        }

        public static IAction create(Action _fnction)
        {
            return new ActionWithNone { p_Action = _fnction };
        }
    }

    public class ActionWithOne<T> : IAction
    {
        protected Action<T> vAction = null;
        protected T vObject = default(T);

        public Action<T> p_Action
        {
            get { return vAction; }
            set { vAction = value; }
        }

        public T p_Object
        {
            get { return vObject; }
            set { vObject = value; }
        }

        public void updateAction()
        {
            // The call is skipped when the stored argument is null; for a value-type T the
            // argument is never null, so the call always runs.
            if (vAction != null && vObject != null)
            {
                vAction(vObject);
            }
        }

        public static IAction create(Action<T> _fnction, T _obj)
        {
            return new ActionWithOne<T> { p_Action = _fnction, p_Object = _obj };
        }
    }

    public class ActionWithTwo<T1, T2> : IAction
    {
        protected Action<T1, T2> vAction = null;
        protected T1 vObject1 = default(T1);
        protected T2 vObject2 = default(T2);

        public Action<T1, T2> p_Action
        {
            get { return vAction; }
            set { vAction = value; }
        }

        public T1 p_Object1
        {
            get { return vObject1; }
            set { vObject1 = value; }
        }

        public T2 p_Object2
        {
            get { return vObject2; }
            set { vObject2 = value; }
        }

        public void updateAction()
        {
            // Unlike the one-argument form, null arguments are passed through unchanged.
            if (vAction != null)
            {
                vAction(vObject1, vObject2);
            }
        }

        public static IAction create(Action<T1, T2> _fnction, T1 _obj1, T2 _obj2)
        {
            return new ActionWithTwo<T1, T2> { p_Action = _fnction, p_Object1 = _obj1, p_Object2 = _obj2 };
        }
    }

    public class ActionWithParams : IAction
    {
        protected Action<object[]> vAction;
        protected object[] vObject;

        public Action<object[]> p_Action
        {
            get { return vAction; }
            set { vAction = value; }
        }

        public object[] p_Object
        {
            get { return vObject; }
            set { vObject = value; }
        }

        public void updateAction()
        {
            // Only the array itself must be non-null; its elements may be null.
            if (vAction != null && vObject != null)
            {
                vAction(vObject);
            }
        }

        public static IAction create(Action<object[]> _fnction, params object[] _obj)
        {
            // Because of params, create(f) with no extra arguments stores an empty array, which
            // still passes the null check in updateAction.
            return new ActionWithParams { p_Action = _fnction, p_Object = _obj };
        }
    }

    public class ActionCoroutine : IAction
    {
        /// <summary>
        /// Exposed through p_Coroutine; updateAction never advances it.
        /// </summary>
        private IEnumerator vCoroutine = null;
        private EventAction vAfertCaller = null;

        public IEnumerator p_Coroutine
        {
            get { return vCoroutine; }
        }

        public void updateAction()
        {
            // Updating this action only updates the follow-up event.
            if (vAfertCaller != null)
            {
                vAfertCaller.update();
            }
        }

        public static IAction create(IEnumerator _coroutine, EventAction _afterCaller)
        {
            return new ActionCoroutine { vCoroutine = _coroutine, vAfertCaller = _afterCaller };
        }
    }

}
