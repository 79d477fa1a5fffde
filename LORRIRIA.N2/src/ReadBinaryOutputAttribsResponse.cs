/*
 * Holds the reply to a Read Binary Output Attribs request: a configuration byte, a status byte and
 * five 16-bit timing values. ReadMessage checks the frame length and then reads the fields in the
 * same order WriteMessage writes them, ending with the response checksum. TryParse is the only way
 * to create an instance. The properties expose the raw bytes through BinaryOutputConfiguration and
 * BinaryOutputStatus wrappers, and each timing property reads a fixed array slot.
 */
using System;

namespace LORRIRIA.N2
{
    //*************************************************************************
    /// <summary>
    /// Represents an N2 ReadBinaryOutputAttribs response message: configuration, status and the
    /// five timing attributes of a binary output (BinaryOutputAttribute 3 to 7).
    /// </summary>
    //=========================================================================
    public sealed class ReadBinaryOutputAttribsResponse : ResponseMessage
    {
        /// <summary>
        /// Start, two bytes, five 16-bit values, checksum and end.
        /// </summary>
        public const int MessageLength = 28;

        private byte m_configuration;

        private byte m_status;

        /// <summary>
        /// Slots are in wire order: 0 MinOnTime, 1 MinOffTime, 2 MaxCyclesPerHour, 3
        /// InterstageOnDelay, 4 InterstageOffDelay. Reads, writes and getters all rely on this
        /// order.
        /// </summary>
        private UInt16[] m_timing = new UInt16[5];

        private ReadBinaryOutputAttribsResponse()
        {
        }


        protected override N2Error ReadMessage(
            N2FrameReader reader
            )
        {
            reader.ClearChecksum();

            // Unlike the request, this message checks no address or command, so the frame length
            // and the checksum are the only tests a frame must pass.
            if (reader.Length != MessageLength)
            {
                return N2Error.DataField;
            }

            m_configuration = reader.ReadUInt8();
            m_status = reader.ReadUInt8();
            // The loop runs m_timing.Length times, so resizing the array changes the frame layout.
            // MessageLength must change with it, or every frame fails with DataField.
            for (int i = 0; i < m_timing.Length; i++)
            {
                m_timing[i] = reader.ReadUInt16();
            }

            return ReadResponseChecksum(reader);
        }

        protected override void WriteMessage(
            N2FrameWriter writer
            )
        {
            writer.ClearChecksum();

            writer.WriteUInt8(m_configuration);
            writer.WriteUInt8(m_status);
            for (int i = 0; i < m_timing.Length; i++)
            {
                writer.WriteUInt16(m_timing[i]);
            }

            WriteChecksum(writer);
        }

        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);

            db.AppendLine("Configuration: {0}", m_configuration);
            db.AppendLine("Status: {0}", m_status);
            db.AppendLine("Min On Time: {0}", MinOnTime);
            db.AppendLine("Min Off Time: {0}", MinOffTime);
            db.AppendLine("Max Cycles Per Hour: {0}", MaxCyclesPerHour);
            db.AppendLine("Interstage On Delay: {0}", InterstageOnDelay);
            db.AppendLine("Interstage Off Delay: {0}", InterstageOffDelay);
        }

        public static N2Error TryParse
        (
            byte[] frame,
            out ReadBinaryOutputAttribsResponse response
        )
        {
            response = new ReadBinaryOutputAttribsResponse();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = response.Read(reader);
            if (error != N2Error.None)
            {
                response = null;
            }
            return error;
        }

        public BinaryOutputConfiguration Configuration
        {
            // The wrapper is built from a copy of the byte, so changes made through the returned
            // object do not reach this message.
            get { return new BinaryOutputConfiguration(m_configuration); }
        }

        public BinaryOutputStatus Status
        {
            get { return new BinaryOutputStatus(m_status); }
        }

        public UInt16 MinOnTime
        {
            get { return m_timing[0]; }
        }

        public UInt16 MinOffTime
        {
            get { return m_timing[1]; }
        }

        public UInt16 MaxCyclesPerHour
        {
            get { return m_timing[2]; }
        }

        public UInt16 InterstageOnDelay
        {
            get { return m_timing[3]; }
        }

        public UInt16 InterstageOffDelay
        {
            get { return m_timing[4]; }
        }

        public override int Length
        {
            get { return MessageLength; }
        }
    }
}
