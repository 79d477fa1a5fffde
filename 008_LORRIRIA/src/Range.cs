/*
 * Holds a minimum and maximum value pair supplied at construction.
 */
using System;

public class Range<T>
{
    private T m_minimum = default(T);
    private T m_maximum = default(T);

    public Range(T minimum, T maximum)
    {
        m_minimum = minimum;
        m_maximum = maximum;
    }
}
