using System.Collections.Generic;

namespace rennotia
{
    //----------------------------------------------------------------------------------------------------
    // a set of values, each held once
    //----------------------------------------------------------------------------------------------------
    public class Set<T>
    {
        protected HashSet<T> vContain = new HashSet<T>();

        public void push(T _data) { vContain.Add(_data); }
        public bool isExist(T _data) { return vContain.Contains(_data); }
        public void allRemove() { vContain.Clear(); }
    }
}
