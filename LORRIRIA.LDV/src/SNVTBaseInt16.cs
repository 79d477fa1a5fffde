/*
 * Holds a signed 16-bit network variable value and moves it to and from streams as two bytes.
 * Subclasses reach the raw number through BaseValue and override the text formatting to apply
 * their own scaling.
 */
using System;
using System.IO;

namespace LORRIRIA.LDV
{
	/// <summary>
	/// Base SNVT class whose value can be represented by a <see cref="System.Int16"/> (short) type
	/// </summary>
	public abstract class SNVTBaseInt16 : SNVT
	{
		protected const byte SIZE = 2;
		
		protected const short VALUE_MIN = -32768;
		protected const short VALUE_MAX = 32767;
		protected const short VALUE_DEFAULT = 0;

		private short m_value;

		internal SNVTBaseInt16 (Buffer data) : base (data) { }
		internal SNVTBaseInt16 () { this.m_value = SNVTBaseInt16.VALUE_DEFAULT; }
		
		protected override string GetFormattedValue ()
		{
			return string.Format ("{0}", m_value);
		}
		
		protected override void SetFormattedValue (string s)
		{
			short value;
			
			// Text that short.TryParse rejects, including numbers outside -32768..32767, throws
			// LDVException and leaves the stored value unchanged.
			if (! short.TryParse (s, out value))
				throw new LDVException (ErrorMessage.InvalidFormat);
			
			m_value = value;
		}
		
		protected short BaseValue
		{
			get { return m_value; }
			set { m_value = value; }
		}
		
		#region Stream methods
		
		public override void Read (Stream stream)
		{
			BinaryReader reader = new BinaryReader (stream);
			// The raw Int16 passes through Endian.FromBig before it is stored, and Write applies
			// Endian.ToBig as the mirror step, so the two must stay paired.
			m_value = Endian.FromBig (reader.ReadInt16 ());
		}
		
		public override void Write (Stream stream)
		{
			BinaryWriter writer = new BinaryWriter (stream);		
			writer.Write (Endian.ToBig (m_value));
		}

		#endregion

		#region Accessors
		
		public override byte Size
		{
			get { return SNVTBaseInt16.SIZE; }
		}

		#endregion
	}
}
