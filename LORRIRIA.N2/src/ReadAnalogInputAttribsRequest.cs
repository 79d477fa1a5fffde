/*
 * Builds and parses two messages: the request that asks for one analog-input object's attributes,
 * and the response that carries them back. The request writes address, command and subcommand
 * nibbles, the region and object number, then a checksum, and ReadMessage checks that layout in
 * the same order. TryParseResponse hands a reply frame to ReadAnalogInputAttribsResponse.TryParse,
 * which checks a fixed length and then reads configuration, status, the analog value, ranging and
 * limit floats, filter weight and offset in one fixed sequence. Every setter in both classes calls
 * CheckNotReadOnly first.
 */
using System;

namespace LORRIRIA.N2
{
	#region ReadAnalogInputAttribsRequest

	/// <summary>
	/// Request made of the address, command and subcommand nibbles, a region byte and one object
	/// number; nothing else comes before its checksum.
	/// </summary>
	public sealed class ReadAnalogInputAttribsRequest : RequestMessage
	{
		/// <summary>
		/// Written as the second nibble after Command; ReadMessage rejects any other value with
		/// InvalidData, so a write-attributes frame (subcommand 7) does not parse as this request.
		/// </summary>
		public const byte SubCommand = 8;
		public const N2Region Region = N2Region.AnalogInput;
		/// <summary>
		/// The exact value reader.Length must match; any other length returns DataField before the
		/// region or object number is read.
		/// </summary>
		public const int MessageLength = 12;
		private byte m_objectNumber = 0;
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ReadAnalogInputAttribsRequest"/> class.
		/// </summary>
		public ReadAnalogInputAttribsRequest()
		{
			return;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReadAnalogInputAttribsRequest"/> class.
		/// </summary>
		/// <param name="frame">The frame.</param>
		public ReadAnalogInputAttribsRequest(byte[] frame) :
			base(frame)
		{
			return;
		}

		#endregion

		#region Internal Interface

		private int GetLength()
		{
			return MessageLength;
		}

		/// <summary>
		/// CheckNotReadOnly runs first, so the stored number changes only when that call returns
		/// normally.
		/// </summary>
		private void SetObjectNumber(byte value)
		{
			CheckNotReadOnly();
			m_objectNumber = value;
		}
		#endregion

		/// <summary>
		/// Same check order as the write request: command and subcommand mismatches return
		/// InvalidData, then the length is checked, then the deferred address error is
		/// returned.
		/// </summary>
		protected override N2Error ReadMessage(N2FrameReader reader)
		{
			reader.ClearChecksum();
			// The address result is held in error rather than returned, so a frame with a bad
			// address and the wrong command or subcommand still reports InvalidData, and one with
			// the wrong length reports DataField.
			N2Error error = ReadRequestAddress(reader);

			byte function = reader.ReadUInt4();
			// Command is always N2Command.General here, so the first nibble must equal that value
			// as a byte.
			if (function != (byte)Command) return N2Error.InvalidData;
			
			byte subCommand = reader.ReadUInt4();
			if (subCommand != SubCommand) return N2Error.InvalidData;

			// Reached only when both nibbles match; with a length of 12 the method goes on to the
			// held address error, then the body.
			if (reader.Length != MessageLength) return N2Error.DataField;
			if (error != N2Error.None) return error;
		    

			byte region = reader.ReadUInt8();
			// Only a region byte of 1 is accepted; any other value returns InvalidData before the
			// object number is read.
			if (region != 1) return N2Error.InvalidData;

			{
				m_objectNumber = (byte)(reader.ReadUInt8());
				// The checksum result becomes the method's result, so a frame whose fields all
				// parsed can still fail here, after m_objectNumber has already been overwritten.
				return ReadRequestChecksum(reader);
			}
		}

		/// <summary>
		/// Emits fields in the order ReadMessage consumes them: cleared checksum, address, Command
		/// and SubCommand nibbles, region, object number, checksum.
		/// </summary>
		protected override void WriteMessage(N2FrameWriter writer)
		{
			writer.ClearChecksum();
			WriteRequestAddress(writer);

			writer.WriteUInt4((byte)Command);
			writer.WriteUInt4(SubCommand);

			writer.WriteUInt8((byte)Region);
			writer.WriteUInt8((byte)m_objectNumber);

			{
				WriteChecksum(writer);
			}
		}

		/// <summary>
		/// Adds the command, subcommand, region as number and name, and object number after
		/// whatever base.Dump writes.
		/// </summary>
		public override void Dump(DumpBuilder db)
		{
			base.Dump(db);
			db.AppendLine("Command: {0}", Command);
			db.AppendLine("SubCommand: {0}", SubCommand);
			db.AppendLine("Region: {0} {1}", (byte)Region, Region.ToString());
			db.AppendLine("Object Number: {0}", m_objectNumber);
		}

		#region Public Interface
		/// <summary>
		/// Parses into a fresh instance and hands it out only when Read returned None; on any error
		/// the out value is null, so callers must test the returned code before using it.
		/// </summary>
		public static N2Error TryParse(byte[] frame, out ReadAnalogInputAttribsRequest request)
		{
			request = new ReadAnalogInputAttribsRequest();
			N2FrameReader reader = new N2FrameReader(frame);
			N2Error error = request.Read(reader);
			if (error != N2Error.None) request = null;
			return error;
		}

		/// <summary>
		/// Always tries the frame as a ReadAnalogInputAttribsResponse; returns true and sets
		/// response only when that parse returned None, otherwise response stays null and the
		/// result is false.
		/// </summary>
		public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
		{
			response = null;
			ReadAnalogInputAttribsResponse rsp;
			if (ReadAnalogInputAttribsResponse.TryParse(frame, out rsp) == N2Error.None)
			{
				response = rsp;
			}
			return (response == null) ? false : true;
		}
		public override int Length { get { return GetLength(); } }
		public override N2Command Command { get { return N2Command.General; } }
		public byte ObjectNumber { get { return m_objectNumber; } set { SetObjectNumber(value); } }
		#endregion
	}
	#endregion
	#region ReadAnalogInputAttribsResponse

