namespace LORRIRIA.Enums {

	/// <summary>
	/// Defines an enumeration type for StartStop values.
	/// </summary>
	public enum StartStop : byte 
	{

		/// <summary>
		/// Sets the value of StartStop to Stop.
		/// </summary>
		Stop    = 0,

		/// <summary>
		/// Sets the value of StartStop to Start.
		/// </summary>
		Start   = 1
	}
}
