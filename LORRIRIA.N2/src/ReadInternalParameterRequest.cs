/*
 * Builds and parses a request that reads one internal parameter, chosen by region, object number
 * and attribute. The region is limited to the byte, integer and float internal regions, both in
 * the constructor and when parsing. ReadMessage and WriteMessage handle the fields in the same
 * order: address, command nibble, region nibble, object byte, attribute byte, checksum.
 * TryParseResponse then ties a reply to this request by checking that the reply's value format
 * matches the requested region.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace LORRIRIA.N2
{
    public sealed class ReadInternalParameterRequest : RequestMessage
    {
        // ======================================================================
        public const int MessageLength = 12;

        /// <summary>
        /// The default region is InternalByte. It can change only through the region constructor or
        /// through parsing, because Region has no public setter.
        /// </summary>
        private N2Region m_region = N2Region.InternalByte;
        private Byte m_objectNumber = 0;
        private InternalParameterAttribute m_attribute = InternalParameterAttribute.Value;

        // ======================================================================
        public override N2Command  Command
        {
            get { return N2Command.Read; }
        }

        // ======================================================================
        private ReadInternalParameterRequest()
        {
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for any region other than the three internal ones;
        /// for example, a non-internal region never reaches m_region.
        /// </summary>
        public ReadInternalParameterRequest(N2Region region)
        {
            if (!IsValidRegion(region))
                throw new ArgumentOutOfRangeException();
            m_region = region;
        }

        public ReadInternalParameterRequest(byte[] frame)
            : base(frame)
        {
        }

        // ======================================================================
        private bool IsValidRegion(N2Region region)
        {
            switch( region )
            {
                case N2Region.InternalByte:
                case N2Region.InternalInteger:
                case N2Region.InternalFloat:
                    return true;

                default:
                    return false;
            }
        }

        // ======================================================================
        private void SetAttribute(InternalParameterAttribute value)
        {
            // The read-only check comes before the assignment, so a frozen message is left
            // unchanged when the call throws.
            CheckNotReadOnly();
            m_attribute = value;
        }

        private void SetObjectNumber(byte value)
        {
            CheckNotReadOnly();
            m_objectNumber = value;
        }

        private void SetRegion(N2Region value)
        {
            CheckNotReadOnly();
            if (!IsValidRegion(value))
                throw new ArgumentOutOfRangeException();
            m_region = value;
        }

        // ======================================================================
        public InternalParameterAttribute Attribute
        {
            get { return m_attribute; }
            set { SetAttribute(value); }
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

        public N2Region Region
        {
            get { return m_region; }
        }

        // ======================================================================
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            reader.ClearChecksum();
            // The address result is held rather than returned at once. The command and length
            // checks run first, so a frame of the wrong length gives DataField even when its
            // address is also bad.
            N2Error error = ReadRequestAddress(reader);
            // A command mismatch returns InvalidData, so a frame of another command type never
            // parses as this one.
            byte command = reader.ReadUInt4();
            if (command != (byte)Command)
                return N2Error.InvalidData;
            if (reader.Length != MessageLength)
                return N2Error.DataField;
            if (error != N2Error.None)
                return error;
            // The region is only four bits wide. It must be a defined N2Region and also one of the
            // internal regions; a defined but non-internal value still gives InvalidData.
            byte region = reader.ReadUInt4();
            if (!Enum.IsDefined(typeof( N2Region ), region))
                return N2Error.InvalidData;
            if (!IsValidRegion((N2Region)region))
                return N2Error.InvalidData;
            m_region = (N2Region)region;
            m_objectNumber = reader.ReadUInt8();
            byte attribute = reader.ReadUInt8();
            // The attribute byte is rejected unless it maps to a defined
            // InternalParameterAttribute, so m_attribute never holds an undefined value after a
            // successful read.
            if (!Enum.IsDefined(typeof(InternalParameterAttribute), attribute))
                return N2Error.InvalidData;
            m_attribute = (InternalParameterAttribute)attribute;
            return ReadRequestChecksum(reader);
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
            // Fields are written in the order ReadMessage expects, and the checksum is cleared
            // first so it covers only this frame.
            writer.ClearChecksum();
            WriteRequestAddress(writer);
            writer.WriteUInt4((byte)Command);
            writer.WriteUInt4((byte)m_region);
            writer.WriteUInt8(m_objectNumber);
            writer.WriteUInt8((byte)m_attribute);
            WriteChecksum(writer);
        }

        // ======================================================================
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
            db.AppendLine( "Command: {0}", Command );
            // Each enum is shown both as its raw byte and as its name, so undefined or unexpected
            // values stay visible.
            db.AppendLine( "Region: {0} ({1})", (byte)m_region, m_region );
            db.AppendLine( "Object Number: {0}", m_objectNumber );
            db.AppendLine( "Attribute: {0} ({1})", (byte)m_attribute, m_attribute );
        }

        // ======================================================================
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static N2Error TryParse(byte[] frame, 
                                       out ReadInternalParameterRequest request)
        {
            // The private constructor is used so the region check does not run until the frame's
            // own region is read.
            request = new ReadInternalParameterRequest();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = request.Read(reader);
            if (error != N2Error.None)
                request = null;
            return error;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
        {
            // Starts as null so that every path that does not match ends with false.
            response = null;
            ReadInternalParameterResponse readResponse;
            if (ReadInternalParameterResponse.TryParse(frame, out readResponse) == N2Error.None)
            {
                // Only the Status and Value attributes can accept a reply; any other attribute
                // leaves response null.
                switch (m_attribute)
                {
                    case InternalParameterAttribute.Status:
                    case InternalParameterAttribute.Value:
                        // The reply's format comes from its frame length and must match the
                        // requested region. For example, an InternalInteger request accepts a
                        // 10-byte IntegerValue reply but rejects an 8-byte ByteValue reply, even
                        // though that reply parsed without error.
                        switch (m_region)
                        {
                            case N2Region.InternalByte:
                                if (readResponse.Format == ReadInternalParameterResponse.MessageFormat.ByteValue)
                                    response = readResponse;
                                break;

                            case N2Region.InternalInteger:
                                if (readResponse.Format == ReadInternalParameterResponse.MessageFormat.IntegerValue)
                                    response = readResponse;
                                break;

                            case N2Region.InternalFloat:
                                if (readResponse.Format == ReadInternalParameterResponse.MessageFormat.FloatValue)
                                    response = readResponse;
                                break;
                        }
                        break;
                }
            }
            return (response != null);
        }
    }
}
