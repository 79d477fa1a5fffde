/*
 * Builds, parses and dumps an Override Release request for one point, named by a region and an
 * object number, and recognises its reply. WriteMessage emits address, command nibble, sub-command
 * nibble, region byte, object byte and checksum, and ReadMessage checks the same fields in that
 * order before filling the two fields. Received frames come in through TryParse. A caller building
 * a request passes the region to the constructor and then sets ObjectNumber.
 */
using System;

namespace LORRIRIA.N2
{
    //*************************************************************************
    /// <summary>
    /// Represents an N2 Override Release request message: it returns an overridden point of any
    /// region to the value the device computes.
    /// </summary>
    //=========================================================================
    public sealed class OverrideReleaseRequest : RequestMessage
    {
        /// <summary>
        /// Override Release message command identifier.
        /// </summary>
        public const byte SubCommand = 0x03;

        /// <summary>
        /// Length of an Override Release request.
        /// </summary>
        public const int MessageLength = 12;

        /// <summary>
        /// AnalogInput is only a placeholder until a constructor or ReadMessage sets the field, and
        /// with no setter on Region nothing else changes it.
        /// </summary>
        private N2Region m_region = N2Region.AnalogInput;

        private byte m_objectNumber = 0;

        private OverrideReleaseRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance for a point of the specified region.
        /// </summary>
        public OverrideReleaseRequest(
            N2Region region
            )
        {
            m_region = region;
        }

        public override N2Command Command
        {
            get
            {
                return N2Command.General;
            }
        }

        /// <summary>
        /// The object number changes only when CheckNotReadOnly lets the call through.
        /// </summary>
        private void SetObjectNumber(
            byte value
            )
        {
            CheckNotReadOnly();
            m_objectNumber = value;
        }

        protected override N2Error ReadMessage(
            N2FrameReader reader
            )
        {
            // Resets the running checksum so it covers only the fields read after this point,
            // which ReadRequestChecksum compares at the end.
            reader.ClearChecksum();

            // An address error is held back until command, sub-command and length have matched, so
            // a frame of another message type reports InvalidData or DataField instead.
            N2Error error = ReadRequestAddress(reader);

            if (reader.ReadUInt4() != (byte)Command)
            {
                return N2Error.InvalidData;
            }

            if (reader.ReadUInt4() != SubCommand)
            {
                return N2Error.InvalidData;
            }

            // Checked after both command nibbles, so a frame with another sub-command reports
            // InvalidData even when its length also differs.
            if (reader.Length != MessageLength)
            {
                return N2Error.DataField;
            }

            if (error != N2Error.None)
            {
                return error;
            }

            byte region = reader.ReadUInt8();
            // A region byte that names no N2Region member is rejected, so after a successful parse
            // Region holds a defined value.
            if (!Enum.IsDefined(typeof(N2Region), region))
            {
                return N2Error.InvalidData;
            }

            m_region = (N2Region)region;
            m_objectNumber = reader.ReadUInt8();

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

            // Uses the field order ReadMessage expects, so a written frame parses back to the same
            // Region and ObjectNumber.
            writer.WriteUInt8((byte)m_region);
            writer.WriteUInt8(m_objectNumber);

            WriteChecksum(writer);
        }

        public static N2Error TryParse(
            byte[] frame,
            out OverrideReleaseRequest request
            )
        {
            request = new OverrideReleaseRequest();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = request.Read(reader);
            // On any error the partly filled request is dropped, and the caller gets null with the
            // error code.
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
            // Only a frame that parses as an OverrideReleaseResponse gives true; any other frame
            // leaves response null and returns false.
            response = null;

            OverrideReleaseResponse outResponse;
            if (OverrideReleaseResponse.TryParse(frame, out outResponse)
                == N2Error.None)
            {
                response = outResponse;
            }

            return response != null;
        }

        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);

            db.AppendLine("Command: {0}", Command);
            db.AppendLine("SubCommand: {0}", SubCommand);
            db.AppendLine("Region: {0} {1}", (byte)m_region, m_region.ToString());
            db.AppendLine("Object Number: {0}", m_objectNumber);
        }

        public override int Length
        {
            get
            {
                return MessageLength;
            }
        }

        public byte ObjectNumber
        {
            get
            {
                return m_objectNumber;
            }

            set
            {
                SetObjectNumber(value);
            }
        }

        public N2Region Region
        {
            get
            {
                return m_region;
            }
        }
    }
}
