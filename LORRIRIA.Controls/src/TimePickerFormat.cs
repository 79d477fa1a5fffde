/*
 * Time layouts: hours, minutes and seconds or hours and minutes in 12- or 24-hour form, minutes
 * and seconds, or Custom.
 */
namespace LORRIRIA.Controls
{
    public enum TimePickerFormat
    {
        HourMinSec12,
        HourMinSec24,
        HourMin12,
        HourMin24,
        MinSec,
        Custom
    };
}
