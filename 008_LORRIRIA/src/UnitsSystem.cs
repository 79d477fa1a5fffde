/*
 * Combinable bit flags for measurement systems, for example SI | Metric is 6.
 */
using System;

namespace LORRIRIA
{
	[Flags]
	public enum UnitsSystem : uint
	{
		None		= 0,
		US			= 0x00000001,
		Metric		= 0x00000002,
		SI			= 0x00000004
	}
}
