using System;

namespace LORRIRIA
{
	/// <summary>
	/// Provides a utility class for common math functions.
	/// </summary>
	public static class MathTool
	{
		/// <summary>
		/// Forces the supplied value to be adjusted to within
		/// the specified range.
		/// </summary>
		/// <typeparam name="T">The type of value.</typeparam>
		/// <param name="value">The value to ensure is between min and max.</param>
		/// <param name="min">The minimum range value.</param>
		/// <param name="max">The maximum range value.</param>
		/// <returns>A value that is within the range specified.</returns>
		public static T AdjustToRange<T>( T value, T min, T max ) where T : IComparable
		{
			// The low bound is applied before the high one, so when min is above max the result is
			// always max: AdjustToRange(5, 10, 3) gives 3.
			if( min.CompareTo( value ) > 0 ) value = min; // input value is too low
			if( max.CompareTo( value ) < 0 ) value = max; // input value is too high
			return value;
		}

		/// <summary>
		/// Determines if a supplied value is within a range.
		/// </summary>
		/// <typeparam name="T">The type of value.</typeparam>
		/// <param name="value">The value to ensure is between min and max.</param>
		/// <param name="min">The minimum range value.</param>
		/// <param name="max">The maximum range value.</param>
		/// <returns>True if the supplied value is within the specified range, inclusive of min and max.</returns>
		public static bool InRange<T>( T value, T min, T max ) where T : IComparable
		{
			// Both ends are inclusive. When min is above max, no value is in range.
			if( min.CompareTo( value ) > 0 ) return false; // input value is too low
			if( max.CompareTo( value ) < 0 ) return false; // input value is too high
			return true;
		}

		/// <summary>
		/// Determines if the input value is even.
		/// </summary>
		/// <param name="value">The value to test.</param>
		/// <returns>True if the supplied value is even. False, otherwise.</returns>
		public static bool IsEven( int value )
		{
			// Testing the low bit also works for negative numbers in two's complement: -4 is even
			// and -3 is odd.
			return ((value & 0x01) != 0x01);
		}

		/// <summary>
		/// Determines if the input value is even.
		/// </summary>
		/// <param name="value">The value to test.</param>
		/// <returns>True if the supplied value is even. False, otherwise.</returns>
		public static bool IsEven( uint value )
		{
			return ((value & 0x01) != 0x01);
		}

		/// <summary>
		/// Determines if the input value is odd.
		/// </summary>
		/// <param name="value">The value to test.</param>
		/// <returns>True if the supplied value is odd. False, otherwise.</returns>
		public static bool IsOdd( int value )
		{
			return ((value & 0x01) == 0x01);
		}

		/// <summary>
		/// Determines if the input value is odd.
		/// </summary>
		/// <param name="value">The value to test.</param>
		/// <returns>True if the supplied value is odd. False, otherwise.</returns>
		public static bool IsOdd( uint value )
		{
			return ((value & 0x01) == 0x01);
		}

		/// <summary>
		/// Rounds a decimal value up to the nearest supplied interval.
		/// </summary>
		/// <param name="value">The value wanted to be rounded.</param>
		/// <param name="interval">The intervale increment.</param>
		/// <returns>The value rounded up.</returns>
		public static decimal RoundUpToInterval( decimal value, decimal interval)
		{
			// Rounds toward positive infinity, so negative values move toward zero: with interval
			// 5, 7 gives 10 and -7 gives -5. A zero interval throws DivideByZeroException.
			return Math.Ceiling(value / interval) * interval;
		}

		/// <summary>
		/// Rounds a decimal value down to the nearest supplied interval.
		/// </summary>
		/// <param name="value">The value wanted to be rounded.</param>
		/// <param name="interval">The intervale increment.</param>
		/// <returns>The value rounded down.</returns>
		public static decimal RoundDownToInterval( decimal value, decimal interval)
		{
			// Rounds toward negative infinity: with interval 5, 7 gives 5 and -7 gives -10. A zero
			// interval throws DivideByZeroException.
			return Math.Floor(value / interval) * interval;
		}

		/// <summary>
		/// Rounds a double value up to the nearest supplied interval.
		/// </summary>
		/// <param name="value">The value wanted to be rounded.</param>
		/// <param name="interval">The intervale increment.</param>
		/// <returns>The value rounded up.</returns>
		public static double RoundUpToInterval( double value, double interval )
		{
			// Unlike the decimal overload, a zero interval returns NaN instead of throwing.
			// Results also carry floating-point rounding error.
			return Math.Ceiling( value / interval ) * interval;
		}

		/// <summary>
		/// Rounds a double value down to the nearest supplied interval.
		/// </summary>
		/// <param name="value">The value wanted to be rounded.</param>
		/// <param name="interval">The intervale increment.</param>
		/// <returns>The value rounded down.</returns>
		public static double RoundDownToInterval( double value, double interval )
		{
			// Rounds in the same direction as the decimal overload, but a zero interval gives NaN.
			return Math.Floor( value / interval ) * interval;
		}
	}
}
