using System.Collections.Generic;

namespace LORRIRIA
{
	/// <summary>
	/// Each member takes the lock for one call only. A Count check followed by an indexer or
	/// RemoveAt call is not atomic across threads.
	/// </summary>
	public class ThreadSafeList<T>
	{
		private object m_lock = new object();
		private List<T> m_list = null;

		public ThreadSafeList()
		{
			m_list = new List<T>();
		}
		public ThreadSafeList(int capacity)
		{
			m_list = new List<T>(capacity);
		}

		public void Clear()
		{
			lock (m_lock)
			{
				m_list.Clear();
			}
		}
		public bool Remove(T item)
		{
			lock (m_lock)
			{
				return m_list.Remove(item);
			}
		}
		/// <summary>
		/// Reads and removes the item under one lock, so no other thread can change the list
		/// between the two steps. An invalid index throws ArgumentOutOfRangeException.
		/// </summary>
		public T RemoveAt(int index)
		{
			lock (m_lock)
			{
				T value = m_list[index];
				m_list.RemoveAt(index);
				return value;
			}
		}
		public void Add(T item)
		{
			lock (m_lock)
			{
				m_list.Add(item);
			}
		}

		public int Count
		{
			get
			{
				lock (m_lock)
				{
					return m_list.Count;
				}
			}
		}
		public T this[int index]
		{
			get
			{
				lock (m_lock)
				{
					return m_list[index];
				}
			}
		}
	}
}
