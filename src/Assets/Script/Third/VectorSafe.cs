/*
 * Puts a lock round each Vector call it exposes, taking the read or write side of the one
 * inherited lock. Each call is guarded on its own. Reading count and then calling get takes two
 * separate locks, so another thread may change the list in between.
 */
using System.Collections.Generic;

namespace rennotia
{
    //----------------------------------------------------------------------------------------------------
    // Vector with every call inside the lock
    //----------------------------------------------------------------------------------------------------
    public class VectorSafe<T> : ReadWriteThreadBlock
    {
        protected Vector<T> vContain = new Vector<T>();

        public int count { get { return size(); } }

        public int size()
        {
            readEnter();
            int iCount = vContain.count;
            readLeave();
            return iCount;
        }

        public T push(T _data)
        {
            writeEnter();
            vContain.push(_data);
            writeLeave();
            // Returns the argument itself, not a value read back under the lock.
            return _data;
        }

        public T get(int _index)
        {
            readEnter();
            T kValue = vContain.get(_index);
            readLeave();
            return kValue;
        }

        public void allRemove()
        {
            writeEnter();
            vContain.allRemove();
            writeLeave();
        }

        public void sort(IComparer<T> _compare)
        {
            writeEnter();
            vContain.sort(_compare);
            writeLeave();
        }
    }
}
