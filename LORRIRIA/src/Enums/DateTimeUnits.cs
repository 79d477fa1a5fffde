namespace LORRIRIA.Enums
{
	/// <summary>
	/// Determines the types of units in a DateTime object.
	/// </summary>
	public enum DateTimeUnits : byte 
	{
		/// <summary>
		/// Year
		/// </summary>
		Year, 

		/// <summary>
		/// Month
		/// </summary>
		Month, 

		/// <summary>
		/// Day
		/// </summary>
		Day, 

		/// <summary>
		/// Hour
		/// </summary>
		Hour,

		/// <summary>
		/// Minute
		/// </summary>
		Minute, 

		/// <summary>
		/// Second
		/// </summary>
		Second, 

		/// <summary>
		/// Millisecond
		/// </summary>
		Millisecond
	};
}
