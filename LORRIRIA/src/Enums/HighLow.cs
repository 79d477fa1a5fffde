namespace LORRIRIA.Enums {

	/// <summary>
	/// Defines an enumeration type for High or Low (0 or non-zero).
	/// </summary>
	public enum HighLow : byte {

		/// <summary>
		/// Sets the value of HighLow to High.
		/// </summary>
		High	= 0,

		/// <summary>
		/// Sets the value of HighLow to Low.
		/// </summary>
		Low = 1
	}
}
