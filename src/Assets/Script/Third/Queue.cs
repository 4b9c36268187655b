/*
 * Wraps a generic FIFO queue: push adds at the back and frontPop takes from the front. Bulk push
 * overloads for arrays, lists and both vector types enqueue element by element in index order.
 * Null values are skipped, and pops on an empty queue return the default value instead of
 * throwing.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

namespace rennotia
{
    public class Queue<T>
    {
        protected System.Collections.Generic.Queue<T> vContain = null;
        /// <summary>
        /// Returned by frontPop and frontPopNotRemove when the queue is empty.
        /// </summary>
        T vDefault = default(T);

        public Queue()
        {
            vContain = new System.Collections.Generic.Queue<T>(); 
        }

        public Queue(int _initCount)
        {
            vContain = new System.Collections.Generic.Queue<T>(_initCount);
        }

        public System.Collections.Generic.Queue<T> vContainPtr { get { return vContain; } }

        public System.Collections.Generic.Queue<T>.Enumerator enumerator { get { return vContain.GetEnumerator(); } }

        public T[] vValuesArray { get { return vContain.ToArray(); } }

        public int count { get { return size(); } }

        public virtual void push(T[] REF)
        {
            for (int i = 0; i < REF.Length; i++)
            {
                push(REF[i]);
            }
        }

        public virtual void push(System.Collections.Generic.List<T> REF)
        {
            for (int i = 0; i < REF.Count; i++)
            {
                push(REF[i]);
            }
        }

        public virtual void push(Vector<T> REF)
        {
            // A null Vector or VectorSafe source is ignored.
            if (REF == null)
                return;

            for (int i = 0; i < REF.count; i++)
            {
                push(REF.get(i));
            }
        }

        public virtual void push(VectorSafe<T> REF)
        {
            if (REF == null)
                return;

            for (int i = 0; i < REF.count; i++)
            {
                push(REF.get(i));
            }
        }

        public virtual void push(T _value)
        {
            // Nulls are dropped, so count includes only non-null items; for a value-type T this
            // check never matches.
            if (_value == null)
                return;

            vContain.Enqueue(_value);
        }

        public virtual void allRemove()
        {
            if (vContain.Count == 0)
                return;

            vContain.Clear();
        }

        public virtual T frontPop()
        {
            if (vContain.Count == 0)
                return vDefault;

            return vContain.Dequeue();
        }

        public virtual T frontPopNotRemove()
        {
            if (vContain.Count == 0)
                return vDefault;

            // Peek returns the front item and leaves it in the queue.
            return vContain.Peek();
        }

        public int size()
        {
            int retVal = vContain.Count;
            return retVal;
        }

        public bool isExist(T _Data)
        {
            bool retVal = vContain.Contains(_Data);
            return retVal;
        }

        public void trim()
        {
            // Shrinks the internal capacity toward the current count.
            vContain.TrimExcess();
        }
    }
}
