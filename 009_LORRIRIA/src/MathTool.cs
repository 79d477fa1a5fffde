/*
 * Static helpers for clamping and range tests on any IComparable, parity tests by the low bit, and
 * snapping decimals or doubles to multiples of an interval.
 */
using System;

namespace LORRIRIA
{
	public static class MathTool
	{
		/// <summary>
		/// Clamps value to the range; if min exceeds max, max wins: value 5, min 8, max 3 gives 8,
		/// then 3.
		/// </summary>
		public static T AdjustToRange<T>(T value, T min, T max)
			where T : System.IComparable
		{
			if (min.CompareTo(value) > 0) { value = min; }
			if (max.CompareTo(value) < 0) { value = max; }
			return value;
		}

		public static bool InRange<T>(T value, T min, T max)
			where T : System.IComparable
		{
			if (min.CompareTo(value) > 0) { return false; }
			if (max.CompareTo(value) < 0) { return false; }
			return true;
		}

		public static bool IsEven(int value)
		{
			return ((value & 0x01) != 0x01);
		}
		public static bool IsEven(uint value)
		{
			return ((value & 0x01) != 0x01);
		}

		public static bool IsOdd(int value)
		{
			return ((value & 0x01) == 0x01);
		}
		public static bool IsOdd(uint value)
		{
			return ((value & 0x01) == 0x01);
		}

		/// <summary>
		/// Divides, rounds up, then multiplies: value 7 with interval 5 gives Ceiling(1.4) × 5 =
		/// 10; a zero decimal interval throws.
		/// </summary>
		public static decimal RoundUpToInterval(decimal value, decimal interval)
		{
			return Math.Ceiling(value / interval) * interval;
		}
		public static decimal RoundDownToInterval(decimal value, decimal interval)
		{
			return Math.Floor(value / interval) * interval;
		}

		public static double RoundUpToInterval(double value, double interval)
		{
			return Math.Ceiling(value / interval) * interval;
		}
		public static double RoundDownToInterval(double value, double interval)
		{
			return Math.Floor(value / interval) * interval;
		}
	}
}
