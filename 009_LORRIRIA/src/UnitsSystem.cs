using System;

namespace LORRIRIA
{
	/// <summary>
	/// This flags enum is a list of Unit systems in which units can be defined.
	/// </summary>
	[Flags]
	public enum UnitsSystem : uint
	{
		/// <summary>
		/// Each system is a separate bit, so they combine: Metric | SI is 6, as used on
		/// SIUnitsPrefix.
		/// </summary>
		None = 0x00000000,

		/// <summary>
		/// The US/Imperial system of measurement.  All flavors of the US/Imperial units.
		/// </summary>
		US = 0x00000001,

		/// <summary>
		/// The Metric system of measurement.  All flavors of the Metric units.  Other than SI units.
		/// </summary>
		Metric = 0x00000002,

		/// <summary>
		/// The SI system of measurement.  All flavors of the SI units.
		/// </summary>
		SI = 0x00000004
	}
}
