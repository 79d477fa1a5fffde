/*
 * Builds Modbus function 0x66 packets that either write up to 64 setting bytes at an address or
 * send a start, end or reset command, and parses the fixed-size reply. Both Request constructors
 * lay out the same frame: slave and function code, two 0x01 bytes, a zero byte, a 16-bit field, a
 * length byte, 64 data bytes, 10 reserved zero bytes, then the CRC. Request.CreateResponsePacket
 * supplies the matching Response. That Response takes 17 bytes from the receive queue and decodes
 * its fields from them.
 */
using System;
using System.Diagnostics;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;

namespace LORRIRIA.MelveNix.KNSX.Packets
{
internal static class WriteSetting
{
#region Enumerators
	/// <summary>
	/// Command values sit above MAX_SETTING_ADDRESS and go out in the same 16-bit field that
	/// otherwise holds the start address.
	/// </summary>
	public enum Command : ushort
	{
		StartWrite = 0x8000,
		EndWrite   = 0x8001,
		Reset      = 0x8002,
	}
#endregion
#region Constants
	private const ushort MIN_SETTING_ADDRESS = 0x0000;
	private const ushort MAX_SETTING_ADDRESS = 0x01FF;
	
	private const byte MIN_SETTING_LENGTH = 0x00;
	private const byte MAX_SETTING_LENGTH = 64;

	private const byte DATA_LENGTH = 64;
	private const byte RESERVED_LENGTH = 10;

	private const byte REQUEST_VERSION = 1;
	/// <summary>
	/// 1 + 1 + 1 + 2 + 1 + 64 + 10 = 80 data bytes, so REQUEST_PACKETLENGTH is 84.
	/// </summary>
	private const byte REQUEST_DATALENGTH = 1 + 1 + 1 + 2 + 1 + DATA_LENGTH + RESERVED_LENGTH; // 80;
	private const byte REQUEST_PACKETLENGTH = REQUEST_DATALENGTH + 4;
	
	private const byte RESPONSE_VERSION = 1;
	private const byte RESPONSE_DATALENGTH = 17;
	private const byte RESPONSE_PACKETLENGTH = RESPONSE_DATALENGTH + 4;
#endregion
#region Request
	public class Request : RequestPacket
	{
		public Request(byte slave, ushort startAddress, byte length, byte[] data) : base(REQUEST_PACKETLENGTH)
		{
			Debug.Assert(startAddress >= 0x00, "startAddress < range");
			Debug.Assert(startAddress <= 0x1FF, "startAddress > range");
			
			Debug.Assert(length >= 0, "length < range");
			Debug.Assert(length <= 64, "length > range");

			Debug.Assert(data != null, "data is null");

			// The assertions only act in debug builds, so these checks are what reject bad input
			// in release builds.
			if(!LORRIRIA.MathTool.InRange(startAddress, MIN_SETTING_ADDRESS, MAX_SETTING_ADDRESS)) throw new ArgumentOutOfRangeException();
			if(!LORRIRIA.MathTool.InRange(length, MIN_SETTING_LENGTH, MAX_SETTING_LENGTH)) throw new ArgumentOutOfRangeException();

			if(data == null) throw new ArgumentNullException();
			// The data array must hold exactly length bytes, so a length of 0 needs an empty
			// array.
			if(data.Length != length) throw new ArgumentException();

			SetSlaveAddress(slave);
			SetFunctionCode((byte) 0x66);

			AppendData((byte) 0x01);
			AppendData((byte) 0x01);

			AppendData((byte) 0x00);	// MSB Start Address
			AppendData((ushort) startAddress);
			AppendData((byte) length);

			// Exactly 64 bytes are always written: with length 3, data[0..2] are copied and 61
			// zero bytes follow.
			for(byte i = 0; i < DATA_LENGTH; i++)
			{
				AppendData((byte)((i < data.Length) ? data[i] : 0x00));
			}

			AppendData((byte) 0x00, RESERVED_LENGTH);

			AppendCRC();
		}

		/// <summary>
		/// The command takes the place of the start address, with a length of 0 and an all-zero
		/// data block.
		/// </summary>
		public Request(byte slave, Command command) : base(REQUEST_PACKETLENGTH)
		{
			SetSlaveAddress(slave);
			SetFunctionCode((byte) 0x66);

			AppendData((byte) 0x01);
			AppendData((byte) 0x01);

			AppendData((byte) 0x00);	// MSB Start Address
			AppendData((ushort) command);
			AppendData((byte) 0x00);

			AppendData((byte) 0x00, DATA_LENGTH);
			AppendData((byte) 0x00, RESERVED_LENGTH);

			AppendCRC();
		}

		public override ResponsePacket CreateResponsePacket()
		{
			return new Response(MaxResponseLength);
		}

		public override ushort MinResponseLength { get { return RESPONSE_PACKETLENGTH; } }
		public override ushort MaxResponseLength { get { return RESPONSE_PACKETLENGTH; } }
	}
#endregion
#region Response
	public class Response : ResponsePacket
	{
		private byte	m_subFunctionCode;
		private byte	m_version;
		private byte	m_slaveAddress;
		private ushort	m_startAddress;
		private byte	m_length;
		private byte	m_errorCode;

		public Response(ushort packetlength) : base(packetlength)
		{
		}

		protected override void OnResponseStart()
		{
		}

		protected override void OnResponseEnd()
		{
			base.OnResponseEnd();
		}

		protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata)
		{
            // With fewer than 17 bytes queued, no bytes are dequeued and ResponseTimeout is
            // recorded.
            if (rxqueue.Count < RESPONSE_DATALENGTH)
            {
                SetError(ModbusError.ResponseTimeout);
                return !HasErrors;
            }

			for(byte i = 0; i < RESPONSE_DATALENGTH; i++)
			{
				AppendData(rxqueue.Dequeue());
			}

			// Decoding starts at offset 2 and then reads, in order, the sub-function, version,
			// slave, 16-bit start address, length and error code.
			ushort index = 2;

			m_subFunctionCode	= GetByte(ref index);
			m_version			= GetByte(ref index);
			m_slaveAddress		= GetByte(ref index);
			m_startAddress		= GetWord(ref index);
			m_length			= GetByte(ref index);
			m_errorCode			= GetByte(ref index);

			return !HasErrors;
		}

		/// <summary>
		/// These values stay zero until ProcessResponseData has decoded a full reply.
		/// </summary>
		public byte ErrorCode	{ get { return m_errorCode; } }
		public byte Length		{ get { return m_length; } }
		public ushort StartAddress	{ get { return m_startAddress; } }
		public byte SubFunctionCode { get { return m_subFunctionCode; } }
		public byte Version	{ get { return m_version; } }
	}
#endregion
}
}
