/*
 * Builds, parses and dumps a request that writes a binary output's configuration byte and five
 * 16-bit timing values, addressed by object number in the BinaryOutput region. A caller creates
 * the request, sets ObjectNumber, Configuration and the timing properties, and WriteMessage emits
 * them after address, command and region. Received frames come in through TryParse, whose
 * ReadMessage checks address, command, sub-command, length and region before taking the fields.
 * The timing properties share one array indexed in wire order. TryParseResponse accepts only a
 * WriteBinaryOutputAttribsResponse as the reply.
 */
using System;

namespace LORRIRIA.N2
{
    //*************************************************************************
    /// <summary>
    /// Represents an N2 WriteBinaryOutputAttribs request message: the configuration and the five
    /// timing attributes of a binary output (BinaryOutputAttribute 3 to 7).
    /// </summary>
    //=========================================================================
    public sealed class WriteBinaryOutputAttribsRequest : RequestMessage
    {
        public const byte SubCommand = 0x07;

        /// <summary>
        /// The region is fixed, not stored: WriteMessage always writes it and ReadMessage rejects
        /// any other.
        /// </summary>
        public const N2Region Region = N2Region.BinaryOutput;

        /// <summary>
        /// Start, address, command, sub-command, region, object, configuration, five 16-bit
        /// values, checksum and end.
        /// </summary>
        public const int MessageLength = 34;

        private byte m_objectNumber = 0;

        private byte m_configuration;

        /// <summary>
        /// Slots are in wire order: 0 MinOnTime, 1 MinOffTime, 2 MaxCyclesPerHour, 3
        /// InterstageOnDelay, 4 InterstageOffDelay. ReadMessage, WriteMessage and the properties
        /// all index it this way.
        /// </summary>
        private UInt16[] m_timing = new UInt16[5];

        public WriteBinaryOutputAttribsRequest()
        {
        }

        public override N2Command Command
        {
            get
            {
                return N2Command.General;
            }
        }

        private void SetObjectNumber(
            byte value
            )
        {
            CheckNotReadOnly();
            m_objectNumber = value;
        }

        private void SetConfiguration(
            BinaryOutputConfiguration value
            )
        {
            // A null configuration throws before the read-only check, and only its Value byte is
            // kept, not the object.
            if (value == null)
            {
                throw new ArgumentNullException();
            }

            CheckNotReadOnly();
            m_configuration = value.Value;
        }

        private void SetTiming(
            int index,
            UInt16 value
            )
        {
            // The index comes only from the five timing setters, which pass 0 to 4.
            CheckNotReadOnly();
            m_timing[index] = value;
        }

        protected override N2Error ReadMessage(
            N2FrameReader reader
            )
        {
            reader.ClearChecksum();

            // An address error is held back until command, sub-command and length have matched, so
            // a frame of another type reports InvalidData or DataField first.
            N2Error error = ReadRequestAddress(reader);

            if (reader.ReadUInt4() != (byte)Command)
            {
                return N2Error.InvalidData;
            }

            if (reader.ReadUInt4() != SubCommand)
            {
                return N2Error.InvalidData;
            }

            // With one character per nibble, two per byte and four per 16-bit value, 34 = start 1
            // + address 2 + command 1 + sub-command 1 + region 2 + object 2 + configuration 2 +
            // five values of 4 + checksum 2 + end 1. Any other length returns DataField.
            if (reader.Length != MessageLength)
            {
                return N2Error.DataField;
            }

            if (error != N2Error.None)
            {
                return error;
            }

            if (reader.ReadUInt8() != (byte)Region)
            {
                return N2Error.InvalidData;
            }

            m_objectNumber = reader.ReadUInt8();
            // Parsing stores the byte directly, without SetConfiguration, because it fills a fresh
            // instance created by TryParse.
            m_configuration = reader.ReadUInt8();
            for (int i = 0; i < m_timing.Length; i++)
            {
                m_timing[i] = reader.ReadUInt16();
            }

            return ReadRequestChecksum(reader);
        }

        protected override void WriteMessage(
            N2FrameWriter writer
            )
        {
            writer.ClearChecksum();
            WriteRequestAddress(writer);

            writer.WriteUInt4((byte)Command);
            writer.WriteUInt4(SubCommand);

            writer.WriteUInt8((byte)Region);
            writer.WriteUInt8(m_objectNumber);
            writer.WriteUInt8(m_configuration);
            // The timing values follow the configuration byte in slot order, matching the loop in
            // ReadMessage.
            for (int i = 0; i < m_timing.Length; i++)
            {
                writer.WriteUInt16(m_timing[i]);
            }

            WriteChecksum(writer);
        }

        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);

            db.AppendLine("Command: {0}", Command);
            db.AppendLine("SubCommand: {0}", SubCommand);
            db.AppendLine("Region: {0} {1}", (byte)Region, Region.ToString());
            db.AppendLine("Object Number: {0}", m_objectNumber);
            db.AppendLine("Configuration: {0}", m_configuration);
            db.AppendLine("Min On Time: {0}", MinOnTime);
            db.AppendLine("Min Off Time: {0}", MinOffTime);
            db.AppendLine("Max Cycles Per Hour: {0}", MaxCyclesPerHour);
            db.AppendLine("Interstage On Delay: {0}", InterstageOnDelay);
            db.AppendLine("Interstage Off Delay: {0}", InterstageOffDelay);
        }

        public static N2Error TryParse
        (
            byte[] frame,
            out WriteBinaryOutputAttribsRequest request
        )
        {
            request = new WriteBinaryOutputAttribsRequest();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = request.Read(reader);
            if (error != N2Error.None)
            {
                request = null;
            }

            return error;
        }

        public override bool TryParseResponse(
            byte[] frame,
            out ResponseMessage response
            )
        {
            response = null;

            WriteBinaryOutputAttribsResponse outResponse;
            // Any frame that does not parse as a WriteBinaryOutputAttribsResponse leaves response
            // null, so the method returns false.
            if (WriteBinaryOutputAttribsResponse.TryParse(frame, out outResponse)
                == N2Error.None)
            {
                response = outResponse;
            }

            return response != null;
        }

        public BinaryOutputConfiguration Configuration
        {
            // Returns a new wrapper around a copy of the byte. Edits to the wrapper take effect
            // only when it is assigned back through the setter.
            get { return new BinaryOutputConfiguration(m_configuration); }
            set { SetConfiguration(value); }
        }

        public UInt16 MinOnTime
        {
            get { return m_timing[0]; }
            // Each timing setter writes its fixed slot through SetTiming, so it passes the same
            // read-only check as ObjectNumber.
            set { SetTiming(0, value); }
        }

        public UInt16 MinOffTime
        {
            get { return m_timing[1]; }
            set { SetTiming(1, value); }
        }

        public UInt16 MaxCyclesPerHour
        {
            get { return m_timing[2]; }
            set { SetTiming(2, value); }
        }

        public UInt16 InterstageOnDelay
        {
            get { return m_timing[3]; }
            set { SetTiming(3, value); }
        }

        public UInt16 InterstageOffDelay
        {
            get { return m_timing[4]; }
            set { SetTiming(4, value); }
        }

        public override int Length
        {
            get { return MessageLength; }
        }

        public byte ObjectNumber
        {
            get { return m_objectNumber; }
            set { SetObjectNumber(value); }
        }
    }
}
