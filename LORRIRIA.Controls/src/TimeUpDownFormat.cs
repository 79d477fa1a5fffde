/*
 * The same time layouts as TimePickerFormat, without a Custom choice.
 */
namespace LORRIRIA.Controls
{
    public enum TimeUpDownFormat
    {
        HourMinSec12,
        HourMinSec24,
        HourMin12,
        HourMin24,
        MinSec
    };
}
