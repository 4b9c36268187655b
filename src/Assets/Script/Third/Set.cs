/*
 * Wraps a HashSet: pushing a value already held changes nothing, and removing a value not held is
 * ignored.
 */
using System.Collections.Generic;

namespace rennotia
{
    //----------------------------------------------------------------------------------------------------
    // a set of values, each held once
    //----------------------------------------------------------------------------------------------------
    public class Set<T>
    {
        /// <summary>
        /// Public, so callers can enumerate the values directly.
        /// </summary>
        public HashSet<T> vContainPtr = new HashSet<T>();
        public int count { get { return vContainPtr.Count; } }

        public void push(T _data) { vContainPtr.Add(_data); }
        public void remove(T _data) { vContainPtr.Remove(_data); }
        public bool isExist(T _data) { return vContainPtr.Contains(_data); }
        public void allRemove() { vContainPtr.Clear(); }
    }
}
