namespace LORRIRIA
{
	/// <summary>
	/// Implemented by ReadOnlyObject, whose CheckNotReadOnly throws ReadOnlyException while
	/// IsReadOnly is true.
	/// </summary>
	public interface IReadOnlyObject
	{
		/// <summary>
		/// Determines whether the object is in read-only mode or not.
		/// If IsReadOnly == true you would use that to call CheckNotReadOnly from within the derived class.
		/// </summary>
		bool IsReadOnly { get;}
	}
}
