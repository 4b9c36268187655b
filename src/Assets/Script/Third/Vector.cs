/*
 * Wraps a List<T> so that reads past the ends are soft: get, the indexer's getter, frontPop,
 * backPop and pop return default(T) for an index out of range or an empty list. Other calls, such
 * as the indexer's setter and the index forms of remove, pass straight to List and keep its range
 * checks.
 */
using System.Collections.Generic;

namespace rennotia
{
    //----------------------------------------------------------------------------------------------------
    // array list: get/frontPop/backPop give the default value when there is nothing there
    //----------------------------------------------------------------------------------------------------
    public class Vector<T>
    {
        protected List<T> vContain = null;

        public List<T> vContainPtr { get { return vContain; } }
        public List<T>.Enumerator enumerator { get { return vContain.GetEnumerator(); } }
        /// <summary>
        /// Builds a fresh array on each read, so a foreach over it is unaffected when the loop body
        /// adds or removes values. The touch and data managers iterate their listeners this way.
        /// </summary>
        public T[] vValuesArray { get { return vContain.ToArray(); } }
        public int count { get { return vContain.Count; } }

        public Vector() { vContain = new List<T>(); }
        public Vector(int _capacity) { vContain = new List<T>(_capacity); }

        public T this[int _index]
        {
            get { return get(_index); }
            set { vContain[_index] = value; }
        }

        public T push(T _data)
        {
            vContain.Add(_data);
            // Returns the value pushed, so a caller can store and keep it in one step, as
            // pushRegistry does.
            return _data;
        }

        public void push(Vector<T> REF)
        {
            vContain.AddRange(REF.vContain);
        }

        public void push(List<T> REF)
        {
            vContain.AddRange(REF);
        }

        public void push(int _index, T _data)
        {
            vContain.Insert(_index, _data);
        }

        public bool isExist(T _data)
        {
            return vContain.Contains(_data);
        }

        public T get(int _index)
        {
            if (_index < 0 || _index >= vContain.Count)
                return default(T);

            return vContain[_index];
        }

        public T frontPop()
        {
            if (vContain.Count == 0)
                return default(T);

            T kValue = vContain[0];
            // Removing the first value shifts every other value down.
            vContain.RemoveAt(0);
            return kValue;
        }

        public T backPop()
        {
            if (vContain.Count == 0)
                return default(T);

            T kValue = vContain[vContain.Count - 1];
            vContain.RemoveAt(vContain.Count - 1);
            return kValue;
        }

        public void remove(T _data)
        {
            vContain.Remove(_data);
        }

        public void remove(int _index)
        {
            vContain.RemoveAt(_index);
        }

        // takes out the value at the index
        public T pop(int _index)
        {
            // For example, pop(5) on three values returns default(T) and removes nothing; pop(1)
            // returns the middle value and leaves two.
            T kValue = get(_index);
            if (_index >= 0 && _index < vContain.Count)
                vContain.RemoveAt(_index);
            return kValue;
        }

        public void remove(int _index, int _count)
        {
            vContain.RemoveRange(_index, _count);
        }

        public void allRemove()
        {
            vContain.Clear();
        }

        public void sort(IComparer<T> _compare)
        {
            vContain.Sort(_compare);
        }
    }
}
