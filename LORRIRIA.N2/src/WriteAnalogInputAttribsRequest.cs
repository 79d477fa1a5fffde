/*
 * Builds and parses the request that writes an analog-input object's settings: a configuration
 * byte, four linear-ranging floats, alarm and warning limits, a differential, an integer filter
 * weight and an offset. WriteMessage lays out address, command and subcommand nibbles, region,
 * object number, these fields and a checksum, and ReadMessage reads them back in the same order,
 * so the two must change together. A reply is parsed by WriteAnalogInputAttribsResponse, which
 * carries no fields of its own.
 */
using System;

namespace LORRIRIA.N2
{
	#region WriteAnalogInputAttribsRequest

	/// <summary>
	/// Unlike the read request, the body after the object number carries the settings to store;
	/// status and analog value are not among them.
	/// </summary>
	public sealed class WriteAnalogInputAttribsRequest : RequestMessage
	{
		/// <summary>
		/// Second nibble of the frame; ReadMessage returns InvalidData for anything but 7, which
		/// separates this frame from the read request's 8.
		/// </summary>
		public const byte SubCommand = 7;
		public const N2Region Region = N2Region.AnalogInput;
		/// <summary>
		/// reader.Length must be exactly 102 once command and subcommand match; otherwise DataField
		/// is returned before any setting is read.
		/// </summary>
		public const int MessageLength = 102;

		private byte m_configuration;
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
		/// <summary>
		/// Defaults to 0, so a request built without setting ObjectNumber writes 0 as the object
		/// number.
		/// </summary>
		private byte m_objectNumber = 0;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="WriteAnalogInputAttribsRequest"/> class.
		/// </summary>
		public WriteAnalogInputAttribsRequest()
		{
			return;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WriteAnalogInputAttribsRequest"/> class.
		/// </summary>
		/// <param name="frame">The frame.</param>
		public WriteAnalogInputAttribsRequest(byte[] frame) :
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
		/// A null argument throws ArgumentNullException before the read-only check; only its Value
		/// byte is stored.
		/// </summary>
		private void SetConfiguration(AnalogInputConfiguration value)
		{
			if (value == null) throw new ArgumentNullException();
			CheckNotReadOnly();
			m_configuration = value.Value;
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

		private void SetObjectNumber(byte value)
		{
			CheckNotReadOnly();
			m_objectNumber = value;
		}
		#endregion

		/// <summary>
		/// Parses a request frame. A command or subcommand mismatch returns InvalidData, so
		/// callers of TryParse get an error code.
		/// </summary>
		protected override N2Error ReadMessage(N2FrameReader reader)
		{
			reader.ClearChecksum();
			// The address result is returned only after the command, subcommand and length checks,
			// so those failures take precedence over an address error.
			N2Error error = ReadRequestAddress(reader);

			byte function = reader.ReadUInt4();
			if (function != (byte)Command) return N2Error.InvalidData;
			
			byte subCommand = reader.ReadUInt4();
			if (subCommand != SubCommand) return N2Error.InvalidData;

			if (reader.Length != MessageLength) return N2Error.DataField;
			if (error != N2Error.None) return error;
		    

			byte region = reader.ReadUInt8();
			// Only a region byte of 1 passes; otherwise InvalidData is returned and no setting is
			// read.
			if (region != 1) return N2Error.InvalidData;

			{
				// From here fields are assigned as they are read, so a later checksum failure
				// leaves them overwritten on this instance; TryParse then discards it.
				m_objectNumber = (byte)(reader.ReadUInt8());

				m_configuration = (byte)(reader.ReadUInt8());
				m_linearRanging1 = reader.ReadFloat32();
				m_linearRanging2 = reader.ReadFloat32();
				m_linearRanging3 = reader.ReadFloat32();
				m_linearRanging4 = reader.ReadFloat32();
				m_lowAlarmLimit = reader.ReadFloat32();
				m_lowWarningLimit = reader.ReadFloat32();
				m_highAlarmLimit = reader.ReadFloat32();
				m_highWarningLimit = reader.ReadFloat32();
				m_differential = reader.ReadFloat32();
				// The filter weight is the only integer in the body; every other setting after the
				// configuration byte is read as a float.
				m_filterWeight = reader.ReadInt32();
				m_aiOffset = reader.ReadFloat32();
				return ReadRequestChecksum(reader);
			}
		}

		/// <summary>
		/// Writes in exactly the order ReadMessage reads, with the checksum last; adding a field
		/// means changing both methods and MessageLength.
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
				writer.WriteUInt8(m_configuration);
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
		}

		public override void Dump(DumpBuilder db)
		{
			base.Dump(db);
			db.AppendLine("Command: {0}", Command);
			db.AppendLine("SubCommand: {0}", SubCommand);
			db.AppendLine("Region: {0} {1}", (byte)Region, Region.ToString());
			db.AppendLine("Object Number: {0}", m_objectNumber);
			db.AppendLine("Configuration: {0}", m_configuration);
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
		/// Returns the parse error code; the out request is non-null only when that code is None.
		/// </summary>
		public static N2Error TryParse(byte[] frame, out WriteAnalogInputAttribsRequest request)
		{
			request = new WriteAnalogInputAttribsRequest();
			N2FrameReader reader = new N2FrameReader(frame);
			N2Error error = request.Read(reader);
			if (error != N2Error.None) request = null;
			return error;
		}

		/// <summary>
		/// Succeeds when WriteAnalogInputAttribsResponse.TryParse returns None for the frame;
		/// otherwise response is null and false is returned.
		/// </summary>
		public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
		{
			response = null;
			WriteAnalogInputAttribsResponse rsp;
			if (WriteAnalogInputAttribsResponse.TryParse(frame, out rsp) == N2Error.None)
			{
				response = rsp;
			}
			return (response == null) ? false : true;
		}
		/// <summary>
		/// Each get wraps the stored byte in a new object; changes to that object are not seen here
		/// until it is assigned back.
		/// </summary>
		public AnalogInputConfiguration Configuration { get { return new AnalogInputConfiguration(m_configuration); } set { SetConfiguration(value); } }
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
		public override N2Command Command { get { return N2Command.General; } }
		public byte ObjectNumber { get { return m_objectNumber; } set { SetObjectNumber(value); } }
		#endregion

	}
	#endregion
}
