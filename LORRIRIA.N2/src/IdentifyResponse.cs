/*
 * A reply to Identify that carries one device code byte followed by a checksum. A new instance
 * holds VendorDeviceCode (0x10) until a frame is read. ReadMessage then stores whatever byte the
 * frame carries before checking the checksum, and WriteMessage writes the byte and the checksum in
 * that same order. TryParse yields the response only when reading returns None.
 */
using System;

namespace LORRIRIA.N2
{
    public sealed class IdentifyResponse : ResponseMessage
    {
        public const byte VendorDeviceCode = 0x10;
        public const int MessageLength = 6;
        byte m_deviceCode = VendorDeviceCode;

        #region lifecycle
        public IdentifyResponse()
        {
        }

        public IdentifyResponse(byte[] frame)
            : base(frame)
        {
        }
        #endregion

        #region I/O
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            reader.ClearChecksum();

            // The code is never compared with VendorDeviceCode, so any byte value is accepted.
            m_deviceCode = reader.ReadUInt8();

            return ReadResponseChecksum(reader);
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
            writer.ClearChecksum();

            writer.WriteUInt8(m_deviceCode);

            WriteChecksum(writer);
        }
        #endregion

        #region Object overrides
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
            // Shows the same value twice, in decimal and as two hex digits, for example 16 (0x10).
            db.AppendLine("Device Code: {0} (0x{0:X2})", m_deviceCode);
        }
        #endregion

        #region Accessors and Mutators
        public byte DeviceCode
        {
            get { return m_deviceCode; }
        }

        public override int Length
        {
            get { return MessageLength; }
        }
        #endregion

        #region static parse factory
        public static N2Error TryParse(byte[] frame,
            out IdentifyResponse response)
        {
            response = new IdentifyResponse();
            var reader = new N2FrameReader(frame);
            N2Error err = response.Read(reader);
            if (err != N2Error.None)
                response = null;
            return err;
        }
        #endregion
    }
}