	/// <summary>
	/// Reply holding one analog input's attributes, with no address or command fields, only payload
	/// and checksum; the parameterless constructor is private, so outside code gets instances from
	/// TryParse or the frame constructor.
	/// </summary>
	public sealed class ReadAnalogInputAttribsResponse : ResponseMessage
	{
		/// <summary>
		/// ReadMessage accepts only a reader.Length of exactly 104; any other length returns
		/// DataField with no field read.
		/// </summary>
		public const int MessageLength = 104;

		private byte m_configuration;
		private byte m_status;
		private float m_analogValue;
		private float m_linearRanging1;
		private float m_linearRanging2;
		private float m_linearRanging3;
		private float m_linearRanging4;
		private float m_lowAlarmLimit;
		private float m_lowWarningLimit;
		private float m_highAlarmLimit;
		private float m_highWarningLimit;
		private float m_differential;
		private int m_filterWeight;
		private float m_aiOffset;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ReadAnalogInputAttribsResponse"/> class.
		/// </summary>
		private ReadAnalogInputAttribsResponse()
		{
			return;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReadAnalogInputAttribsResponse"/> class.
		/// </summary>
		/// <param name="frame">The frame.</param>
		public ReadAnalogInputAttribsResponse(byte[] frame) :
			base(frame)
		{
			return;
		}

		#endregion

		#region Internal Interface

		private int GetLength()
		{
			return MessageLength;
		}

		/// <summary>
		/// A null configuration throws ArgumentNullException before the read-only check; only the
		/// wrapper's Value byte is kept, not the object itself.
		/// </summary>
		private void SetConfiguration(AnalogInputConfiguration value)
		{
			if (value == null) throw new ArgumentNullException();
			CheckNotReadOnly();
			m_configuration = value.Value;
		}

		private void SetStatus(AnalogInputStatus value)
		{
			if (value == null) throw new ArgumentNullException();
			CheckNotReadOnly();
			m_status = value.Value;
		}

		private void SetAnalogValue(float value)
		{
			CheckNotReadOnly();
			m_analogValue = value;
		}

		private void SetLinearRanging1(float value)
		{
			CheckNotReadOnly();
			m_linearRanging1 = value;
		}

		private void SetLinearRanging2(float value)
		{
			CheckNotReadOnly();
			m_linearRanging2 = value;
		}

		private void SetLinearRanging3(float value)
		{
			CheckNotReadOnly();
			m_linearRanging3 = value;
		}

		private void SetLinearRanging4(float value)
		{
			CheckNotReadOnly();
			m_linearRanging4 = value;
		}

		private void SetLowAlarmLimit(float value)
		{
			CheckNotReadOnly();
			m_lowAlarmLimit = value;
		}

		private void SetLowWarningLimit(float value)
		{
			CheckNotReadOnly();
			m_lowWarningLimit = value;
		}

		private void SetHighAlarmLimit(float value)
		{
			CheckNotReadOnly();
			m_highAlarmLimit = value;
		}

		private void SetHighWarningLimit(float value)
		{
			CheckNotReadOnly();
			m_highWarningLimit = value;
		}

		private void SetDifferential(float value)
		{
			CheckNotReadOnly();
			m_differential = value;
		}

		private void SetFilterWeight(int value)
		{
			CheckNotReadOnly();
			m_filterWeight = value;
		}

		private void SetAIOffset(float value)
		{
			CheckNotReadOnly();
			m_aiOffset = value;
		}
	#endregion

		/// <summary>
		/// Reads the fields in one fixed order that WriteMessage mirrors; moving or resizing one
		/// field shifts every field after it.
		/// </summary>
		protected override N2Error ReadMessage(N2FrameReader reader)
		{
			reader.ClearChecksum();
			if (reader.Length != MessageLength) return N2Error.DataField;

			m_configuration = (byte)(reader.ReadUInt8());
			m_status = (byte)(reader.ReadUInt8());
			m_analogValue = reader.ReadFloat32();
			m_linearRanging1 = reader.ReadFloat32();
			m_linearRanging2 = reader.ReadFloat32();
			m_linearRanging3 = reader.ReadFloat32();
			m_linearRanging4 = reader.ReadFloat32();
			m_lowAlarmLimit = reader.ReadFloat32();
			m_lowWarningLimit = reader.ReadFloat32();
			m_highAlarmLimit = reader.ReadFloat32();
			m_highWarningLimit = reader.ReadFloat32();
			m_differential = reader.ReadFloat32();
			m_filterWeight = reader.ReadInt32();
			m_aiOffset = reader.ReadFloat32();
			// Fields are assigned before the checksum is tested, so after a checksum error this
			// instance holds the parsed values, but TryParse discards it.
			return ReadResponseChecksum(reader);
		}

		protected override void WriteMessage(N2FrameWriter writer)
		{
			writer.ClearChecksum();
			writer.WriteUInt8(m_configuration);
			writer.WriteUInt8(m_status);
			writer.WriteFloat32(m_analogValue);
			writer.WriteFloat32(m_linearRanging1);
			writer.WriteFloat32(m_linearRanging2);
			writer.WriteFloat32(m_linearRanging3);
			writer.WriteFloat32(m_linearRanging4);
			writer.WriteFloat32(m_lowAlarmLimit);
			writer.WriteFloat32(m_lowWarningLimit);
			writer.WriteFloat32(m_highAlarmLimit);
			writer.WriteFloat32(m_highWarningLimit);
			writer.WriteFloat32(m_differential);
			writer.WriteInt32(m_filterWeight);
			writer.WriteFloat32(m_aiOffset);
			WriteChecksum(writer);
		}

		public override void Dump(DumpBuilder db)
		{
			base.Dump(db);
			db.AppendLine("Configuration: {0}", m_configuration);
			db.AppendLine("Status: {0}", m_status);
			db.AppendLine("Analog Value: {0}", m_analogValue);
			db.AppendLine("Linear Ranging 1: {0}", m_linearRanging1);
			db.AppendLine("Linear Ranging 2: {0}", m_linearRanging2);
			db.AppendLine("Linear Ranging 3: {0}", m_linearRanging3);
			db.AppendLine("Linear Ranging 4: {0}", m_linearRanging4);
			db.AppendLine("Low Alarm Limit: {0}", m_lowAlarmLimit);
			db.AppendLine("Low Warning Limit: {0}", m_lowWarningLimit);
			db.AppendLine("High Alarm Limit: {0}", m_highAlarmLimit);
			db.AppendLine("High Warning Limit: {0}", m_highWarningLimit);
			db.AppendLine("Differential: {0}", m_differential);
			db.AppendLine("Filter Weight: {0}", m_filterWeight);
			db.AppendLine("AI Offset: {0}", m_aiOffset);
		}

	#region Public Interface
		/// <summary>
		/// Same pattern as the request's TryParse: a fresh private instance, null on any error, and
		/// the error code returned either way.
		/// </summary>
		public static N2Error TryParse(byte[] frame, out ReadAnalogInputAttribsResponse request)
		{
			request = new ReadAnalogInputAttribsResponse();
			N2FrameReader reader = new N2FrameReader(frame);
			N2Error error = request.Read(reader);
			if (error != N2Error.None) request = null;
			return error;
		}
		/// <summary>
		/// Each get builds a new wrapper from the stored byte, so changing the returned object does
		/// not alter this response unless it is assigned back through Configuration.
		/// </summary>
		public AnalogInputConfiguration Configuration { get { return new AnalogInputConfiguration(m_configuration); } set { SetConfiguration(value); } }
		public AnalogInputStatus Status { get { return new AnalogInputStatus(m_status); } set { SetStatus(value); } }
		public float AnalogValue { get { return m_analogValue; } set { SetAnalogValue(value); } }
		public float LinearRanging1 { get { return m_linearRanging1; } set { SetLinearRanging1(value); } }
		public float LinearRanging2 { get { return m_linearRanging2; } set { SetLinearRanging2(value); } }
		public float LinearRanging3 { get { return m_linearRanging3; } set { SetLinearRanging3(value); } }
		public float LinearRanging4 { get { return m_linearRanging4; } set { SetLinearRanging4(value); } }
		public float LowAlarmLimit { get { return m_lowAlarmLimit; } set { SetLowAlarmLimit(value); } }
		public float LowWarningLimit { get { return m_lowWarningLimit; } set { SetLowWarningLimit(value); } }
		public float HighAlarmLimit { get { return m_highAlarmLimit; } set { SetHighAlarmLimit(value); } }
		public float HighWarningLimit { get { return m_highWarningLimit; } set { SetHighWarningLimit(value); } }
		public float Differential { get { return m_differential; } set { SetDifferential(value); } }
		public int FilterWeight { get { return m_filterWeight; } set { SetFilterWeight(value); } }
		public float AiOffset { get { return m_aiOffset; } set { SetAIOffset(value); } }
	public override int Length { get { return GetLength(); } }
#endregion
	}
	#endregion
}
