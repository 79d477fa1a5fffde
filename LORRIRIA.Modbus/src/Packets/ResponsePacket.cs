using System;

namespace LORRIRIA.Modbus.Packets
{
	/// <summary>
	/// This class draws on the common behaviors of the ResponsePackets. These
	/// ResponsePackets each share common features described by this class method implementations.
	/// </summary>
	public abstract class ResponsePacket: Packet
	{
		/// <summary>
		/// The minimum packetlength this ResponsePacket is casted to
		/// </summary>
		/// <param name="packetlength">This packetlength</param>
		protected ResponsePacket(ushort packetlength): base(packetlength)
		{
		}

		/// <summary>
		/// Get a slice of the packet byte data
		/// </summary>
		/// <param name="index">The starting byte position</param>
		/// <param name="count">The count of bytes to retrieve</param>
		/// <returns>Returns the specified bytes in a byte[] array</returns>
		protected byte[] GetByteData(UInt16 index, UInt16 count)
		{
			return GetByteData(ref index, count);
		}

		/// <summary>
		/// Get a slice of the packet byte data
		/// </summary>
		/// <param name="index">The starting byte position, which is incremented out of the method</param>
		/// <param name="count">The count of bytes to retrieve</param>
		/// <returns>Returns the specified bytes array</returns>
		protected byte[] GetByteData(ref UInt16 index, UInt16 count)
		{
			if (HasErrors) return null;
			byte[] barray = new byte[count];
			for (UInt16 i = 0; i < count; i++, index++)
			{
				barray[i] = GetByte(index);
			}
			return barray;
		}

		/// <summary>
		/// Get a slice of the packet word data
		/// </summary>
		/// <param name="index">The starting byte position</param>
		/// <param name="count">The count of words to retrieve</param>
		/// <returns>Returns the specified words in a ushort [] aray</returns>
		protected ushort[] GetWordData(ushort index, ushort count)
		{
			return GetWordData(ref index, count);
		}

		/// <summary>
		/// Get a slice of the packet word data
		/// </summary>
		/// <param name="index">The starting byte position, which is incremented out of the method</param>
		/// <param name="count">The count of words to retrieve</param>
		/// <returns>Returns the specified words in a ushort [] aray</returns>
		protected ushort[] GetWordData(ref UInt16 index, UInt16 count)
		{
			if (HasErrors) return null;
			ushort[] warray = new ushort[count];
			for (UInt16 i = 0; i < count; i++, index += 2)
			{
				warray[i] = GetWord(index);
			}
			return warray;
		}

		
		/// <summary>
		/// Implemented by all response packets to retrieve their own data
		/// </summary>
		/// <param name="rxqueue">The receive queue</param>
		/// <param name="requestdata">The request's packet data</param>
		/// <returns>Returns a true or false if the response data is handled successfully</returns>
		protected abstract bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata);

		/// <summary>
		/// Process the CRC in the response packet, and confirm it matches the request packet's data
		/// </summary>
		/// <param name="rxqueue">The receive queue</param>
		/// <returns>Returns a true or false if the CRC matches</returns>
		private bool ProcessResponseCRC(ByteQueue rxqueue)
		{
			// Fewer than two bytes left means the reply was cut short and is reported as a
			// timeout.
			if (rxqueue.Count < 2)
			{
				SetError(ModbusError.ResponseTimeout);
				return !HasErrors;
			}
			
			// The CRC is computed over the bytes already accepted into this packet, before the
			// received CRC bytes are appended.
			ushort nCRC		= ModbusTool.CRC16(PacketData, PacketIndex);
			ushort chklsb	= rxqueue.Dequeue();
			ushort chkmsb	= rxqueue.Dequeue();

			// The received CRC bytes are stored even when they do not match.
			AppendData((byte)chklsb); 
			AppendData((byte)chkmsb);

			if ((ModbusTool.HiByte(nCRC) != chkmsb) || (ModbusTool.LoByte(nCRC) != chklsb))
				SetError(ModbusError.InvalidCRC);

			return !HasErrors;
		}

