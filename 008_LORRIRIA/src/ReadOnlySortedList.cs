using System;
using System.Collections;
using System.Collections.Generic;

namespace LORRIRIA
{
    /// <summary>
    /// Implements a sorted list that cannot be modified.
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    public class ReadOnlySortedList<TKey, TValue> : IEnumerable<TValue>
    {
        private SortedList<TKey, TValue> m_list;

        public ReadOnlySortedList(SortedList<TKey, TValue> list)
        {
            if (list == null) throw new ArgumentNullException();

            // The list is wrapped, not copied, so changes made through the caller's reference show
            // through.
            m_list = list;
        }

        #region IEnumerable<TValue> Members

        IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator()
        {
            return m_list.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.Values.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Indicates if this list contains a value with the specified key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainsKey(TKey key)
        {
            return m_list.ContainsKey(key);
        }

        /// <summary>
        /// Indicates if this list contains the specified value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool ContainsValue(TValue value)
        {
            return m_list.ContainsValue(value);
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        public TValue this[TKey key]
        {
            get { return m_list[key]; }
        }

        public TValue this[int index]
        {
            // The index is in key order, because SortedList keeps its values sorted by key.
            get { return m_list.Values[index]; }
        }
    }
}
