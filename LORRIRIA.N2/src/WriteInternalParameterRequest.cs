/*
 * Builds, encodes and parses the Write-command frame that sets an internal byte, integer or float
 * parameter. The region picks a MessageFormat whose value is added to a base length of 10. That
 * format decides Length, the one usable value property, and the value field handled by
 * ReadMessage, WriteMessage and Dump. ReadMessage validates in a fixed order: command, then frame
 * length against the three possible sizes, then any address error, then region, then length
 * against that region, before it reads the object number, value and checksum. TryParse keeps a
 * parsed instance only on success, and TryParseResponse accepts any frame that parses as
 * WriteInternalParameterResponse.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Request to write a new value to an internal byte, integer or float parameter; the frame
    /// length depends on the region.
    /// </summary>
    public sealed class WriteInternalParameterRequest : RequestMessage
    {
        // ======================================================================
        private enum MessageFormat
        {
            /// <summary>
            /// Each value is what the value field adds to BaseMessageLength: 10+2=12, 10+4=14 and
            /// 10+8=18.
            /// </summary>
            ByteValue    = 2,
            IntegerValue = 4,
            FloatValue   = 8
        }

        // ======================================================================
        private const int BaseMessageLength = 10;
        public const int MinMessageLength = 12;
        public const int MaxMessageLength = 18;

        /// <summary>
        /// These defaults matter only for the private constructor that TryParse uses; ReadMessage
        /// sets the region and object number before a parsed instance is returned.
        /// </summary>
        private N2Region m_region = N2Region.InternalByte;
        private Byte m_objectNumber = 0;
        /// <summary>
        /// Only the field matching the region's format is used; the other two stay at their
        /// defaults.
        /// </summary>
        private Byte m_byteValue;
        private Int16 m_integerValue;
        private Single m_floatValue;

        // ======================================================================
        public override N2Command  Command
        {
            // Sent as a four-bit field, and ReadMessage rejects any frame whose command nibble
            // differs.
            get { return N2Command.Write; }
        }

        // ======================================================================
        private WriteInternalParameterRequest()
        {
        }

        /// <summary>
        /// The region is fixed once constructed, and only the value property matching it may be
        /// used.
        /// </summary>
        public WriteInternalParameterRequest(N2Region region)
        {
            // A non-internal region throws ArgumentOutOfRangeException before anything is stored.
            if (!IsValidRegion(region))
                throw new ArgumentOutOfRangeException();
            m_region = region;
        }

        public WriteInternalParameterRequest(byte[] frame)
            : base(frame)
        {
        }

        // ======================================================================
        private bool IsValidRegion(N2Region region)
        {
            // These are the same three regions GetMessageFormat maps, so a region that passes here
            // never reaches its FormatException.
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
                    // Reached only if m_region holds a region outside the three checked by
                    // IsValidRegion.
                    throw new FormatException();
            }
        }

        private int GetLength()
        {
            // Recomputed from m_region on every call; for InternalInteger this gives 10 + 4 = 14.
            return BaseMessageLength + (int)GetMessageFormat(m_region);
        }

        // ======================================================================
        private Byte GetByteValue()
        {
            // The accessors for the other two value types throw, so callers must pick the one
            // matching Region.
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
            // The read-only check comes before the format check, so it is consulted even when the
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

        private void SetObjectNumber(byte value)
        {
            // Unlike the override request's ObjectNumber setter, this one respects the read-only
            // state.
            CheckNotReadOnly();
            m_objectNumber = value;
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
            get { return GetLength(); }
        }

        public byte ObjectNumber
        {
            get { return m_objectNumber; }
            set { SetObjectNumber(value); }
        }

        public N2Region Region
        {
            // There is no setter; only the constructor or ReadMessage assigns the region.
            get { return m_region; }
        }

        // ======================================================================
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // Cleared first so that the checksum covers the address and every later field.
            reader.ClearChecksum();
            N2Error error = ReadRequestAddress(reader);
            byte command = reader.ReadUInt4();
            if (command != (byte)Command)
                return N2Error.InvalidData;
            // The length alone is checked here; it is compared with the region once that is read,
            // so a frame whose length fits another region still passes this step.
            switch (reader.Length - BaseMessageLength)
            {
                // Casting the enum values lets these case labels follow MessageFormat. For
                // example, a frame of length 16 gives a difference of 6, which matches no case and
                // returns DataField.
                case (byte)MessageFormat.ByteValue:
                case (byte)MessageFormat.IntegerValue:
                case (byte)MessageFormat.FloatValue:
                    break;

                default:
                    return N2Error.DataField;
            }
            // Address errors are reported only after command and length are checked.
            if (error != N2Error.None)
                return error;
            // The region is a four-bit field here, unlike the full byte the override request uses.
            byte region = reader.ReadUInt4();
            // IsDefined screens out values that name no region before the cast. IsValidRegion then
            // keeps only the three internal regions.
            if (!Enum.IsDefined(typeof(N2Region), region))
                return N2Error.InvalidData;
            if (!IsValidRegion((N2Region)region))
                return N2Error.InvalidData;
            // This ties the length to the region. For example, a frame of length 14 (difference 4)
            // with region InternalByte (2) fails here with DataField, even though it passed the
            // first length check.
            if (reader.Length - BaseMessageLength != (int)GetMessageFormat((N2Region)region))
                return N2Error.DataField;
            // Stored before the value is read because the switch below takes the value's width
            // from m_region.
            m_region = (N2Region)region;
            m_objectNumber = reader.ReadUInt8();
            switch (GetMessageFormat(m_region))
            {
                case MessageFormat.ByteValue:
                    m_byteValue = reader.ReadUInt8();
                    break;

                case MessageFormat.IntegerValue:
                    // Read signed here, unlike the read response which reinterprets an unsigned
                    // value.
                    m_integerValue = reader.ReadInt16();
                    break;

                case MessageFormat.FloatValue:
                    m_floatValue = reader.ReadFloat32();
                    break;
            }
            // The checksum result is the final result; TryParse discards the instance on any
            // error.
            return ReadRequestChecksum(reader);
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
            writer.ClearChecksum();
            WriteRequestAddress(writer);
            writer.WriteUInt4((byte)Command);
            // The region is written as a nibble, so its value must fit in four bits.
            writer.WriteUInt4((byte)m_region);
            writer.WriteUInt8(m_objectNumber);
            // Exactly one value field is written, picked by the region, with the same widths
            // ReadMessage expects.
            switch (GetMessageFormat(m_region))
            {
                case MessageFormat.ByteValue:
                    writer.WriteUInt8(m_byteValue);
                    break;

                case MessageFormat.IntegerValue:
                    // Written signed to match the ReadInt16 call in ReadMessage.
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
            // The region is printed as a number only, without the enum name.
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
                                       out WriteInternalParameterRequest request)
        {
            // A blank instance is filled by Read, and request stays non-null only when the result
            // is None.
            request = new WriteInternalParameterRequest();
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
            // Set to null first, so a failed parse returns false with a null response.
            response = null;
            // Any successfully parsed write response is accepted; it carries no fields to match
            // against this request.
            WriteInternalParameterResponse badResponse;
            if (WriteInternalParameterResponse.TryParse(frame, out badResponse) == N2Error.None)
            {
                response = badResponse;
            }
            return (response != null);
        }
    }
}
