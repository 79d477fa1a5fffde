using System;

namespace LORRIRIA
{
    /// <summary>
    /// Implements methods for performing mathmatical calculations and operations.
    /// </summary>
    public static class MathTool
    {
        #region Generics

        /// <summary>
        /// Adjusts a value to be in the specified range.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static T AdjustToRange<T>(T value, T min, T max) where T : IComparable
        {
            // Both bounds are applied in turn. If min is greater than max, max wins.
            if (min.CompareTo(value) > 0) value = min;
            if (max.CompareTo(value) < 0) value = max;

            return value;
        }

        /// <summary>
        /// Indicates if a value is in a given range.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static bool InRange<T>(T value, T min, T max) where T : IComparable
        {
            // Both ends are inclusive. For example, InRange(5, 1, 5) returns true.
            if (min.CompareTo(value) > 0) return false;
            if (max.CompareTo(value) < 0) return false;

            return true;
        }

        #endregion

        #region Even/Odd Determination

        /// <summary>
        /// Returns a boolean indicating if the specified value is an even number
        /// (i.e. divisible by 2 with no remainder).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsEven(int value)
        {
            // The low bit decides the result, so negative ints work too: -3 & 1 is 1, which makes
            // it odd.
            return ((value & 0x1) != 1);
        }

        /// <summary>
        /// Returns a boolean indicating if the specified value is an even number
        /// (i.e. divisible by 2 with no remainder).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsEven(uint value)
        {
            return ((value & 0x1) != 1);
        }

        /// <summary>
        /// Returns a boolean indicating if the specified value is an odd number
        /// (i.e. not divisible by 2).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsOdd(int value)
        {
            return ((value & 0x1) == 1);
        }

        /// <summary>
        /// Returns a boolean indicating if the specified value is an odd number
        /// (i.e. not divisible by 2).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsOdd(uint value)
        {
            return ((value & 0x1) == 1);
        }

        #endregion

        #region Rounding

        public static decimal RoundUpToInterval(decimal value, decimal interval)
        {
            // The interval must be nonzero. Zero throws DivideByZeroException for decimal. For
            // example, 7 with an interval of 5 gives 10.
            return Math.Ceiling(value/interval) * interval;
        }

        public static decimal RoundDownToInterval(decimal value, decimal interval)
        {
            // For example, -7 with an interval of 5 gives -10, because Floor rounds toward
            // negative infinity.
            return Math.Floor(value/interval) * interval;
        }

        public static double RoundUpToInterval(double value, double interval)
        {
            // For double, a zero interval gives Infinity or NaN instead of throwing.
            return Math.Ceiling(value/interval) * interval;
        }

        public static double RoundDownToInterval(double value, double interval)
        {
            return Math.Floor(value/interval) * interval;
        }

        #endregion
    }
}
