/*
 * Base for two-byte unsigned values. It holds a ushort, reads and writes it through the Endian
 * helpers, and formats it as plain decimal text.
 */
using System;
using System.IO;

namespace LORRIRIA.LDV
{
	/// <summary>
	/// Summary description for SNVTBaseUInt16.
	/// </summary>
	public abstract class SNVTBaseUInt16 : SNVT
	{
		protected const byte SIZE = 2;

		protected const ushort VALUE_MIN = 0;
		protected const ushort VALUE_MAX = ushort.MaxValue;
		protected const ushort VALUE_DEFAULT = 0;

		private ushort m_value;

		internal SNVTBaseUInt16( Buffer data )
			: base ( data )
		{
			
		}

		internal SNVTBaseUInt16()
		{
			m_value = VALUE_DEFAULT;
		}

		#region Protected Properties
		protected override string GetFormattedValue()
		{
			return string.Format( "{0}", m_value );
		}

		/// <summary>
		/// TryParse accepts only 0 to 65535, so "-1" or "70000" throws LDVException and leaves the
		/// value unchanged.
		/// </summary>
		protected override void SetFormattedValue( string s )
		{
			ushort value;

			if ( !ushort.TryParse( s, out value ) )
				throw new LDVException( ErrorMessage.InvalidFormat );

			m_value = value;
		}

		protected ushort BaseValue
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

			m_value = Endian.FromBig(br.ReadUInt16());
		}

		public override void Write( System.IO.Stream stream )
		{
			BinaryWriter bw = new BinaryWriter( stream );

			bw.Write(Endian.ToBig( m_value ));
		}
		#endregion

		#region ObjectInfo overrides
		public override byte Size { get { return SIZE; } }
		#endregion
	}
}
