/*
 * Declares two sets of time format names; the picker set matches the up-down set plus a trailing
 * Custom entry.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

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
    }
    public enum TimeUpDownFormat
    {
        HourMinSec12,
        HourMinSec24,
        HourMin12,
        HourMin24,
        MinSec
    }
}
