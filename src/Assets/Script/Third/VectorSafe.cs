using System.Collections.Generic;

namespace rennotia
{
    //----------------------------------------------------------------------------------------------------
    // Vector with every call inside the lock
    //----------------------------------------------------------------------------------------------------
    public class VectorSafe<T> : ReadWriteThreadBlock
    {
        protected List<T> vContain = new List<T>();

        public int count { get { return size(); } }

        public int size()
        {
            readEnter();
            int iCount = vContain.Count;
            readLeave();
            return iCount;
        }

        public T push(T _data)
        {
            writeEnter();
            vContain.Add(_data);
            writeLeave();
            return _data;
        }

        public T get(int _index)
        {
            readEnter();
            T kValue = (_index < 0 || _index >= vContain.Count) ? default(T) : vContain[_index];
            readLeave();
            return kValue;
        }

        public void allRemove()
        {
            writeEnter();
            vContain.Clear();
            writeLeave();
        }

        public void sort(IComparer<T> _compare)
        {
            writeEnter();
            vContain.Sort(_compare);
            writeLeave();
        }
    }
}
