using System;

namespace LORRIRIA.N2 {
    /// <summary>Represents a message which requests the device to override analog input data.</summary>
    public sealed class OverrideAnalogInputRequest : RequestMessage {
        /// <summary>The sub command of the message, always 2.</summary>
        public const byte SubCommand = 2; // Message identifier, always 2
        /// <summary>The region of the device associated with the request.</summary>
        public const N2Region Region = N2Region.AnalogInput;
        /// <summary>The length of the message.</summary>
        public const int MessageLength = 20; // Length of the message, always 20

        byte       m_objectNumber = 0;
        float      m_value;

        /// <summary>Gets the command of the message.</summary>
        public override N2Command Command { get { return N2Command.General; } }

        /// <summary>Initializes a new instance of the OverrideAnalogInputRequest class.</summary>
        public OverrideAnalogInputRequest() { }

        /// <summary>Initializes a new instance of the OverrideAnalogInputRequest class.</summary>
        public OverrideAnalogInputRequest(byte [] frame) : base(frame) {}

        /// <summary>Gets and sets the object number.</summary>
        public byte ObjectNumber { get { return m_objectNumber; } set { SetObjectNumber(value); } }

        /// <summary>Gets and sets the float value.</summary>
        public float Value { get { return m_value; } set { SetValue(value); } }

        void SetObjectNumber(byte value) {
            CheckNotReadOnly();
            m_objectNumber = value;
        }

        void SetValue(float value) {
            CheckNotReadOnly();
            m_value = value;
        }

        protected override N2Error ReadMessage( N2FrameReader reader ) {
            reader.ClearChecksum();

            N2Error error = ReadRequestAddress( reader );

            byte command = reader.ReadUInt4();
            if ( command != (int)Command )
                return N2Error.InvalidData;

            // The sub command follows the command, and a mismatch of either returns
            // InvalidData.
            byte subCommand = reader.ReadUInt4();
            if ( subCommand != SubCommand )
                return N2Error.InvalidData;

            // The length is checked before the address error is returned, so a wrong-length frame
            // reports DataField even with a bad address.
            if ( reader.Length != MessageLength ) return N2Error.DataField;

            if ( error != N2Error.None ) return error;

            // The region here is a full byte, unlike the four-bit region in a general write
            // request; writing uses the same byte width.
            byte region = reader.ReadUInt8();
            if ( region != (int)N2Region.AnalogInput ) return N2Error.InvalidData;

            m_objectNumber = reader.ReadUInt8();
            m_value        = reader.ReadFloat32();

            return ReadRequestChecksum( reader );
        }

        protected override void WriteMessage( N2FrameWriter writer ) {
            writer.ClearChecksum();

            WriteRequestAddress(writer);

            writer.WriteUInt4((byte)Command);
            writer.WriteUInt4(SubCommand);

            writer.WriteUInt8((byte)N2Region.AnalogInput);

            writer.WriteUInt8(m_objectNumber);
            // The float follows the object number, the same order ReadMessage reads them in.
            writer.WriteFloat32(m_value);

            WriteChecksum(writer);
        }

        /// <summary>Parses an object from a message.</summary>
        public static N2Error TryParse(byte [] frame, out OverrideAnalogInputRequest request) {
            request = new OverrideAnalogInputRequest();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = request.Read(reader);
            if ( error != N2Error.None )
                request = null;
            return error;
        }

        /// <summary>Parses the response to this request.</summary>
        public override bool TryParseResponse(byte [] frame, out ResponseMessage response) {
            response = null;
            OverrideAnalogInputResponse overrideAnalogInputResponse;
            if ( OverrideAnalogInputResponse.TryParse(frame, out overrideAnalogInputResponse) == N2Error.None ) {
                response = overrideAnalogInputResponse;
            }
            return response != null;
        }

        /// <summary>Returns the length of the message in bytes.</summary>
        public override int Length { get { return MessageLength; } }

        /// <summary>Dumps the message to the dump builder.</summary>
        public override void Dump( DumpBuilder db ) {
            base.Dump(db);

            db.AppendLine( "Command: {0}", Command );
            db.AppendLine( "SubCommand: {0}", SubCommand );
            db.AppendLine( "Region: {0} {1}", (byte)N2Region.AnalogInput, N2Region.AnalogInput.ToString() );
            db.AppendLine( "Object Number: {0}", m_objectNumber );
            db.AppendLine( "Value: {0}", m_value );
        }
    }
}
