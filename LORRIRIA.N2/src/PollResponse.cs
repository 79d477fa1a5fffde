/*
 * Represents the reply to a poll in one of three shapes, whose MessageFormat values also serve as
 * frame lengths. Length 2 carries nothing, 10 adds region, object number and status for a binary
 * region, and 18 adds a float value for an analog region. ReadMessage picks the shape from the
 * reader length, and WriteMessage emits the fields the current format calls for. Setters go
 * through CheckNotReadOnly and SetRegion checks the region against the format, while ReadMessage
 * assigns fields directly.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
	/// <summary>
	/// The PollResponse message is sent in response to a PollRequest message.
	/// </summary>
    public sealed class PollResponse : ResponseMessage
    {
        #region Nested Types

        /// <summary>
        /// Defines the various types of poll response message formats.
        /// </summary>
        public enum MessageFormat
        {
            /// <summary>
            /// Allows a master station to interrogate a device's status 
            /// and value without a prompt from the device.
            /// </summary>
            NoCos = 2,

            /// <summary>
            /// Allows a master station to interrogate a device's status 
            /// using Input/Output Class Protocol character sequence.
            /// </summary>
            BinaryCos = 10,

            /// <summary>
            /// Allows a master station to interrogate a device's status 
            /// using Analog Input/Output or Internal Data Class Protocol character sequence.
            /// </summary>
            AnalogCos = 18
        }

        #endregion

        #region Fields

		/// <summary>
		/// Set by the public constructor or replaced by ReadMessage. No setter changes it
		/// afterwards, so it fixes which other fields are meaningful.
		/// </summary>
		private MessageFormat m_format = MessageFormat.NoCos;

        /// <summary>
        /// Default region, kept until SetRegion or ReadMessage replaces it, whatever the format.
        /// </summary>
        private N2Region m_region = N2Region.AnalogInput;
        private byte m_objectNumber = 0;
        private byte m_status = 0;
		private float m_value;

        #endregion

        #region Construction

        /// <summary>
        /// Used by TryParse; ReadMessage overwrites the NoCos default.
        /// </summary>
        private PollResponse()
		{
		}

        public PollResponse(MessageFormat format)
		{
			m_format = format;
		}

		public PollResponse(byte[] frame)
			: base(frame)
		{
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The length is the enum value itself, for example BinaryCos gives 10.
		/// </summary>
		private int GetLength()
		{
			return (int)m_format;
		}

		#endregion

		#region AnalogCos

		/// <summary>
		/// Throws InvalidOperationException unless the format is AnalogCos, the only format that
		/// carries a value.
		/// </summary>
		private float GetAnalogValue()
		{
			if (m_format != MessageFormat.AnalogCos)
				throw new InvalidOperationException();

			return m_value;
		}

		private void SetAnalogValue(float value)
		{
			CheckNotReadOnly();

			if (m_format != MessageFormat.AnalogCos)
				throw new InvalidOperationException();

			m_value = value;
		}

		#endregion

		#region BinaryCos

        private void SetObjectNumber(byte value)
        {
            CheckNotReadOnly();

            m_objectNumber = value;
        }

        /// <summary>
        /// NoCos has no region field and always throws. BinaryCos accepts only BinaryInput or
        /// BinaryOutput, and AnalogCos accepts only AnalogInput or AnalogOutput; any other value
        /// throws ArgumentOutOfRangeException. The read-only check runs first.
        /// </summary>
        public void SetRegion(N2Region value)
        {
            CheckNotReadOnly();

            switch (m_format)
            {
                case MessageFormat.NoCos:
                    throw new InvalidOperationException();

                case MessageFormat.BinaryCos:
                    bool binaryRegion = (value == N2Region.BinaryInput) || (value == N2Region.BinaryOutput);
                    if (binaryRegion == false)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    break;

                case MessageFormat.AnalogCos:
                    bool analogRegion = (value == N2Region.AnalogInput) || (value == N2Region.AnalogOutput);
                    if (analogRegion == false)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    break;
            }

            m_region = value;
        }

        public void SetStatus(byte value)
        {
            CheckNotReadOnly();

            m_status = value;
        }

		#endregion

		#region Properties

        public float AnalogValue
        {
            get { return GetAnalogValue(); }
        }

		public MessageFormat Format
		{
			get { return m_format; }
		}

		public override int Length
		{
			get { return GetLength(); }
		}

		public byte ObjectNumber
		{
            get { return m_objectNumber; }
			set { SetObjectNumber(value); }
		}

		public N2Region Region
		{
			get { return m_region; }
			set { SetRegion(value); }
		}

		public byte Status
		{
			get { return m_status; }
			set { SetStatus(value); }
		}

		#endregion

		#region Protected Methods

		protected override N2Error ReadMessage(N2FrameReader reader)
		{
            reader.ClearChecksum();

			byte regionAndValue;

			// The frame length selects the format. For example, a length of 18 means AnalogCos, so
			// the reader takes region, object number, status and a float, then the checksum.
			long length = reader.Length;
			switch (length)
			{
				// m_format == MessageFormat.NoCos
				case 2:
					m_format = MessageFormat.NoCos;
					// A 2-length frame has no fields and no checksum to check.
					return N2Error.None;

				// m_format == MessageFormat.BinaryCos
				case 10:
					
					m_format = MessageFormat.BinaryCos;
					
					regionAndValue = reader.ReadUInt8();
					// The byte must first be a defined N2Region and then one of the two binary
					// regions; either failure gives InvalidData before the region is stored.
					if (Enum.IsDefined(typeof(N2Region), regionAndValue) == false)
						return N2Error.InvalidData;

					bool binaryRegion = (regionAndValue == (byte)N2Region.BinaryInput) || (regionAndValue == (byte)N2Region.BinaryOutput);
					if (binaryRegion == false)
						return N2Error.InvalidData;

					m_region = (N2Region)regionAndValue;
					m_objectNumber = reader.ReadUInt8();
					m_status = reader.ReadUInt8();
                    // A binary reply has no value, so NaN marks the field, and AnalogValue still
                    // throws for this format.
                    m_value = float.NaN;

                    return ReadResponseChecksum(reader);

				// m_format == MessageFormat.AnalogCos
				case 18:
					
					m_format = MessageFormat.AnalogCos;
					
					regionAndValue = reader.ReadUInt8();
					if (Enum.IsDefined(typeof(N2Region), regionAndValue) == false)
						return N2Error.InvalidData;

					bool analogRegion = (regionAndValue == (byte)N2Region.AnalogInput) ||  (regionAndValue == (byte)N2Region.AnalogOutput);
					if (analogRegion == false)
						return N2Error.InvalidData;

					m_region = (N2Region)regionAndValue;
					m_objectNumber = reader.ReadUInt8();
					m_status = reader.ReadUInt8();
					m_value = reader.ReadFloat32();

                    return ReadResponseChecksum(reader);
			}

			// Any other length, such as 12, matches no format and yields DataField.
			return N2Error.DataField;
		}

		/// <summary>
		/// As ReadMessage expects: a NoCos frame has no fields and no checksum; the other formats
		/// end with the checksum of their fields.
		/// </summary>
		protected override void WriteMessage(N2FrameWriter writer)
		{
			writer.ClearChecksum();

			// Uses the field order that ReadMessage expects: region, object number, status.
			if (m_format == MessageFormat.AnalogCos || m_format == MessageFormat.BinaryCos)
			{
				writer.WriteUInt8((byte)m_region);
				writer.WriteUInt8(m_objectNumber);
				writer.WriteUInt8(m_status);
			}

			// The float follows the status and exists only for AnalogCos.
			if (m_format == MessageFormat.AnalogCos)
			{
				writer.WriteFloat32(m_value);
			}

			if (m_format == MessageFormat.AnalogCos || m_format == MessageFormat.BinaryCos)
			{
				WriteChecksum(writer);
			}
		}

		#endregion

		#region Public Methods

		public override void Dump(DumpBuilder db)
		{
			base.Dump(db);

			if (m_format == MessageFormat.AnalogCos || m_format == MessageFormat.BinaryCos)
			{
				db.AppendLine("Region: {0}", m_region);
				db.AppendLine("Object Number: {0}", m_objectNumber);
				db.AppendLine("Status: {0}", m_status);
			}

			if (m_format == MessageFormat.AnalogCos)
			{
				db.AppendLine("Value: {0}", m_value);
			}
		}

		/// <summary>
		/// The private constructor leaves the format to be set from the frame length. On error the
		/// out value is null.
		/// </summary>
		public static N2Error TryParse(byte[] frame, out PollResponse response)
		{
			response = new PollResponse();

			N2FrameReader reader = new N2FrameReader(frame);

			N2Error error = response.Read(reader);
			if (error != N2Error.None)
				response = null;

			return error;
		}

		#endregion
	}
}
