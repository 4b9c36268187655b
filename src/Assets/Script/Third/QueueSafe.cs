/*
 * Same FIFO wrapper as Queue, with each single push, pop, peek, count, contains and trim call
 * wrapped in the lock methods inherited from ReadWriteThreadBlock. Bulk pushes lock once per
 * element, not for the whole batch, so items pushed from other threads can end up between them.
 * vContainPtr and enumerator return the inner queue objects without locking.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


namespace rennotia
{
    public class QueueSafe<T> : ReadWriteThreadBlock
    {
        protected System.Collections.Generic.Queue<T> vContain = null;
        /// <summary>
        /// Returned by frontPop and frontPopNotRemove when the queue is empty.
        /// </summary>
        T vDefault = default(T);

        public QueueSafe()
        {
            vContain = new System.Collections.Generic.Queue<T>(); 
        }

        public QueueSafe(int _initCount)
        {
            vContain = new System.Collections.Generic.Queue<T>(_initCount);
        }

        public System.Collections.Generic.Queue<T> vContainPtr { get { return vContain; } }

        public System.Collections.Generic.Queue<T>.Enumerator enumerator { get { return vContain.GetEnumerator(); } }

        public T[] vValuesArray
        {
            get
            {
                writeEnter();

                // ToArray returns a copy in dequeue order.
                T[] vRet = vContain.ToArray();

                readLeave();
                return vRet;
            }
        }

        public int count { get { return size(); } }

        public virtual void push(T[] REF)
        {
            // Each element goes through push(T) and takes its own lock.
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
            // Nulls are rejected before any lock is taken.
            if (_value == null)
                return;

            writeEnter();

            vContain.Enqueue(_value);

            readLeave();
        }

        public virtual void allRemove()
        {
            // Count is read before the lock is taken, so an empty queue returns without locking.
            if (vContain.Count == 0)
                return;

            writeEnter();

            vContain.Clear();

            readLeave();
        }

        public virtual T frontPop()
        {
            writeEnter();

            // An empty queue releases the lock and returns the default instead of letting Dequeue
            // throw.
            if (vContain.Count == 0)
            {
                readLeave();
                return vDefault;
            }

            T vRet = vContain.Dequeue();

            readLeave();

            return vRet;
        }

        public virtual T frontPopNotRemove()
        {
            writeEnter();

            if (vContain.Count == 0)
            {
                readLeave();
                return vDefault;
            }

            // Peek leaves the front item in place.
            T vRet = vContain.Peek();

            readLeave();

            return vRet;
        }

        public int size()
        {
            writeEnter();

            int retVal = vContain.Count;

            readLeave();
            return retVal;
        }

        public bool isExist(T _Data)
        {
            writeEnter();

            bool retVal = vContain.Contains(_Data);

            readLeave();
            return retVal;
        }

        public void trim()
        {
            writeEnter();

            // Capacity is trimmed while the lock is held.
            vContain.TrimExcess();

            readLeave();
        }
    }
}
