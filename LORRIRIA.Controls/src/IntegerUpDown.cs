/*
 * Holds a long value kept within Minimum and Maximum and shows it as text, using ToString or a
 * supplied formatter. Setting either bound moves the other bound and the value into range if
 * needed, so Minimum <= Value <= Maximum always holds, and then refreshes the text. ChangeValue
 * steps the value by Increment or LargeIncrement for the requested action and clamps the result.
 */
using System.ComponentModel;

namespace LORRIRIA.Controls
{
	[ToolboxItem(true)]
	public class IntegerUpDown : CustomUpDown
	{
		public IntegerUpDown()
		{
		}

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(0L)]
		public long Value
		{
			get { return m_value; }
			// The value is clamped first, and nothing happens if the result equals the current
			// value. For example, with range 0..10, setting 15 stores 10.
			set
			{
				if (value < m_minimum)
					value = m_minimum;
				if (value > m_maximum)
					value = m_maximum;
				if(value == m_value)
					return;

				m_value = value;
				UpdateValueText();
			}
		}

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(-9223372036854775808L)]
		public long Minimum
		{
			get { return m_minimum; }
			set
			{
				// Example: with range 0..10 and value 5, setting Minimum to 20 raises Maximum to
				// 20 and the value to 20.
				m_minimum = value;
				if (m_maximum < m_minimum)
					m_maximum = m_minimum;
				if (m_value < m_minimum)
					m_value = m_minimum;
				UpdateValueText();
			}
		}

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(9223372036854775807L)]
		public long Maximum
		{
			get { return m_maximum; }
			set
			{
				// Mirrors the Minimum setter. With range 0..10 and value 5, setting Maximum to -3
				// lowers Minimum to -3 and the value to -3.
				m_maximum = value;
				if (m_minimum > m_maximum)
					m_minimum = m_maximum;
				if (m_value > m_maximum)
					m_value = m_maximum;
				UpdateValueText();
			}
		}

		/// <summary>
		/// Not validated, so a negative step reverses the direction of the up and down actions.
		/// </summary>
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(1L)]
		public long Increment
		{
			get { return m_increment; }
			set { m_increment = value; }
		}

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(10L)]
		public long LargeIncrement
		{
			get { return m_largeIncrement; }
			set { m_largeIncrement = value; }
		}

		[Browsable(true)]
		public IIntegerUpDownFormater Format
		{
			get { return m_format; }
			set
			{
				m_format = value;
				UpdateValueText();
			}
		}

		private long AdjustToRange(long value, long min, long max)
		{
			if (value < min)
				value = min;
			if (value > max)
				value = max;
			return value;
		}

		/// <summary>
		/// The step is added without checking, and the range is applied only afterwards.
		/// </summary>
		protected override void ChangeValue(ChangeValueAction action)
		{
			switch (action)
			{
				case ChangeValueAction.Increment:
					m_value += m_increment;
					break;
				case ChangeValueAction.LargeIncrement:
					m_value += m_largeIncrement;
					break;
				case ChangeValueAction.Decrement:
					m_value -= m_increment;
					break;
				case ChangeValueAction.LargeDecrement:
					m_value -= m_largeIncrement;
					break;
			}
			// Example: value 95, Maximum 100 and LargeIncrement 10 give 105, which is clamped to
			// 100.
			m_value = AdjustToRange(m_value, m_minimum, m_maximum);
		}

		protected override string GetValueText()
		{
			// With no formatter the value shows as plain ToString text, so -42 becomes "-42".
			if (m_format == null)
				return m_value.ToString();
			return m_format.GetFormatedValue(m_value);
		}

		private static class Defaults
		{
			public const long Increment = 1;
			public const long LargeIncrement = 10;
			public const long Maximum = long.MaxValue;
			public const long Minimum = long.MinValue;
			public const long Value = 0;
			public const bool Wrap = true;
		}

		private long m_value = 0;
		private long m_minimum = long.MinValue;
		private long m_maximum = long.MaxValue;
		private long m_increment = 1;
		private long m_largeIncrement = 10;
		private IIntegerUpDownFormater m_format = null;
	}
}
