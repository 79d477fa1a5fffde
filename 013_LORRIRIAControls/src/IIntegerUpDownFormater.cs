/*
 * Lets an implementer turn a long value into the text to display for it.
 */
namespace LORRIRIA.Controls
{
    public interface IIntegerUpDownFormater
    {
        string GetFormatedValue(long value);
    }
}
