namespace LORRIRIA.MelveNix.KNSX.Packets
{
	using System;
	using System.Diagnostics;

	using LORRIRIA.Modbus.Packets;

	//	MelveNix:T3113	RS485 Write Setting
	//	MelveNix:T3114	RS485 Write Setting Response

	/// <summary>
	/// Provides <see cref="LORRIRIA.MelveNix.Base.Packets.WriteSetting"/> support for the Etch CoreControl.
	/// </summary>
	internal static class WriteSetting
	{
		//	Types...
		public enum Command : ushort
		{
			/// <summary>
			/// Command codes have the top bit set, which puts them above MAX_SETTING_ADDRESS so
			/// they never collide with a setting address.
			/// </summary>
			StartWrite	= 0x8000,
			EndWrite	= 0x8001,
			Reset		= 0x8002
		}

		public class Request : RequestPacket
		{
			public Request(byte slave, ushort startAddress, byte length, byte[] data)
			: base(REQUEST_PACKETLENGTH)
			{
				Debug.Assert(startAddress >= MIN_SETTING_ADDRESS, "startAddress < range");
				Debug.Assert(startAddress <= MAX_SETTING_ADDRESS, "startAddress > range");
				Debug.Assert(length >= MIN_SETTING_LENGTH, "length < range");
				Debug.Assert(length <= MAX_SETTING_LENGTH, "length > range");
				Debug.Assert(data != null, "data is null");

				// The asserts only fire in debug builds; these checks keep release builds from
				// sending an out-of-range write.
				if (!MathTool.InRange(startAddress, MIN_SETTING_ADDRESS, MAX_SETTING_ADDRESS))
					throw new ArgumentOutOfRangeException();

				if (!MathTool.InRange(length, MIN_SETTING_LENGTH, MAX_SETTING_LENGTH))
					throw new ArgumentOutOfRangeException();

				if (data == null)
					throw new ArgumentNullException();

				// The declared length must match the buffer exactly, so a zero length needs an
				// empty array rather than null.
				if (data.Length != length)
					throw new System.ArgumentException();

				//	MelveNix:T3113	RS485 Write Setting

				SetSlaveAddress(slave);
				SetFunctionCode(0x66);
				AppendData(REQUEST_VERSION);
				AppendData(0x01);
				AppendData(0x00);
				// The start address travels as a word, so it takes two bytes of the request; the
				// command constructor puts the command code in the same slot.
				AppendData(startAddress);
				AppendData(length);

				// The data block is always DATA_LENGTH bytes; a shorter write is padded with
				// zeros, e.g. length 10 gives 10 data bytes and 54 zero bytes.
				for (int i = 0; i < DATA_LENGTH; i++)
					AppendData(data.Length > i ? data[i] : (byte)0x00);

				AppendData(0x00, RESERVED_LENGTH);
				AppendCRC();
			}

			/// <summary>
			/// Sends a start, end or reset command with no data; its length and data block are zero
			/// but the packet keeps the full request size.
			/// </summary>
			public Request(byte slave, Command command)
			: base(REQUEST_PACKETLENGTH)
			{
				//	MelveNix:T3113	RS485 Write Setting

				SetSlaveAddress(slave);
				SetFunctionCode(0x66);
				AppendData(REQUEST_VERSION);
				AppendData(0x01);
				AppendData(0x00);
				AppendData((ushort)command);
				AppendData(0x00);
				AppendData(0x00, DATA_LENGTH);
				AppendData(0x00, RESERVED_LENGTH);
				AppendCRC();
			}

			///	<summary>
			///	Creates a response packet compatible with this instance.
			///	</summary>
			///	<returns>
			///	A compatible <see cref="ResponsePacket"/> instance.
			///	</returns>
			public override ResponsePacket CreateResponsePacket()
			{
				// Write responses have a fixed size, so the minimum and maximum lengths are the
				// same.
				return new Response(MaxResponseLength);
			}

