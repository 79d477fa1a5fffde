/*
 * Wraps a window of a caller's Buffer as an address field and classifies it from its first two
 * bytes. The window shares the caller's bytes, so it sees what the caller holds, and it can be
 * locked on its own without affecting the parent.
 */
using System;
using System.Diagnostics;

namespace LORRIRIA.LDV
{
	/// <summary>
	/// Summary description for AddressField.
	/// </summary>
	public class AddressField
	{
		#region Local Members
		private Buffer m_buffer;
		#endregion

		#region Internal Constructors
		/// <summary>
		/// The asserts run only in debug builds; in release, only the Buffer constructor's range
		/// check on index plus length rejects a window that overruns the parent.
		/// </summary>
		internal AddressField( Buffer buffer, int index, byte length, bool readOnly )
		{
			Debug.Assert( buffer != null, "bytes = null" );
			Debug.Assert( buffer.Length >= 2, "buffer too small" );
			Debug.Assert( index < buffer.Length, "index > bytes.Length");
			Debug.Assert( (index + 1 ) < buffer.Length, "sent to small");

			m_buffer = new Buffer( buffer, index, length, readOnly );
		}

		internal AddressField( Buffer buffer, int index, byte length )
			: this( buffer, index, length, false )
		{

		}

		/// <summary>
		/// With a length of 2, GetAddressFieldType can read m_buffer[1].
		/// </summary>
		internal AddressField( Buffer buffer, int index  )
			: this( buffer, index, 2, false )
		{
			
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// If the high bit of byte 0 is set, the field is Group whatever follows, so 0x81 is Group.
		/// For byte 0 equal to 0, byte 1 must be 0 (Empty) or 1 (TurnAround), so 0x00 0x05 is
		/// Invalid, and a byte 0 from 4 to 0x7F is also Invalid. Byte 1 is always read, so a window
		/// shorter than two bytes throws IndexOutOfRangeException.
		/// </summary>
		private AddressFieldType GetAddressFieldType()
		{
			byte b0 = m_buffer[0];
			byte b1 = m_buffer[1];

			if ( (b0 & 0x80) == 0x80 )
				return AddressFieldType.Group;

			switch ( b0 )
			{
				case 0:
				{
					if ( b1 == 0)
						return AddressFieldType.Empty;
					if ( b1 == 1 )
						return AddressFieldType.TurnAround;
				}
				break;

				case 1:
					return AddressFieldType.SubnetNode;

				case 2:
					return AddressFieldType.NeuronID;

				case 3:
					return AddressFieldType.Broadcast;
			}		
			return AddressFieldType.Invalid;
		}
		#endregion

		protected Buffer Buffer {  get { return m_buffer; } }
		#region Public Methods
		public void Lock() 
		{ 
			m_buffer.Lock(); 
		}
		#endregion

		#region Public Members
		public AddressFieldType AddressFieldType { get { return GetAddressFieldType(); } }

		public bool ReadOnly { get { return m_buffer.ReadOnly; } }
		#endregion
	}
}
