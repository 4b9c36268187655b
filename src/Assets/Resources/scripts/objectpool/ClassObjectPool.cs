/*
 * Recycles plain class objects: Dispose on a ClassObject pushes it onto the singleton pool's stack
 * for its runtime type, and pop<T> hands back the top of T's stack or constructs a new T. The
 * vPooled flag marks objects sitting in the pool, so a second Dispose is ignored and pop clears
 * the mark. Objects come back as they were left; resetting them is the job of the code that
 * disposes them.
 */
using System;
using System.Collections.Generic;

namespace ClassObjectPool
{
    //----------------------------------------------------------------------------------------------------
    // an object that goes back to the pool when it is disposed
    //----------------------------------------------------------------------------------------------------
    public class ClassObject : IDisposable
    {
        internal bool vPooled = false;

        public virtual void Dispose()
        {
            SingletonObject<ClassObjectPool>.instance.push(this);
        }
    }

    //----------------------------------------------------------------------------------------------------
    // pool of ClassObjects by type: pop gives a returned one or a new one
    //----------------------------------------------------------------------------------------------------
    public class ClassObjectPool : SingletonObject<ClassObjectPool>
    {
        /// <summary>
        /// Keyed by the exact runtime type, so a subclass instance goes to its own stack and
        /// pop&lt;T&gt; looks only under typeof(T).
        /// </summary>
        private Dictionary<Type, Stack<ClassObject>> vPool = new Dictionary<Type, Stack<ClassObject>>();

        public T pop<T>() where T : ClassObject, new()
        {
            Stack<ClassObject> kStack;
            if (vPool.TryGetValue(typeof(T), out kStack) && kStack.Count > 0)
            {
                ClassObject kObject = kStack.Pop();
                kObject.vPooled = false;
                return (T)kObject;
            }
            return new T();
        }

        public void push(ClassObject _object)
        {
            // A null object or one already in the pool is ignored, so disposing twice does not put
            // it in the stack twice.
            if (null == _object || _object.vPooled)
                return;

            Stack<ClassObject> kStack;
            if (!vPool.TryGetValue(_object.GetType(), out kStack))
            {
                kStack = new Stack<ClassObject>();
                vPool.Add(_object.GetType(), kStack);
            }
            _object.vPooled = true;
            kStack.Push(_object);
        }
    }
}
