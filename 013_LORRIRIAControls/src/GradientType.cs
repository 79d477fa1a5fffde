/*
 * Names seven gradient choices, from None through the horizontal and vertical center options.
 */
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
    public enum GradientType
    {
        None,
        TopBottom,
        LeftRight,
        DiagonalLeft,
        DiagonalRight,
        HorizontalCenter,
        VerticalCenter
    }
}
