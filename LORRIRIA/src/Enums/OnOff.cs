namespace LORRIRIA.Enums {

	/// <summary>
	/// Defines an enumeration type for OnOff values.
	/// </summary>
	public enum OnOff : byte {

		/// <summary>
		/// Sets the value of OnOff to Off.
		/// </summary>
		Off	= 0,

		/// <summary>
		/// Sets the value of OnOff to On.
		/// </summary>
		On = 1
	}
}
