using System;
using System.Collections;
using System.Collections.Generic;

namespace LORRIRIA
{
	/// <summary>
	/// A list that cannot be modified through this class. The list is wrapped, not copied, so
	/// changes made through the caller's reference show through.
	/// </summary>
	public class ReadOnlyList<T> : IEnumerable<T>
	{
		private List<T> m_list;

		public ReadOnlyList(List<T> list)
		{
			if (list == null) throw new ArgumentNullException();

			m_list = list;
		}

		#region IEnumerable<T> Members

		public IEnumerator<T> GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		#endregion

		public bool Contains(T item)
		{
			return m_list.Contains(item);
		}

		public int Count
		{
			get { return m_list.Count; }
		}

		public T this[int index]
		{
			get { return m_list[index]; }
		}
	}
}
