/*
 * Builds, encodes and parses the override frame for an internal byte, integer or float parameter,
 * sent as the General command with sub-command 2. The region is fixed by the public constructor or
 * by parsing, and it selects one MessageFormat. That format then decides Length, which of the
 * three value properties may be used, and which value field WriteMessage, ReadMessage and Dump
 * handle. The wire order is address, command nibble, sub-command nibble, region byte,
 * object-number byte, value, then checksum. TryParse fills a blank private instance through Read
 * and keeps it only when no error comes back, and TryParseResponse checks a reply frame against
 * OverrideInternalParameterResponse.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Override request sent under the General command with SubCommand 2; otherwise shaped like a
    /// write request but with a full-byte region field.
    /// </summary>
    public sealed class OverrideInternalParameterRequest : RequestMessage
    {
        // ======================================================================
        private enum MessageFormat
        {
            /// <summary>
            /// Each value is the number of bytes the value field adds to BaseMessageLength:
            /// 12+2=14, 12+4=16, 12+8=20.
            /// </summary>
            ByteValue = 2,
            IntegerValue = 4,
            FloatValue = 8
        }

        // ======================================================================
        public const byte SubCommand = 2;
        /// <summary>
        /// This is the length before the value field. MinMessageLength and MaxMessageLength are
        /// this plus the smallest and largest MessageFormat values.
        /// </summary>
        private const int BaseMessageLength = 12;
        public const int MinMessageLength = 14;
        public const int MaxMessageLength = 20;

        /// <summary>
        /// These defaults matter only for the private constructor that TryParse uses, where
        /// ReadMessage replaces the region and object number.
        /// </summary>
        private N2Region m_region = N2Region.InternalByte;
        private Byte m_objectNumber = 0;
        /// <summary>
        /// Of these three fields, only the one matching the region's format is read, written or
        /// dumped; the other two keep their defaults.
        /// </summary>
        private Byte m_byteValue;
        private Int16 m_integerValue;
        private Single m_floatValue;

        // ======================================================================
        public override N2Command  Command
        {
            // This command is shared with other General frames; the SubCommand nibble written
            // after it is what marks the frame as an override.
            get { return N2Command.General; }
        }

        // ======================================================================
        private OverrideInternalParameterRequest()
        {
        }

        /// <summary>
        /// Any region other than the three internal ones throws ArgumentOutOfRangeException. Region
        /// has no setter, so the region chosen here stays fixed for the instance.
        /// </summary>
        public OverrideInternalParameterRequest(N2Region region)
        {
            if (!IsValidRegion(region))
                throw new ArgumentOutOfRangeException();
            m_region = region;
        }

        public OverrideInternalParameterRequest(byte[] frame)
            : base(frame)
        {
        }

        // ======================================================================
        private bool IsValidRegion(N2Region region)
        {
            // Accepts exactly the regions that GetMessageFormat maps, so a region that passes here
            // never makes GetMessageFormat throw.
            switch (region)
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
        private MessageFormat GetMessageFormat(N2Region region)
        {
            switch( region )
            {
                case N2Region.InternalByte:
                    return MessageFormat.ByteValue;
                
                case N2Region.InternalInteger:
                    return MessageFormat.IntegerValue;
                
                case N2Region.InternalFloat:
                    return MessageFormat.FloatValue;

                default:
                    // The region constructor and ReadMessage store only the three internal
                    // regions, so this is hit only if m_region holds something else.
                    throw new FormatException();
            }
        }

        private int GetMessageLength()
        {
            // Computed from the region on every call, so Length changes only when ReadMessage
            // stores a new region.
            return BaseMessageLength + (int)GetMessageFormat(m_region);
        }

        // ======================================================================
        private Byte GetByteValue()
        {
            // The getters check the region's format first. For example, reading ByteValue on an
            // InternalInteger request throws InvalidOperationException instead of returning the
            // unused field.
            if (GetMessageFormat(m_region) != MessageFormat.ByteValue)
                throw new InvalidOperationException();
            return m_byteValue;
        }

        private Single GetFloatValue()
        {
            if (GetMessageFormat(m_region) != MessageFormat.FloatValue)
                throw new InvalidOperationException();
            return m_floatValue;
        }

        private Int16 GetIntegerValue()
        {
            if (GetMessageFormat(m_region) != MessageFormat.IntegerValue)
                throw new InvalidOperationException();
            return m_integerValue;
        }

        // ======================================================================
        private void SetByteValue(byte value)
        {
            // The read-only check runs before the format check, so it is consulted even when the
            // wrong value type is being set.
            CheckNotReadOnly();
            if (GetMessageFormat(m_region) != MessageFormat.ByteValue)
                throw new InvalidOperationException();
            m_byteValue = value;
        }

        private void SetFloatValue(Single value)
        {
            CheckNotReadOnly();
            if (GetMessageFormat(m_region) != MessageFormat.FloatValue)
                throw new InvalidOperationException();
            m_floatValue = value;
        }

        private void SetIntegerValue(Int16 value)
        {
            CheckNotReadOnly();
            if (GetMessageFormat(m_region) != MessageFormat.IntegerValue)
                throw new InvalidOperationException();
            m_integerValue = value;
        }

        // ======================================================================
        public Byte ByteValue
        {
            get { return GetByteValue(); }
            set { SetByteValue(value); }
        }

        public Single FloatValue
        {
            get { return GetFloatValue(); }
            set { SetFloatValue(value); }
        }

        public Int16 IntegerValue
        {
            get { return GetIntegerValue(); }
            set { SetIntegerValue(value); }
        }

        public override int Length
        {
            get { return GetMessageLength(); }
        }

        public byte ObjectNumber
        {
            get { return m_objectNumber; }
            // Unlike the other setters this one skips CheckNotReadOnly, so it can change a message
            // marked read-only.
            set { m_objectNumber = value; }
        }

        /// <summary>
        /// Read-only here; only the region constructor or parsing a frame assigns the region.
        /// </summary>
        public N2Region Region
        {
            get { return m_region; }
        }

        // ======================================================================
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // Clearing the checksum first makes it cover the address and every field read after
            // it.
            reader.ClearChecksum();
            N2Error error = ReadRequestAddress(reader);
            // Unlike the read and write requests, an address error returns at once, before command
            // or length are checked.
            if( error != N2Error.None)
                return error;
            // Command and sub-command are two consecutive four-bit fields, read in that order.
            byte command = reader.ReadUInt4();
            if (command != (byte)Command)
                return N2Error.InvalidData;
            byte subCommand = reader.ReadUInt4();
            // A different sub-command returns InvalidData, so other General-command frames never
            // parse as an override.
            if (subCommand != SubCommand)
                return N2Error.InvalidData;
            // Here the region takes a full byte, where read and write requests pack it into a
            // nibble.
            byte region = reader.ReadUInt8();
            // IsDefined screens out byte values that name no region before the cast. IsValidRegion
            // then narrows the result to the three internal regions.
            if (!Enum.IsDefined(typeof(N2Region), region))
                return N2Error.InvalidData;
            if (!IsValidRegion((N2Region)region))
                return N2Error.InvalidData;
            // The region is stored before the value is read because GetMessageFormat below uses
            // m_region to pick the value's width.
            m_region = (N2Region)region;
            m_objectNumber = reader.ReadUInt8();
            // The frame length is never compared with the region, so a frame of the wrong size is
            // left for the checksum read to catch.
            switch (GetMessageFormat(m_region))
            {
                case MessageFormat.ByteValue:
                    m_byteValue = reader.ReadUInt8();
                    break;

                case MessageFormat.IntegerValue:
                    // Read as signed 16 bits, matching the WriteInt16 call in WriteMessage.
                    m_integerValue = reader.ReadInt16();
                    break;

                case MessageFormat.FloatValue:
                    m_floatValue = reader.ReadFloat32();
                    break;
            }
            // The checksum result becomes the final result. The fields above are already filled
            // even if it fails, but TryParse then drops the instance.
            return ReadRequestChecksum(reader);
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
            // Fields are written in the same order ReadMessage reads them, so changing one method
            // without the other breaks the round trip.
            writer.ClearChecksum();
            WriteRequestAddress(writer);
            writer.WriteUInt4((byte)Command);
            writer.WriteUInt4(SubCommand);
            // Written as a full byte, so the region value is not limited to four bits here.
            writer.WriteUInt8((byte)m_region);
            writer.WriteUInt8(m_objectNumber);
            // Exactly one value field is written, picked by the region, with the same widths
            // ReadMessage expects.
            switch (GetMessageFormat(m_region))
            {
                case MessageFormat.ByteValue:
                    writer.WriteUInt8(m_byteValue);
                    break;

                case MessageFormat.IntegerValue:
                    writer.WriteInt16(m_integerValue);
                    break;

                case MessageFormat.FloatValue:
                    writer.WriteFloat32(m_floatValue);
                    break;
            }
            WriteChecksum(writer);
        }

        // ======================================================================
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
            db.AppendLine( "Command: {0}", Command );
            // The region is printed as its number only, without the enum name.
            db.AppendLine("Region: {0}", (byte)m_region);
            db.AppendLine("Object Number: {0}", m_objectNumber);
            switch (GetMessageFormat(m_region))
            {
                case MessageFormat.ByteValue:
                    db.AppendLine("Value (Byte): {0} ({1})", m_byteValue, N2DataBits.ToString(m_byteValue));
                    break;

                case MessageFormat.IntegerValue:
                    db.AppendLine("Value (Integer): {0}", m_integerValue);
                    break;

                case MessageFormat.FloatValue:
                    db.AppendLine("Value (Float): {0}", m_floatValue);
                    break;
            }
        }

        // ======================================================================
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static N2Error TryParse(byte[] frame, 
                                       out OverrideInternalParameterRequest request)
        {
            // A blank instance is filled by Read, and the out parameter stays non-null only when
            // the result is None.
            request = new OverrideInternalParameterRequest();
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
            // Starting from null means a failed parse leaves response null, and the method returns
            // false.
            response = null;
            // Any successfully parsed override response is accepted; it has no fields to match
            // against this request.
            OverrideInternalParameterResponse badResponse;
            if (OverrideInternalParameterResponse.TryParse(frame, out badResponse) == N2Error.None)
            {
                response = badResponse;
            }
            return (response != null);
        }
    }
}
