using System;

namespace LORRIRIA.Controls
{
    /// <summary>
    /// Shows an IntegerUpDown value in seconds as minutes:seconds; 90 gives "1:30".
    /// </summary>
    public class IntegerMinSecFormater : IIntegerUpDownFormater
    {
        public string GetFormatedValue(Int64 value)
        {
            return String.Format("{0}:{1:00}", value / 60, Math.Abs(value % 60));
        }
    }
}
