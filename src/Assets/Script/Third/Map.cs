/*
 * Wraps a Dictionary with push, remove, pop and lookup methods that return the default value
 * instead of throwing when a key is missing. push replaces the value of an existing key. frontPop
 * and backPop take the first or last pair in the dictionary's enumeration order, which Dictionary
 * does not define as insertion order. The merge overloads copy pairs one by one through push.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace rennotia
{
    public class Map<K, T>
    {
        protected Dictionary<K, T> vContain = null;
        /// <summary>
        /// Returned by every lookup or pop that finds nothing.
        /// </summary>
        T vDefault = default(T);

        /// <summary>
        /// Exposes the inner dictionary itself, so changes made through it bypass these methods.
        /// </summary>
        public Dictionary<K, T> vContainPtr { get { return vContain; } }

        public Dictionary<K, T>.Enumerator enumerator { get { return vContain.GetEnumerator(); } }

        public Dictionary<K, T>.ValueCollection vValues { get { return vContain.Values; } }

        /// <summary>
        /// Both arrays are copies; later changes to the map do not affect them.
        /// </summary>
        public T[] vValuesArray { get { T[] values = new T[vContain.Values.Count]; vContain.Values.CopyTo(values, 0); return values; } }
        public K[] vKeyValues { get { K[] keyvalues = new K[vContain.Keys.Count]; vContain.Keys.CopyTo(keyvalues, 0); return keyvalues; } }

        public Dictionary<K, T>.KeyCollection vKeys { get { return vContain.Keys; } }

        public int count { get { return size(); } }

        public Map() { vContain = new Dictionary<K, T>(); }
        public Map(int _capacity) { vContain = new Dictionary<K, T>(_capacity); }
        public Map(IEqualityComparer<K> _equalityComparer) { vContain = new Dictionary<K, T>(_equalityComparer); }
        public Map(int _capacity, IEqualityComparer<K> _equalityComparer) { vContain = new Dictionary<K, T>(_capacity, _equalityComparer); }

        public void push(Map<K, T> REF)
        {
            foreach (KeyValuePair<K, T> keyValue in REF.vContainPtr)
            {
                push(keyValue.Key, keyValue.Value);
            }
        }

        public void push(MapSafe<K, T> REF)
        {
            foreach (KeyValuePair<K, T> keyValue in REF.vContainPtr)
            {
                push(keyValue.Key, keyValue.Value);
            }
        }

        public virtual T push(K _Key, T _Data)
        {
            // Removing first keeps Add from throwing on a duplicate key, so the stored value is
            // replaced.
            if (isExist(_Key))
                remove(_Key);

            vContain.Add(_Key, _Data);
            return _Data;
        }

        public virtual void remove(K _Key)
        {
            if (!vContain.ContainsKey(_Key))
                return;

            vContain.Remove(_Key);
        }

        /// <summary>
        /// Removes only the first pair, in enumeration order, whose value equals _Data; other pairs
        /// with the same value stay.
        /// </summary>
        public virtual void remove(T _Data)
        {
            if (!vContain.ContainsValue(_Data))
                return;

            Dictionary<K, T>.Enumerator enumerator = vContain.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // object.Equals accepts null on either side.
                if (object.Equals(enumerator.Current.Value, _Data))
                {
                    vContain.Remove(enumerator.Current.Key);
                    break;
                }
            }
        }

        public virtual void allRemove()
        {
            if (vContain.Count == 0)
                return;

            vContain.Clear();
        }

        public virtual T backPop()
        {
            if (vContain.Count == 0)
                return vDefault;

            K key = default(K);
            T value = vDefault;

            Dictionary<K, T>.Enumerator enumerator = vContain.GetEnumerator();
            // Walks to the end to find the last pair in enumeration order, so the cost grows with
            // the map size.
            while (enumerator.MoveNext())
            {
                key = enumerator.Current.Key;
                value = enumerator.Current.Value;
            }

            vContain.Remove(key);
            return value;
        }

        public virtual T frontPop()
        {
            if (vContain.Count == 0)
                return vDefault;

            Dictionary<K, T>.Enumerator enumter = vContain.GetEnumerator();
            enumter.MoveNext();

            // Current was captured by MoveNext, so it still returns the removed pair's value.
            vContain.Remove(enumter.Current.Key);
            return enumter.Current.Value;
        }

        public virtual T get(K _Key)
        {
            if (!vContain.ContainsKey(_Key))
                return vDefault;

            T rValue = vContain[_Key];
            return rValue;
        }

        public virtual T pop(K _Key)
        {
            if (!vContain.ContainsKey(_Key))
                return vDefault;

            T rValue = vContain[_Key];
            // The value is read before removal so it can still be returned.
            remove(_Key);

            return rValue;
        }

        public int size()
        {
            int retVal = vContain.Count;
            return retVal;
        }

        public bool isExist(K _Key)
        {
            bool retVal = vContain.ContainsKey(_Key);
            return retVal;
        }

        public T this[K _Key]
        {
            set
            {
                // New keys are written directly; existing keys go through push, so overrides of
                // push only see replacements.
                bool result = isExist(_Key);
                if (!result)
                    vContain[_Key] = value;
                else
                    push(_Key, value);
            }
            get { return get(_Key); }
        }

        public SortedDictionary<K, T> sort(IComparer<K> _ComapreFunc)
        {
            // Builds a new sorted copy ordered by the comparer; the map itself is unchanged.
            return new SortedDictionary<K, T>(vContain, _ComapreFunc);
        }

    }
    
}
