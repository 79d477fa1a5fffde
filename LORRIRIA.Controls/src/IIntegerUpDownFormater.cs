/*
 * Lets callers decide how a 64-bit integer value is turned into display text.
 */
using System;

namespace LORRIRIA.Controls
{
    public interface IIntegerUpDownFormater
    {
        string GetFormatedValue(Int64 value);
    }
}
