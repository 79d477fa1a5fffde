namespace LORRIRIA.Enums {

	/// <summary>
	/// Defines an enumeration type for Yes or No values.
	/// </summary>
	public enum YesNo : byte {
	
		/// <summary>
		/// Sets the value of YesNo to No.
		/// </summary>
		No	= 0,

		/// <summary>
		/// Sets the value of YesNo to Yes.
		/// </summary>
		Yes = 1
	}
}
