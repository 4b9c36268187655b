/*
 * Same dictionary wrapper as Map, guarded by the read and write lock methods inherited from
 * ReadWriteThreadBlock. Changes take the write side, and lookups and counts take the read side.
 * Every early return releases the lock it took. The vContainPtr, enumerator, vValues and vKeys
 * properties hand out the inner collections without locking. The merge overloads read the source
 * dictionary directly and lock this map once per pair.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace rennotia
{
    public class MapSafe<K, T> : ReadWriteThreadBlock
    {
        protected Dictionary<K, T> vContain = null;
        T vDefault = default(T);

        public Dictionary<K, T> vContainPtr { get { return vContain; } }

        public Dictionary<K, T>.Enumerator enumerator { get { return vContain.GetEnumerator(); } }

        public Dictionary<K, T>.ValueCollection vValues { get { return vContain.Values; } }

        public T[] vValuesArray
        {
            get
            {
                // The copy is made under the write side even though it only reads.
                writeEnter();

                T[] values = new T[vContain.Values.Count];

                vContain.Values.CopyTo(values, 0);

                writeLeave();

                return values;
            }
        }

        public Dictionary<K, T>.KeyCollection vKeys { get { return vContain.Keys; } }

        public int count { get { return size(); } }

        public MapSafe() { vContain = new Dictionary<K, T>(); }
        public MapSafe(int _capacity) { vContain = new Dictionary<K, T>(_capacity); }
        public MapSafe(IEqualityComparer<K> _equalityComparer) { vContain = new Dictionary<K, T>(_equalityComparer); }
        public MapSafe(int _capacity, IEqualityComparer<K> _equalityComparer) { vContain = new Dictionary<K, T>(_capacity, _equalityComparer); }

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
            // The existence check and the removal each take and release the lock themselves, and
            // the write below takes it again, so a replace happens as three separately locked
            // steps.
            if (isExist(_Key))
                remove(_Key);

            writeEnter();

            try
            {
                // Indexer assignment adds or overwrites, so it does not throw even if the key was
                // inserted between those steps.
                vContain[_Key] = _Data;
            }
            finally
            {
                // Inside finally, so the lock is released even if the assignment throws.
                writeLeave();
            }

            return _Data;
        }

        public virtual void remove(K _Key)
        {
            writeEnter();

            if (!vContain.ContainsKey(_Key))
            {
                writeLeave();
                return;
            }
            
            vContain.Remove(_Key);

            writeLeave();
        }

        public virtual void remove(T _Data)
        {
            writeEnter();

            // The lock is held across both the search and the removal.
            if (!vContain.ContainsValue(_Data))
            {
                writeLeave();
                return;
            }
            

            Dictionary<K, T>.Enumerator enumerator = vContain.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (object.Equals(enumerator.Current.Value, _Data))
                {
                    vContain.Remove(enumerator.Current.Key);
                    break;
                }
            }

            writeLeave();
        }

        public virtual void allRemove()
        {
            writeEnter();

            if (vContain.Count == 0)
            {
                writeLeave();
                return;
            }

            vContain.Clear();

            writeLeave();
        }

        public virtual T backPop()
        {
            writeEnter();

            if (vContain.Count == 0)
            {
                writeLeave();
                return vDefault;
            }
            
            K key = default(K);
            T value = vDefault;

            // Walks to the last pair in enumeration order while holding the write side.
            Dictionary<K, T>.Enumerator enumerator = vContain.GetEnumerator();
            while (enumerator.MoveNext())
            {
                key = enumerator.Current.Key;
                value = enumerator.Current.Value;
            }

            vContain.Remove(key);
            
            writeLeave();

            return value;
        }

        public virtual T frontPop()
        {
            writeEnter();

            if (vContain.Count == 0)
            {
                writeLeave();
                return vDefault;
            }
            
            Dictionary<K, T>.Enumerator enumter = vContain.GetEnumerator();
            enumter.MoveNext();

            vContain.Remove(enumter.Current.Key);
            
            writeLeave();

            // Current was captured by MoveNext, so the removed value is still returned after the
            // lock is released.
            return enumter.Current.Value;
        }

        public virtual T get(K _Key)
        {
            readEnter();

            if (!vContain.ContainsKey(_Key))
            {
                readLeave();
                return vDefault;
            }
            
            T rValue = vContain[_Key];
            
            readLeave();

            return rValue;
        }

        public virtual T pop(K _Key)
        {
            writeEnter();

            if (!vContain.ContainsKey(_Key))
            {
                writeLeave();
                return vDefault;
            }
            
            T rValue = vContain[_Key];
            remove(_Key);

            writeLeave();

            return rValue;
        }

        public int size()
        {
            readEnter();

            int retVal = vContain.Count;

            readLeave();
            return retVal;
        }

        public bool isExist(K _Key)
        {
            readEnter();

            bool retVal = vContain.ContainsKey(_Key);
            
            readLeave();
            return retVal;
        }

        public T this[K _Key]
        {
            set
            {
                // isExist releases its read lock before the write below, so the check and the
                // write are separate steps; existing keys go through push.
                bool result = isExist(_Key);
                if (!result)
                {
                    writeEnter();

                    vContain[_Key] = value; 

                    writeLeave();
                }
                else
                    push(_Key, value);
            }
            get { return get(_Key); }
        }

        public SortedDictionary<K, T> sort(IComparer<K> _ComapreFunc)
        {
            readEnter();

            // The copy is built under the read lock, and the returned dictionary does not follow
            // later changes.
            SortedDictionary<K, T> sorted = new SortedDictionary<K, T>(vContain, _ComapreFunc);

            readLeave();

            return sorted;
        }
    }
}
