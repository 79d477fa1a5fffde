using System;

/// <summary>
/// Declared outside the LORRIRIA namespace. The bounds are stored as given, with no check that
/// minimum does not exceed maximum.
/// </summary>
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
