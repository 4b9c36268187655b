// Stand-in for UnityEngine.MonoBehaviour, coroutines and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForFixedUpdate : YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float vSeconds;
        public WaitForSeconds(float seconds) { vSeconds = seconds; }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float vUntil;
        public WaitForSecondsRealtime(float time) { vUntil = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < vUntil; } }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> vPredicate;
        public WaitUntil(Func<bool> predicate) { vPredicate = predicate; }
        public override bool keepWaiting { get { return !vPredicate(); } }
    }
    public class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> vPredicate;
        public WaitWhile(Func<bool> predicate) { vPredicate = predicate; }
        public override bool keepWaiting { get { return vPredicate(); } }
    }
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// isDone starts true in this stub, so yielding a new AsyncOperation does not wait and
        /// progress reads 1. In Unity both follow the load as it runs.
        /// </summary>
        public bool isDone { get; internal set; } = true;
        public float progress { get { return isDone ? 1f : 0f; } }
        public int priority { get; set; }
        /// <summary>
        /// allowSceneActivation is only stored in this stub. In Unity, setting it false holds a
        /// scene load at progress 0.9, with isDone false, until it is set back to true.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> vStack = new Stack<IEnumerator>();
        internal readonly string vMethodName;
        internal readonly IEnumerator vRoutine;
        internal bool vDone;
        internal float vWaitUntil = -1f;
        internal bool vWaitEndOfFrame;
        internal object vWaitFor;

        internal Coroutine(IEnumerator routine, string methodName)
        {
            vRoutine = routine; vMethodName = methodName;
            vStack.Push(routine);
        }

        // true while the routine waits on something that is not over yet
        internal bool isWaiting()
        {
            if (vWaitUntil >= 0f && Time.time < vWaitUntil) return true;
            vWaitUntil = -1f;
            if (vWaitFor is Coroutine && !((Coroutine)vWaitFor).vDone) return true;
            if (vWaitFor is AsyncOperation && !((AsyncOperation)vWaitFor).isDone) return true;
            vWaitFor = null;
            return false;
        }

        // runs the routine up to its next yield
        internal void step()
        {
            while (!vDone && vStack.Count > 0)
            {
                IEnumerator top = vStack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { vDone = true; PlayerLoop.report(e); return; }
                if (vDone) return;
                if (!more) { vStack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator && !(y is CustomYieldInstruction)) { vStack.Push((IEnumerator)y); continue; }
                if (y is CustomYieldInstruction) { if (((CustomYieldInstruction)y).keepWaiting) { vStack.Push((IEnumerator)y); return; } continue; }
                if (y is WaitForSeconds) vWaitUntil = Time.time + ((WaitForSeconds)y).vSeconds;
                else if (y is WaitForEndOfFrame) vWaitEndOfFrame = true;
                else if (y is Coroutine || y is AsyncOperation) vWaitFor = y;
                return;
            }
            vDone = true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> vCoroutines = new List<Coroutine>();
        internal bool vAwoken;
        internal bool vStarted;

        public bool useGUILayout { get; set; } = true;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return startCoroutine(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = PlayerLoop.call(this, methodName, value) as IEnumerator;
            if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return startCoroutine(routine, methodName);
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        Coroutine startCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(routine, methodName);
            vCoroutines.Add(c);
            c.step();
            if (c.vDone) vCoroutines.Remove(c);
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in vCoroutines.ToArray()) if (c.vMethodName == methodName) StopCoroutine(c);
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in vCoroutines.ToArray()) if (c.vRoutine == routine) StopCoroutine(c);
        }
        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.vDone = true;
            vCoroutines.Remove(routine);
        }
        public void StopAllCoroutines()
        {
            // Invoke and InvokeRepeating run as coroutines in this stub, so StopAllCoroutines also
            // cancels them. In Unity, pending invokes survive StopAllCoroutines.
            foreach (Coroutine c in vCoroutines) c.vDone = true;
            vCoroutines.Clear();
        }

        public void Invoke(string methodName, float time) { StartCoroutine(invokeLater(methodName, time, -1f)); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { StartCoroutine(invokeLater(methodName, time, repeatRate)); }
        public void CancelInvoke() { foreach (Coroutine c in vCoroutines.ToArray()) if (c.vRoutine is InvokeRoutine) StopCoroutine(c); }
        public void CancelInvoke(string methodName) { foreach (Coroutine c in vCoroutines.ToArray()) if (c.vRoutine is InvokeRoutine && ((InvokeRoutine)c.vRoutine).vName == methodName) StopCoroutine(c); }
        public bool IsInvoking(string methodName) { foreach (Coroutine c in vCoroutines) if (c.vRoutine is InvokeRoutine && ((InvokeRoutine)c.vRoutine).vName == methodName) return true; return false; }

        IEnumerator invokeLater(string methodName, float time, float repeat) { return new InvokeRoutine(this, methodName, time, repeat); }

        class InvokeRoutine : IEnumerator
        {
            internal readonly string vName;
            readonly MonoBehaviour vOwner;
            readonly float vRepeat;
            float vNext;
            bool vFirst = true;
            public InvokeRoutine(MonoBehaviour owner, string name, float time, float repeat) { vOwner = owner; vName = name; vRepeat = repeat; vNext = time; }
            public object Current { get; private set; }
            public bool MoveNext()
            {
                if (vFirst) { vFirst = false; Current = new WaitForSeconds(vNext); return true; }
                PlayerLoop.invoke(vOwner, vName, null);
                if (vRepeat < 0f) return false;
                Current = new WaitForSeconds(vRepeat);
                return true;
            }
            public void Reset() { }
        }
    }
}
