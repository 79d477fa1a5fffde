using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
    // N2/LordaTia read binary input request
    //
    public sealed class ReadBinaryInputRequest : RequestMessage
    {
        //---------------------------------------------------------------------
        // Constants

        public const N2Region Region = N2Region.BinaryInput;

        /// <summary>
        /// This is the length of the encoded frame, not the byte count. Start, address, command and
        /// region, object number, attribute, checksum and end add up to 12 with byte fields counted
        /// as two characters.
        /// </summary>
        public const int MessageLength = 12;

        public override N2Command Command
        {
            get { return N2Command.Read; }
        }

        //---------------------------------------------------------------------
        // Private members

        private byte m_objectNumber = 0;
        private BinaryInputAttribute m_attribute = BinaryInputAttribute.Status;

        //---------------------------------------------------------------------
        // Construction / destruction

        private ReadBinaryInputRequest()
        { }

        public ReadBinaryInputRequest(BinaryInputAttribute attribute)
        {
            m_attribute = attribute;
        }

        public ReadBinaryInputRequest(byte[] frame)
            : base(frame)
        { }

        //---------------------------------------------------------------------
        // Private methods

        private void SetObjectNumber(byte value)
        {
            CheckNotReadOnly();

            m_objectNumber = value;
        }

        //---------------------------------------------------------------------
        // Protected methods

        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // Clear the message checksum

            reader.ClearChecksum();

            // Read and validate the address

            N2Error addressError = ReadRequestAddress(reader);

            // Read and validate the command

            byte commandRead = reader.ReadUInt4();
            // A command mismatch returns an error, so TryParse reports frames meant for another
            // command through its error code.
            if (commandRead != (byte)Command)
                return N2Error.InvalidData;

            // Read and validate the message length

            if (reader.Length != MessageLength)
                return N2Error.DataField;

            // At this point the data field is validated, if there is an address error no further reads are valid

            if (addressError != N2Error.None)
                return addressError;

            // Read and validate the region

            byte region = reader.ReadUInt4();       // Nembrotha request region is 2

            if (region != (byte)N2Region.BinaryInput)
                return N2Error.InvalidData;

            // Read and validate the object number

            m_objectNumber = reader.ReadUInt8();

            // Read the attribute

            byte attribute = reader.ReadUInt8();

            if (!Enum.IsDefined(typeof(BinaryInputAttribute), attribute))
                return N2Error.InvalidData;

            m_attribute = (BinaryInputAttribute)attribute;

            // Read and validate the checksum

            return ReadRequestChecksum(reader);
        }

        // Request:
        //
        // Start
        // Address
        // Command           N2Command.Read
        // Region            N2Region.BinaryInput
        // Object Number
        // Attribute         BinaryInputAttribute.*
        // Checksum
        // End

        protected override void WriteMessage(N2FrameWriter writer)
        {
            // Clear the message checksum

            writer.ClearChecksum();

            // Write the address

            WriteRequestAddress(writer);

            // Write the command

            writer.WriteUInt4((byte)Command);       // Nembrotha request command is Read

            // Write the region

            writer.WriteUInt4(2);                   // Nembrotha request region is 2

            // Write the object number

            writer.WriteUInt8(m_objectNumber);

            // Write the attribute

            writer.WriteUInt8((byte)m_attribute);

            // Write the message checksum

            WriteChecksum(writer);
        }

        //---------------------------------------------------------------------
        // Public methods

        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);

            db.AppendLine(@"Command: {0}", Command);
            db.AppendLine(@"Region: {0} {1}", (byte)Region, Region.ToString());
            db.AppendLine(@"Object Number: {0}", m_objectNumber);
            db.AppendLine(@"Attribute: {0} ({1})", (byte)m_attribute, m_attribute.ToString());
        }

        public static N2Error TryParse(byte[] frame, out ReadBinaryInputRequest request)
        {
            // Uses the private constructor so the instance is still writable while Read fills its
            // fields.
            request = new ReadBinaryInputRequest();

            N2FrameReader reader = new N2FrameReader(frame);

            N2Error error = request.Read(reader);
            if (error != N2Error.None)
                request = null;

            return error;
        }

        public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
        {
            response = null;

            ReadBinaryInputResponse readResponse;
            // A response is accepted only when its size matches the attribute. Configuration and
            // Status expect a byte, DebouncingValue a 16-bit value, and AccumulatorValue a 32-bit
            // value.
            if (ReadBinaryInputResponse.TryParse(frame, out readResponse) == N2Error.None)
                switch (m_attribute)
                {
                    case BinaryInputAttribute.Configuration:
                    case BinaryInputAttribute.Status:
                        if (readResponse.Format == ReadBinaryInputResponse.MessageFormat.ByteValue)
                            response = readResponse;
                        break;

                    case BinaryInputAttribute.DebouncingValue:
                        if (readResponse.Format == ReadBinaryInputResponse.MessageFormat.Integer16Value)
                            response = readResponse;
                        break;

                    case BinaryInputAttribute.AccumulatorValue:
                        if (readResponse.Format == ReadBinaryInputResponse.MessageFormat.Integer32Value)
                            response = readResponse;
                        break;
                }

            return (response != null);
        }

        //---------------------------------------------------------------------
        // Public properties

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
