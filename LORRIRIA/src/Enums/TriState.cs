namespace LORRIRIA.Enums
{
	/// <summary>
	/// Defines an enumeration type for TriState values.
	/// </summary>
	public enum TriState : short 
	{
		/// <summary>
		/// Sets the value of TriState to Off.
		/// </summary>
		Off = 0,

		/// <summary>
		/// Sets the value of TriState to On.
		/// </summary>
		On = 1,
		
		/// <summary>
		/// Sets the value of TriState to Indterminate.
		/// </summary>
		Indeterminate = 2
	}
}