		/// <summary>
		/// Process the received response packet's header. Confirm the Slave's address and FunctionCode.
		/// </summary>
		/// <param name="rxqueue">The receive queue</param>
		/// <returns>Returns a true or false based upon the result of the functionality</returns>
		private bool ProcessResponseHeader(ByteQueue rxqueue)
		{
			if (rxqueue.Count < 2)
			{
				SetError(ModbusError.ResponseTimeout);
				return !HasErrors;
			}
			// SetSlaveAddress and SetFunctionCode write into the packet, so it must not be
			// read-only here; WaitForResponse resets it first.
			SetSlaveAddress(rxqueue.Dequeue());
			SetFunctionCode(rxqueue.Dequeue());
			return !HasErrors;
		}

		/// <summary>
		/// Override to perform actions before a response is received (ie before wait for response)
		/// </summary>
		protected virtual void OnResponseStart()
		{
		}

		/// <summary>
		/// Override to perform actions after set read data...
		/// </summary>
		protected virtual void OnResponseEnd()
		{
		}

		/// <summary>
		/// Master method to process the response packet after a response is received.
		/// </summary>
		/// <param name="rxqueue">The receive queue</param>
		/// <returns>Returns a true or false based upon the result of the functionality</returns>
		protected bool ProcessResponse(RequestPacket request, ByteQueue rxqueue)
		{
			OnResponseStart();
			// A broadcast reply is processed only when the request expects one; otherwise the
			// result is NoResponseFromBroadcast.
			if (!request.IsBroadcast || request.HasBroadcastResponse)
			{
				//Process the first 2 bytes of the response and handle basic errors
				if (ProcessResponseHeader(rxqueue))
				{
					if (SlaveAddress != request.SlaveAddress)			SetError(ModbusError.UnexpectedSlave);
					else if ((FunctionCode & MODBUS_EXCEPTION) ==
						MODBUS_EXCEPTION)								SetError(ModbusError.RequestException);
					else if (FunctionCode != request.FunctionCode)		SetError(ModbusError.UnexpectedFunction);
				}

				// An exception reply carries its code in the next byte, which ExceptionCode reads.
				if ((Error == ModbusError.RequestException) && (rxqueue.Count > 0)) AppendData(rxqueue.Dequeue());
				//Now being processing each type of packet according to each type of response packet
				if (HasErrors)											return false;
				// Data is read before the CRC because the CRC bytes follow the data in the stream.
				if (!ProcessResponseData(rxqueue, request.PacketData))	return false;
				if (!ProcessResponseCRC(rxqueue))						return false;

				SetReadOnly();
				OnResponseEnd();
			} else
			{
				SetError(ModbusError.NoResponseFromBroadcast);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Wait for the rxqueue() to fill up with requested bytes with respect to the sepcified responsetimeout.
		/// </summary>
		/// <param name="rxqueue">The rxqueue</param>
		/// <param name="count">The number of bytes to wait for</param>
		protected void WaitForBytes(ByteQueue rxqueue, ushort count)
		{
			// A timeout of 0 means the 500 ms default.
			ushort timeout = m_responseTimeout == 0 ? RESPONSETIMEOUT_DEFAULT : m_responseTimeout;
			rxqueue.Wait(count, timeout);
		}

		public ushort ResponseTimeout
		{
			get { return m_responseTimeout; }
			set { m_responseTimeout = value; }
		}

		public byte ExceptionCode	
		{
			get 
			{
				if (Error != ModbusError.RequestException) return 0;
				if (PacketData.Length < 1) return 0;
				// For an exception reply, byte 2 holds the exception code.
				return PacketData[INDEX_FUNCTIONDATA];
			}
		}

		/// <summary>
		/// Waits for a response
		/// </summary>
		/// <param name="request">The request packet. The byte data will also be refered to</param>
		/// <param name="rxqueue">The receive queue</param>
		/// <returns>Returns a true or false based upon the result of the functionality</returns>
		public bool WaitForResponse(RequestPacket request, ByteQueue rxqueue)
		{
			// Reset clears the read-only flag and the append position so the same packet can be
			// reused for the next attempt.
			Reset();
			SetError(ModbusError.NoError);
			// It waits for the full expected length; a short or exception reply ends only when the
			// timeout runs out.
			WaitForBytes(rxqueue, request.MaxResponseLength);
			return ProcessResponse(request, rxqueue);
		}

		private ushort m_responseTimeout = RESPONSETIMEOUT_DEFAULT;
		private const ushort RESPONSETIMEOUT_DEFAULT = 500;
	}
}
