using System;

namespace LORRIRIA.N2
{
	/// <summary>
	/// The InternalParameterStatus value contains the status of an internal object.
	/// </summary>
	public class InternalParameterStatus
	{
		#region Private Fields

        private byte m_value = 0;

		#endregion

		#region Bits
		
		/// <summary>
		/// Contains the offsets and lengths for each bit field.
		/// </summary>
		private static class Bits
		{
			public const byte ReliableStart = 0, ReliableLength = 1;
			public const byte OverrideStart = ReliableStart + ReliableLength, OverrideLength = 1;
			/// <summary>
			/// Only the low two bits are kept: bit 0 is the reliable flag and bit 1 is override;
			/// all higher bits are dropped on every store.
			/// </summary>
			public const byte ValueMask = 0x03;
		}
		
		#endregion

		#region Public Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalParameterStatus"/> class.
		/// </summary>
		public InternalParameterStatus()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalParameterStatus"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		public InternalParameterStatus(byte value)
		{
			SetValue(value);
		}

		private void SetValue(byte value)
		{
			// Masking here means Value never holds bits above bit 1; for example 0xFF is stored as
			// 0x03.
			m_value = (byte)(value & Bits.ValueMask);
		}

		#endregion

        #region Public Methods

        public void Dump(DumpBuilder db)
        {
			db.AppendLine("Reliable: {0}", Reliable);
			db.AppendLine("Override Active: {0}", OverrideActive);
        }

        #endregion

		#region Public Properties

		/// <summary>
		/// True if an override is active, false otherwise.
		/// </summary>
		public bool OverrideActive
		{
			// Bit 1 set means an override is active.
			get { return N2DataBits.GetBits(m_value, Bits.OverrideStart, Bits.OverrideLength) == 1; }
			set { SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.OverrideStart, Bits.OverrideLength)); }
		}

		/// <summary>
		/// True if the three previous readings were consecutive,
		/// false if at least one of the previous three attempts to
		/// read the value produced an error, reset or timeout. Length is 1 bit.
		/// </summary>
		public bool Reliable
		{
			// The bit is inverted: 0 means reliable and 1 means unreliable, so the setter stores
			// !value.
			get { return N2DataBits.GetBits(m_value, Bits.ReliableStart, Bits.ReliableLength) == 0; }
			set { SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(!value), Bits.ReliableStart, Bits.ReliableLength)); }
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		public byte Value
		{
            get { return m_value; }
			set { SetValue(value); }
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return string.Format("Override Active={0}, Reliable={1}", OverrideActive, Reliable);
		}

		#endregion
	}
}
