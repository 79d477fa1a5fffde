/*
 * Represents enthalpy in kJ/kg as a 16-bit count of hundredths. Value scales by 0.01 in both
 * directions, clamping to the short range on the way in. Text shows two decimals or the invalid
 * marker.
 */
using System;

using System.ComponentModel;

namespace LORRIRIA.LDV
{
	/// <summary>
	/// Enthalpy in kilojoules per kilogram
	/// </summary>
	public sealed class SNVTEnthalpy : SNVTBaseInt16
	{
		private const string UNITS = "kJ/kg";

		private const double SCALING = 0.01;
		
		public const short MinValue = -32768;
		public const short MaxValue = 32767;
		public const short InvalidValue = 32767;

		internal SNVTEnthalpy (Buffer data) : base (data) { }
		public SNVTEnthalpy () { }
		
		private double GetValue ()
		{
			return this.BaseValue * SCALING;
		}
		
		private void SetValue (double value)
		{
			// Dividing by 0.01 turns kJ/kg into stored hundredths. For example 500 kJ/kg gives
			// about 50000, which the checks below clamp to 32767.
			value = Math.Round (value / SCALING);

			short val1 = 0;
				
			if (value < SNVTEnthalpy.MinValue)
				val1 = SNVTEnthalpy.MinValue;
			else if (value > SNVTEnthalpy.MaxValue)
				val1 = SNVTEnthalpy.MaxValue;
			else
				val1 = (short) value;

			this.BaseValue = val1;			
		}
		
		protected override string GetFormattedValue ()
		{
			// InvalidValue equals MaxValue, so any value clamped to the top, like that 500 kJ/kg,
			// formats as the invalid marker rather than 327.67.
			if (BaseValue == InvalidValue)
				return FORMATED_VALUE_INVALID;
			
			return string.Format ("{0:F2}", GetValue ());
		}
		
		protected override void SetFormattedValue (string s)
		{
			double value;

			// Text that does not parse leaves the stored value as it was, whereas the base class
			// throws.
			if (double.TryParse (s, out value))
			{
				double raw = value / SCALING;
				
				short val1 = 0;
					
				if (raw < SNVTEnthalpy.MinValue)
					val1 = SNVTEnthalpy.MinValue;
				else if (raw > SNVTEnthalpy.MaxValue)
					val1 = SNVTEnthalpy.MaxValue;
				else
					val1 = (short) Math.Round (raw);
	
				this.BaseValue = val1;
			}
		}
		
		#region Accessors
		
		public override SNVTType SNVTType
		{
			get { return SNVTType.SNVT_enthalpy; }
		}
		
		public override string Units
		{
			get { return UNITS; }
		}
		
		/// <summary>Enthalpy in kilojoules per kilogram</summary>
		[Browsable (true)]
		[EditorBrowsable (EditorBrowsableState.Always)]
		[DefaultValue (0.0)]
		[SNVTCategory (SNVTCategory.Value)]
		public double Value 
		{
			get { return GetValue (); }
			set { SetValue (value); }
		}
		
		#endregion
	}
}
