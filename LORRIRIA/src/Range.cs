/*
 * Holds a minimum and maximum of any type T, set by the constructor.
 */
using System;

public class Range<T>
{
	#region helpers
	T m_minimum = default(T);
	T m_maximum = default(T);
	#endregion
	
	/// <summary>
	/// Stores both bounds as given, without checking that minimum is below maximum.
	/// </summary>
	public Range(T minimum, T maximum)
	{
		m_minimum = minimum;
		m_maximum = maximum;
	}
}