			///	<summary>
			///	Gets the minimum response length to expect. 
			///	</summary>
			///	<value>
			///	The minimum response length for this command.
			///	</value>
			public override ushort MinResponseLength
			{
				get
				{
					return RESPONSE_PACKETLENGTH;
				}
			}
			///	<summary>
			///	Gets the maximum response length to expect. 
			///	</summary>
			///	<value>
			///	The maximum response length for this command.
			///	</value>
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
			///	<summary>
			///	Creates a new instance of the <see cref="WriteSetting.Response"/> class.
			///	</summary>
			///	<param name="packetlength">
			///	The expected length of the entire packet.
			///	</param>
			public Response(ushort packetlength)
			: base(packetlength)
			{
			}

			///	<summary>
			///	Performs actions that must be done when the response begins.
			///	</summary>
			protected override void OnResponseStart()
			{
			}
			///	<summary>
			///	Performs actions that must be done when the response ends.
			///	</summary>
			protected override void OnResponseEnd()
			{
				base.OnResponseEnd();
			}

			///	<summary>
			///	Takes data from the transmit queue to a local queue and processes it.
			///	</summary>
			///	<param name="rxqueue">
			///	The incoming data queue.
			///	</param>
			///	<param name="requestdata">
			///	The request data, for error checking.
			///	</param>
			///	<returns>
			///	True if success, false if failure.
			///	</returns>
			protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata)
			{
				//	MelveNix:T3114	RS485 Write Setting Response

				//	Check for data in transit.
				if (rxqueue.Count < RESPONSE_DATALENGTH)
				{
					//	We don't have enough data in the queue, signal an error
					SetError(Modbus.ModbusError.ExceptionTimeout);
				}
				else
				{
					//	We have data, dequeue it into our own queue
					for (byte i = 0; i < RESPONSE_DATALENGTH; i++)
						AppendData(rxqueue.Dequeue());

					// The response data copied here starts at the slave address, so fields begin
					// at offset 2 and run to offset 9 for the error code.
					ushort offset = 2;					//	skip slave addr, function code

					m_subFunctionCode = GetByte(ref offset);	//	T03
					m_version = GetByte(ref offset);		//	T01
					m_slaveAddress = GetByte(ref offset);
					m_startAddress = GetWord(ref offset);
					m_length = GetByte(ref offset);
					m_errorCode = GetByte(ref offset);		//	0x00 = No error
															//	0x01 = Bad address check
															//	0x02 = Internal error
															//	0x03 = Target not ready
				}

				// A short queue sets a timeout error and leaves the fields at zero; a nonzero
				// ErrorCode from the controller does not set an error here, so callers must check
				// it themselves.
				return !HasErrors;
			}

			public byte					ErrorCode
			{
				get
				{
					return m_errorCode;
				}
			}
			public byte					Length
			{
				get
				{
					return m_length;
				}
			}
			public ushort				StartAddress
			{
				get
				{
					return m_startAddress;
				}
			}
			public byte					SubFunctionCode
			{
				get
				{
					return m_subFunctionCode;
				}
			}
			public byte					Version
			{
				get
				{
					return m_version;
				}
			}

			//	Member data...
			private byte				m_subFunctionCode;
			private byte				m_version;
			private byte				m_slaveAddress;
			private ushort				m_startAddress;
			private byte				m_length;
			private byte				m_errorCode;
		}

		//	Constants...
		private const ushort			MIN_SETTING_ADDRESS		= 0;
		private const ushort			MAX_SETTING_ADDRESS		= 511;
		private const byte				MIN_SETTING_LENGTH		= 0;
		private const byte				MAX_SETTING_LENGTH		= 64;
		private const byte				DATA_LENGTH				= 64;
		private const byte				RESERVED_LENGTH			= 10;

		private const byte				REQUEST_VERSION			= 0x01;
		private const byte				REQUEST_DATALENGTH		= 80;
		/// <summary>
		/// Two more than REQUEST_DATALENGTH, plus two for CRC: 80 + 1 + 1 + 2 = 84.
		/// </summary>
		private const byte				REQUEST_PACKETLENGTH	= 84;	//	REQUEST_DATALENGTH + Address + Length + CRC

		private const byte				RESPONSE_VERSION		= 0x01;
		private const byte				RESPONSE_DATALENGTH		= 17;
		/// <summary>
		/// Same layout as the request: 17 + 1 + 1 + 2 = 21.
		/// </summary>
		private const byte				RESPONSE_PACKETLENGTH	= 21;	//	RESPONSE_DATALENGTH + Address + Length + CRC
	}
}
