/*
 * Represents a Read request for one object of the analog input region, carrying an object number
 * and the attribute to read. ReadMessage parses a 12-byte frame field by field, and WriteMessage
 * emits the same fields in the same order. Both begin by clearing the checksum and end with the
 * base class checksum step. TryParse builds a request from raw bytes, and TryParseResponse accepts
 * a ReadAnalogInputResponse only when its format suits the requested attribute.
 */
using System;

using LORRIRIA;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
	public sealed class ReadAnalogInputRequest
		: RequestMessage
	{
		public override N2Command Command
		{
			get { return N2Command.Read; }
		}

		public const N2Region Region = N2Region.AnalogInput;
		public const int MessageLength = 12;

		private byte m_objectNumber = 0;
		private AnalogInputAttribute m_attribute = AnalogInputAttribute.AnalogValue;

		/// <summary>
		/// Within this class it is used only by TryParse, which then fills the fields by reading a
		/// frame.
		/// </summary>
		private ReadAnalogInputRequest() { }
		
		/// <summary>
		/// The object number starts at 0 until ObjectNumber is set.
		/// </summary>
		public ReadAnalogInputRequest(AnalogInputAttribute attribute)
		{
			m_attribute = attribute;
		}

		public ReadAnalogInputRequest(byte[] frame)
			: base(frame)
		{
		}

		private void SetObjectNumber(byte value)
		{
			// CheckNotReadOnly runs before every change made through ObjectNumber, whereas
			// ReadMessage assigns m_objectNumber directly and skips this check.
			this.CheckNotReadOnly();
			m_objectNumber = value;
		}

		protected override N2Error ReadMessage(N2FrameReader reader)
		{		
			reader.ClearChecksum();

			// Read source address and destination address.
			N2Error error = this.ReadRequestAddress(reader);

			// Read the command
			byte filterCommand = reader.ReadUInt4();
			// A frame with another command is not this message type at all, so this returns
			// InvalidData.
			if (filterCommand != (byte)this.Command)
				return N2Error.InvalidData;

			// Validate the length.
			if (reader.Length != MessageLength)
				return N2Error.DataField;

			// The address error is returned only after the command and length checks, so a wrong
			// command or a wrong length is reported ahead of a bad address.
			if (error != N2Error.None)
				return error;

			// Read the block count field.
			byte filterBlockCount = reader.ReadUInt4();

			// Validator
			if (filterBlockCount != 1)
				return N2Error.InvalidData;

			// Read the object number.
			m_objectNumber = reader.ReadUInt8();

			// Read the attribute.
			byte filterAttribute = reader.ReadUInt8();

			// Validator
			if (!Enum.IsDefined(typeof(AnalogInputAttribute), filterAttribute))
				return N2Error.InvalidData;

			m_attribute = (AnalogInputAttribute)filterAttribute;

			return ReadRequestChecksum(reader);
		}

		protected override void WriteMessage(N2FrameWriter writer)
		{
			writer.ClearChecksum();

			// Write source address and destination address.
			WriteRequestAddress(writer);

			// Write command
			writer.WriteUInt4((byte)this.Command);

			// Write the number of blocks
			writer.WriteUInt4(1);

			// Write the object number.
			writer.WriteUInt8(m_objectNumber);

			// Write the attribute.
			writer.WriteUInt8((byte)m_attribute);
			// The block count written above is fixed at 1, which is the only count ReadMessage
			// accepts.
			WriteChecksum(writer);
		}
		#region "Public methods"

		public override void Dump(DumpBuilder db)
		{
			base.Dump(db);
			db.AppendLine("Command: {0}", this.Command);
			db.AppendLine("Region: {0} {1}", (byte)N2Region.AnalogInput, N2Region.AnalogInput.ToString());
			db.AppendLine("Object Number: {0}", m_objectNumber);
			db.AppendLine("Attribute: {0} ({1})", (byte)m_attribute, m_attribute.ToString());
		}
        
		public static N2Error TryParse(byte[] frame, out ReadAnalogInputRequest request)
		{
			request = new ReadAnalogInputRequest();
			N2FrameReader reader = new N2FrameReader(frame);
			// On any error the partly filled request is dropped and the out value becomes null.
			N2Error error = request.Read(reader);
			if (error != N2Error.None)
				request = null;
			return error;
		}

		public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
		{
			response = null;

			ReadAnalogInputResponse r;
			if (ReadAnalogInputResponse.TryParse(frame, out r) == N2Error.None)
			{
				// Status and AnalogValue expect StatusAndValue, Configuration expects ByteValue,
				// and every other attribute expects IntegerOrFloatValue. A response in the wrong
				// format leaves response null, so the method returns false.
				switch (m_attribute)
				{
					case AnalogInputAttribute.Status:
					case AnalogInputAttribute.AnalogValue:
						if (r.Format == ReadAnalogInputResponse.MessageFormat.StatusAndValue)
						{
							response = r;
						}
						break;

					case AnalogInputAttribute.Configuration:
						if (r.Format == ReadAnalogInputResponse.MessageFormat.ByteValue)
						{
							response = r;
						}
						break;

					default:
						if (r.Format == ReadAnalogInputResponse.MessageFormat.IntegerOrFloatValue)
						{
							response = r;
						}
						break;
				}
			}

			return (response != null);
		}

		#endregion

		#region "Public properties"

		public AnalogInputAttribute Attribute
		{
			get { return m_attribute; }
		}

		public override int Length
		{
			// The length stays fixed at 12 whatever the fields hold.
			get { return MessageLength; }
		}

		public byte ObjectNumber
		{
            get { return m_objectNumber; }
			set { SetObjectNumber(value); }
		}

		#endregion
	}
}
