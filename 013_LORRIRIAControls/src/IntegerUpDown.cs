/*
 * Up-down control over a 64-bit integer held between Minimum and Maximum. ChangeValue applies the
 * small or large step for the requested action and clamps the result. GetValueText turns the value
 * into display text through an optional formatter. The property setters keep minimum, maximum and
 * value consistent, then call UpdateValueText so the shown text follows the new state.
 */
using System;
using System.ComponentModel;

namespace LORRIRIA.Controls
{
	//===============================================================================
    [ToolboxItem(true)]
    public class IntegerUpDown : LORRIRIA.Controls.CustomUpDown
    {
		private long m_value;
        private IIntegerUpDownFormater m_format;
		/// <summary>
		/// The limits start at the full Int64 range, so until they are set, clamping only takes
		/// effect at the type's extremes.
		/// </summary>
		private long m_minimum = Int64.MinValue ;
		private long m_maximum = Int64.MaxValue;
        private long m_increment = (long) 1;
		private long m_largeIncrement = (long) 10;

		//===========================================================================
		public IntegerUpDown()
		{
		}

		//===========================================================================
		#region Private Methods

        //===========================================================================
        private long AdjustToRange(long value, long min, long max)
        {
            // The lower bound is checked first, so if min exceeded max the result would be max;
            // the Minimum and Maximum setters keep min at or below max.
            if(value < min)
                value = min;
            if(value > max)
                value = max;
            return value;
        }

		#endregion

		//===========================================================================
		#region CustomUpDown Members

		//===========================================================================
		protected override string GetValueText()
		{
			// Without a formatter, the value is shown as the plain text from ToString.
			if(m_format == null)
				return m_value.ToString();
            else
                return m_format.GetFormatedValue(m_value);
		}

        //===========================================================================
		protected override void ChangeValue(CustomUpDown.ChangeValueAction action)
		{
			// Any action not listed leaves the value unchanged apart from the clamp below.
			switch(action)
			{
				case CustomUpDown.ChangeValueAction.Increment:
                    m_value += m_increment;
					break;
				case CustomUpDown.ChangeValueAction.LargeIncrement:
                    m_value += m_largeIncrement;
					break;
				case CustomUpDown.ChangeValueAction.Decrement:
                    m_value -= m_increment;
					break;
				case CustomUpDown.ChangeValueAction.LargeDecrement:
                    m_value -= m_largeIncrement;
					break;
			}
			// Clamping after the step means a step past a limit stops at it: at 95 with Maximum
			// 100, a LargeIncrement of 10 gives 100.
			m_value = AdjustToRange(m_value, m_minimum, m_maximum);
		}

		#endregion

		//===========================================================================
		#region Properties

        //===========================================================================
        [Browsable(true)]
        public IIntegerUpDownFormater Format
        {
            get { return m_format; }
            set
            {
                // The text is refreshed even when the same formatter is assigned again.
                m_format = value;
                UpdateValueText();
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(Defaults.Increment)]
        public long Increment
        {
            get { return m_increment; }
            // Steps are not checked, so a negative Increment makes Increment actions count down.
            set { m_increment = value; }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(Defaults.LargeIncrement)]
        public long LargeIncrement
        {
            get { return m_largeIncrement; }
            set { m_largeIncrement = value; }
        }
        
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(Defaults.Maximum)]
		public long Maximum
		{
			get { return m_maximum; }
			set 
			{
				// Lowering Maximum drags Minimum and Value down with it: with range 0..100 and
				// value 50, setting Maximum to -10 leaves range -10..-10 and value -10.
				m_maximum = value;
				if(m_minimum > m_maximum)
					m_minimum = m_maximum;
				if(m_value > m_maximum)
					m_value = m_maximum;
                UpdateValueText();
			}
		}

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(Defaults.Minimum)]
		public long Minimum
		{
			get { return m_minimum; }
			set 
			{
				// This mirrors Maximum: a Minimum above the current maximum raises it, and the
				// value is raised to the new minimum if needed.
				m_minimum = value;
				if(m_maximum < m_minimum)
					m_maximum = m_minimum;
				if(m_value < m_minimum)
					m_value = m_minimum;
                UpdateValueText();
			}
		}
		
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(Defaults.Value)]
		public long Value
		{
			get { return m_value; }
			set 
			{
				// Out-of-range values are clamped rather than rejected, and an unchanged result
				// skips the text refresh.
				if(value < m_minimum)
					value = m_minimum;
				if(value > m_maximum)
					value = m_maximum;
				if (value == m_value)
					return;
				m_value = value;
                UpdateValueText();
			}
		}
		#endregion

        /// <summary>
        /// These values back the DefaultValue attributes and match the field initializers; both
        /// must change together for the designer to recognise properties still at their defaults.
        /// </summary>
        private static class Defaults
        {
            public const long Minimum = Int64.MinValue;
            public const long Maximum = Int64.MaxValue;
            public const long Increment = (long)1;
            public const long LargeIncrement = (long)10;
            public const long Value = (long)0;

            public const bool Wrap = true;
        }
	}
}
