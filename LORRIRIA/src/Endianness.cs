namespace LORRIRIA
{
	/// <summary>
	/// The endianness enum specifies the byte order of a value.
	/// </summary>
	public enum Endianness : byte
	{ 
		/// <summary>
		/// Least significant byte first.
		/// </summary>
		Little,

		/// <summary>
		/// Most significant byte first.
		/// </summary>
		Big
	};
}
