/*
 * Holds a containment level in percent as a 4-byte float. Values set through Value are clamped to
 * 0–100, and the float moves to and from streams through the Endian helpers.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace LORRIRIA.LDV
{
	/// <summary>
	/// Value, in percent, of containment
	/// </summary>
	public sealed class SNVTLevContF : SNVT
	{
		private const byte SIZE = 4;
		
		private const float VALUE_MIN = 0.0f;
		private const float VALUE_MAX = 100.0f;
		private const float VALUE_DEFAULT = 0.0f;
		
		private float m_value;

		internal SNVTLevContF (Buffer data) : base (data) { }
		public SNVTLevContF () { }
		
		private void SetValue (float value)
		{
			// Clamping example: 120 becomes 100 and -5 becomes 0. NaN passes through, because
			// Math.Max and Math.Min return NaN when either argument is NaN.
			value = Math.Max (value, VALUE_MIN);
			value = Math.Min (value, VALUE_MAX);

			m_value = value;
		}
				
		protected override string GetFormattedValue ()
		{
			return string.Format ("{0}", m_value);
		}
		
		protected override void SetFormattedValue (string s)
		{
			throw new LDVException (ErrorMessage.NotImplemented);
		}
		
		#region Stream methods
		
		public override void Read (Stream stream)
		{
			BinaryReader reader = new BinaryReader (stream);
			// The float read here is stored directly, without the 0–100 clamp that the Value
			// setter applies.
			m_value = Endian.FromBig (reader.ReadSingle ());
		}
		
		public override void Write (Stream stream)
		{
			BinaryWriter writer = new BinaryWriter (stream);
			writer.Write (Endian.ToBig (m_value));
		}
		
		#endregion

		#region Accessors
		
		public override SNVTType SNVTType
		{
			get { return SNVTType.SNVT_lev_cont_f; }
		}
		
		public override byte Size
		{
			get { return SNVTLevContF.SIZE; }
		}
		
		/// <summary>Value, in percent, of containment</summary>
		[Browsable (true)]
		[SNVTCategory (SNVTCategory.Value)]
		[DefaultValue (VALUE_DEFAULT)]
		[EditorBrowsable (EditorBrowsableState.Always)]
		public float Value
		{
			get { return m_value; }
			set { SetValue (value); }
		}
		
		#endregion
	}
}
