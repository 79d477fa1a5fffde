using System;
using System.Diagnostics;
using LORRIRIA.Modbus.Packets;



namespace LORRIRIA.MelveNix.KNSX.Packets
{
	/// <remarks>
	/// <para>
	/// Creates and sends a read-setting request packet.  The first parameter to
	/// the constructor specifies the starting byte (address) in the boiler's
	/// EEPROM to start reading the setting.  The second parameter specifies the
	/// number of bytes to read.
	/// </para>
	/// </remarks>
	
	internal static class ReadSetting
	{	
		private const ushort MIN_SETTING_ADDRESS	= 0;
		private const ushort MAX_SETTING_ADDRESS	= 0x01ff;
		private const byte MIN_SETTING_LENGTH		= 0;
		private const byte MAX_SETTING_LENGTH		= 64;
		private const byte DATA_LENGTH				= 64;
		private const byte RESERVED_LENGTH			= 10;
		private const byte REQUEST_VERSION			= 0x01;
		private const byte REQUEST_DATALENGTH		= 16;
		private const byte REQUEST_PACKETLENGTH		= 20;
		private const byte RESPONSE_VERSION			= 0x01;
		private const byte RESPONSE_DATALENGTH	= 81;
		private const byte RESPONSE_PACKETLENGTH	= 85;


		public class Request : RequestPacket
		{
			public Request( byte slave, UInt16 startAddress, byte length ) :
				base( REQUEST_PACKETLENGTH )
			{
				// These range checks run only in Debug builds. In Release builds any start address
				// or length is sent as is.
				Debug.Assert( startAddress >= MIN_SETTING_ADDRESS, "startAddress < range" );
				Debug.Assert( startAddress <= MAX_SETTING_ADDRESS, "startAddress > range" );
				Debug.Assert( length >= MIN_SETTING_LENGTH, "length < range" );
				Debug.Assert( length <= MAX_SETTING_LENGTH, "length > range" );
				base.SetSlaveAddress( slave );
				
				base.SetFunctionCode( (byte)101 );
				base.AppendData( (byte)4 );
				base.AppendData( REQUEST_VERSION );
				base.AppendData( (byte)0 );
				base.AppendData( startAddress );
				base.AppendData( length );
				// Ten zero bytes pad the request to REQUEST_PACKETLENGTH: 2 header bytes + 6 field
				// bytes + 10 padding bytes + 2 CRC bytes = 20.
				base.AppendData( (byte)0, RESERVED_LENGTH );
				
				base.AppendCRC();
			}


			public override ResponsePacket CreateResponsePacket()
			{
				return new Response( MaxResponseLength );
			}



			/// <summary>MinResponseLength is defined as 85.</summary>

			public override ushort MinResponseLength
			{
				get
				{
					return RESPONSE_PACKETLENGTH;
				}
			}



			/// <summary>MaxResponseLength is defined as 85.</summary>

			public override ushort MaxResponseLength
			{
				get
				{
					return RESPONSE_PACKETLENGTH;
				}
			}
		}



		public class Response : ResponsePacket
		{
			private byte m_subFunctionCode;
			private byte m_version;
			private byte m_slaveAddress;
			private ushort m_startAddress;
			private byte m_length;
			private byte m_errorCode;
			private byte[] m_data = new byte[DATA_LENGTH];

			
			public Response( ushort packetlength ) : base( packetlength )
			{
			}


			protected override void OnResponseStart()
			{
			}




			protected override void OnResponseEnd()
			{
				base.OnResponseEnd();
			}




			protected override bool ProcessResponseData(
				ByteQueue rxqueue, byte[] requestdata )
			{
				if ( rxqueue.Count < RESPONSE_DATALENGTH )
				{
					base.SetError( Modbus.ModbusError.ResponseTimeout );
				}
				else
				{
					for ( byte i = 0; i < RESPONSE_DATALENGTH; i++ )
						base.AppendData( rxqueue.Dequeue( ) );
					
					// The index starts at 2, past the header bytes. The sub-function code comes
					// first here, unlike ReadDataLog, where the version is read first.
					ushort ndx = 2;

					m_subFunctionCode = base.GetByte( ref ndx );
					m_version = base.GetByte( ref ndx );
					m_slaveAddress = base.GetByte( ref ndx );
					m_startAddress = base.GetWord( ref ndx );
					m_length = base.GetByte( ref ndx );
					m_errorCode = base.GetByte( ref ndx );
					// All 64 data bytes are always stored, whatever Length says. Data and the
					// indexer expose only the first Length bytes.
					for ( byte i = 0; i < DATA_LENGTH; i++ )
						m_data[i] = base.GetByte( ref ndx );
					
				}
				
				return !( base.HasErrors );
			}



			/// <summary>Returns the entire contents of the <i>data</i> field,
			/// <i>length</i> bytes long.</summary>

			public byte[] Data
			{
				get
				{
					// A reported length over 64 makes Array.Copy throw. A length of 0 gives an
					// empty array.
					byte[] b = new byte[m_length];
					
					Array.Copy( m_data, b, m_length );
					
					return b;
				}
			}



			/// <summary>Returns the boiler's error code describing the result
			/// of the last read-setting command.  A zero value indicates
			/// success and all non-zero values indicate some form of failure.
			/// If the value is non-zero, the boiler does not return the
			/// setting data in the data array.</summary>

			public byte ErrorCode
			{
				get
				{
					return m_errorCode;
				}
			}




			/// <summary>Returns the size of the setting read from the boiler.
			/// If the size is zero, it indicates the boiler has returned an
			/// error instead of a valid setting.</summary>

			public byte Length
			{
				get
				{
					return m_length;
				}
			}




			/// <summary>Returns the starting position of the targeted setting
			/// that the boiler has reported it read from EEPROM.  The values
			/// returned may differ from the values sent in the requesting
			/// packet.  If they are different, it's an indication that the
			/// boiler response packet may be out-of-sync relative to the
			/// request.</summary>

			public ushort StartAddress
			{
				get
				{
					return m_startAddress;
				}
			}




			/// <summary>Returns the sub-function code providing the
			/// the boiler's originating command for this response.</summary>

			public byte SubFunctionCode
			{
				get
				{
					return m_subFunctionCode;
				}
			}




			/// <summary>Returns the version number assigned to this response
			/// packet by the targeted boiler.</summary>

			public byte Version
			{
				get
				{
					return m_version;
				}
			}



			/// <summary>Returns individual bytes read from the boiler.</summary>

			public byte this[int index]
			{
				get
				{
					// The index is bounded by the reported length, not by the 64-byte buffer, so
					// bytes past Length are never returned.
					if ( !( index < m_length ) )
						throw new IndexOutOfRangeException();
					
					return this.m_data[index]; 
				}
			}
		}
	}
}
