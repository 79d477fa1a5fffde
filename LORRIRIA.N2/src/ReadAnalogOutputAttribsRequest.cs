/*
 * Builds and parses a general-command request that names one analog output object by number. The
 * frame carries the address, command and sub command nibbles, the fixed AnalogOutput region byte,
 * the object number and a checksum. ReadMessage checks each fixed part against the constants, and
 * WriteMessage emits them in the same order. A matching reply is decoded as
 * ReadAnalogOutputAttribsResponse.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
	/// <summary>
	/// The ReadAnalogOutputAttribsRequest reads the attributes of an analog output object from object 0003h.
	/// </summary>
	public sealed class ReadAnalogOutputAttribsRequest : RequestMessage
	{
		#region Common

		/// <summary>
		/// Has the same value as the warm start sub command; the General main command, not the sub
		/// command, keeps the two apart.
		/// </summary>
		public const byte SubCommand = 0x08;

		/// <summary>
		/// Written on every frame and required on read; there is no setter.
		/// </summary>
		public const N2Region Region = N2Region.AnalogOutput;

		public const int MessageLength = 12;

		#endregion

		#region Send

		public override N2Command Command
		{
			get { return N2Command.General; }
		}

		#endregion

		#region Fields

		private byte m_objectNumber = 0;

		#endregion

		#region Construction

		public ReadAnalogOutputAttribsRequest()
		{
		}

		public ReadAnalogOutputAttribsRequest(byte[] frame)
			: base(frame)
		{
		}

		#endregion

		#region Properties

		public override int Length
		{
			get { return GetLength(); }
		}

		public byte ObjectNumber
		{
			get { return m_objectNumber; }
			set { SetObjectNumber(value); }
		}

		#endregion

		#region Private Methods

		private int GetLength()
		{
			return MessageLength;
		}

		private void SetObjectNumber(byte value)
		{
			CheckNotReadOnly();

			m_objectNumber = value;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// The address result is deferred until the command and sub command checks pass, so those
		/// mismatches are reported first, as InvalidData.
		/// </summary>
		protected override N2Error ReadMessage(N2FrameReader reader)
		{
			reader.ClearChecksum();

			N2Error result = ReadRequestAddress(reader);

			// Get the command byte.
			byte command = reader.ReadUInt4();
			if (command != (byte)Command)
				return N2Error.InvalidData;

			// Get the sub command byte.
			byte subCommand = reader.ReadUInt4();
			if (subCommand != SubCommand)
				return N2Error.InvalidData;

			// Get the data count.
			if (reader.Length != MessageLength)
				return N2Error.DataField;

			// The address result also waits past the length check, so a wrong-length frame with a
			// bad address reports DataField.
			if (result != N2Error.None)
				return result;

			// Get the region.
			byte regionValue = reader.ReadUInt8();
			// Any region other than AnalogOutput is InvalidData, and the object number is then
			// left unread.
			if (regionValue != (byte)Region)
				return N2Error.InvalidData;

			// Object number
			m_objectNumber = reader.ReadUInt8();

			return ReadRequestChecksum(reader);
		}

		protected override void WriteMessage(N2FrameWriter writer)
		{
			writer.ClearChecksum();

			// Mirrors ReadMessage: address, command and sub command nibbles, region, object
			// number, checksum.
			WriteRequestAddress(writer);
		
			writer.WriteUInt4((byte)Command);
			writer.WriteUInt4(SubCommand);

			// Write the region.
			writer.WriteUInt8((byte)Region);

			// Write the object number.
			writer.WriteUInt8(m_objectNumber);

			WriteChecksum(writer);
		}

		#endregion
		#region Public Methods

		public override void Dump(DumpBuilder db)
		{
			base.Dump(db);

			db.AppendLine("Command: {0}", Command);
			db.AppendLine("SubCommand: {0}", SubCommand);
			// The region is the constant, printed as its number and name.
			db.AppendLine("Region: {0} {1}", (byte)N2Region.AnalogOutput, N2Region.AnalogOutput.ToString());
			db.AppendLine("Object Number: {0}", m_objectNumber);
		}

		public static N2Error TryParse(byte[] frame, out ReadAnalogOutputAttribsRequest request)
		{
			request = new ReadAnalogOutputAttribsRequest();

			N2FrameReader reader = new N2FrameReader(frame);

			N2Error error = request.Read(reader);
			if (error != N2Error.None)
				request = null;

			return error;
		}
		
		/// <summary>
		/// True only when the frame parses as ReadAnalogOutputAttribsResponse with no error.
		/// </summary>
		public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
		{
			response = null;
			
			ReadAnalogOutputAttribsResponse localResponse;
			if (ReadAnalogOutputAttribsResponse.TryParse(frame, out localResponse) == N2Error.None)
			{
				response = localResponse;
			}
			
			return response != null;
		}

		#endregion
	}
}
