namespace LORRIRIA
{
	/// <summary>
	/// Base for objects that can be locked. Derived classes call CheckNotReadOnly at the start of
	/// each mutator. SetReadOnly(false) unlocks again, so the lock is not permanent.
	/// </summary>
	public class ReadOnlyObject : IReadOnlyObject
	{
		private bool m_readOnly;

		/// <summary>
		/// Constructs a ReadOnlyObject
		/// </summary>
		protected ReadOnlyObject(bool readOnly)
		{
			m_readOnly = readOnly;
		}

		/// <summary>
		/// Constructs a ReadOnlyObject
		/// </summary>
		protected ReadOnlyObject() : this(false)
		{
		}

		/// <summary>
		/// Checks whether the object needs to be accessed in read-only mode.
		/// If so, a ReadOnlyException is thrown
		/// </summary>
		protected void CheckNotReadOnly()
		{
			if (m_readOnly)
			{
				throw new ReadOnlyException();
			}
		}	

		/// <summary>
		/// Sets the object into a state that will only allow it to be accessed in read-only mode.
		/// </summary>
		protected void SetReadOnly(bool value)
		{
			m_readOnly = value;
		}

		/// <summary>
		/// Whether the object is in read-only mode.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return m_readOnly;
			}
		}
	}
}
