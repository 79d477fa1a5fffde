/*
 * Base for one-byte unsigned values. It holds a byte, reads and writes it as a single raw byte
 * with no order conversion, and formats it as decimal text.
 */
using System;
using System.IO;

namespace LORRIRIA.LDV
{
	/// <summary>
	/// Summary description for SNVTBaseUInt8.
	/// </summary>
	public abstract class SNVTBaseUInt8 : SNVT
	{
		protected const byte SIZE = 1;

		protected const byte VALUE_MIN = 0;
		protected const byte VALUE_MAX = byte.MaxValue;
		protected const byte VALUE_DEFAULT = 0;

		private byte m_value;

		internal SNVTBaseUInt8( Buffer data )
			: base ( data )
		{
			
		}

		internal SNVTBaseUInt8()
		{
			m_value = VALUE_DEFAULT;
		}

		#region Protected Properties
		protected override string GetFormattedValue()
		{
			return string.Format( "{0}", m_value );
		}

		protected override void SetFormattedValue( string s )
		{
			byte value;

			// TryParse accepts only 0 to 255, so "256" or "-1" throws LDVException and the stored
			// value stays as it was.
			if ( !byte.TryParse( s, out value ) )
				throw new LDVException( ErrorMessage.InvalidFormat );

			m_value = value;
		}

		protected byte BaseValue
		{
			get { return m_value; }
			set { m_value = value;  }
		}
		#endregion

		#region SNVT overrrides
		public override void Read( System.IO.Stream stream )
		{
			// The reader is not disposed, since disposing it would also close the caller's stream.
			BinaryReader br = new BinaryReader( stream );

			m_value = br.ReadByte();
		}

		public override void Write( System.IO.Stream stream )
		{
			BinaryWriter bw = new BinaryWriter( stream );

			bw.Write( m_value );
		}
		#endregion

		#region ObjectInfo overrides
		public override byte Size { get { return SIZE; } }
		#endregion
	}
}
