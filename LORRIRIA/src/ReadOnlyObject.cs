namespace LORRIRIA
{
	/// <summary>
	/// Base class for objects that need to be flagged as read-only.
	/// </summary>
	public class ReadOnlyObject : IReadOnlyObject
	{
		#region members

		/// <summary>
		/// While set, every change that a derived class guards with CheckNotReadOnly is refused.
		/// </summary>
		private bool m_readOnly;

		#endregion 

		#region c'tor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="readOnly">
		/// Set to <see langword="true"/> if the object should be read-only, <see langword="false"/>, otherwise.
		/// </param>
		protected ReadOnlyObject( bool readOnly )
		{
			m_readOnly = readOnly;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		protected ReadOnlyObject() : this( false ) { }

		#endregion

		#region - Methods -
		/// <summary>
		/// Checks to make sure the object is not read-only.
		/// </summary>
		/// <remarks>
		/// Use to throw exceptions.
		/// </remarks>
		/// <exception cref="LORRIRIA.ReadOnlyException">
		/// Thrown if the object is read-only.
		/// </exception>
		protected void CheckNotReadOnly()
		{
			// Call this before altering any state, so that a refused change leaves the object as
			// it was.
			if( m_readOnly ) throw new ReadOnlyException();
		}

		/// <summary>
		/// Sets the read-only value of the object.
		/// </summary>
		/// <param name="value">The read-only value to assign.</param>
		protected void SetReadOnly( bool value )
		{
			// Protected, so only the derived class can set or clear the flag. Outside code sees it
			// only through IsReadOnly.
			m_readOnly = value;
		}

		#endregion

		#region IReadOnlyObject Members
		/// <summary>
		/// Flags an object as read-only, or not, so that the read-only object
		/// cannot be changed, or changed from read-only, by user modification.
		/// </summary>
		/// <remarks>
		/// A read-only object persists as read-only, even through load/save operations.
		/// </remarks>
		public bool IsReadOnly
		{
			get
			{ return m_readOnly; }
		}

		#endregion
	}

	/// <summary>
	/// Defines an interface for an object that has a read-only setting.
	/// </summary>
	public interface IReadOnlyObject
	{
		/// <summary>
		/// Flags an object as read-only, or not, so that the read-only object
		/// cannot be changed, or changed from read-only, by user modification.
		/// </summary>
		/// <remarks>
		/// A read-only object persists as read-only, even through load/save operations.
		/// </remarks>
		bool IsReadOnly{get;}
	}
}
