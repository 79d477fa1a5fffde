/*
 * Byte codes that number the attributes of an analog input object, and the change-of-state status
 * values such an input reports.
 */
namespace LORRIRIA.N2
{
    public enum AnalogInputAttribute : byte
    {
        Configuration = 1,
        Status = 2,
        AnalogValue = 3,
        LinearRanging1 = 4,
        LinearRanging2 = 5,
        LinearRanging3 = 6,
        LinearRanging4 = 7,
        LowAlarmLimit = 8,
        LowWarningLimit = 9,
        HighWarningLimit = 10,
        HighAlarmLimit = 11,
        Differential = 12,
        FilterWeight = 13,
        AIOffset = 14
    }

    /// <summary>
    /// The status values use every code from 0 to 7, so all eight three-bit values are covered,
    /// including UNDEFINED at 7.
    /// </summary>
    public enum AnalogInputCosStatus : byte
    {
        Normal = 0x0,
        Trouble = 0x1,
        NotAvailable = 0x2,
        LowWarning = 0x3,
        LowAlarm = 0x4,
        HighWarning = 0x5,
        HighAlarm = 0x6,
        UNDEFINED = 0x7
    }
}
