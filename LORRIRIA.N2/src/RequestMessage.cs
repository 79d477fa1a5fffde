/*
 * Adds what all requests share: the '>' start character, a one-byte address written right after
 * it, and the checksum comparison that ends a request body. Subclasses call ReadRequestAddress and
 * ReadRequestChecksum from ReadMessage and WriteRequestAddress from WriteMessage. Each subclass
 * implements TryParseResponse to decide which response frames answer it.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
    // N2 base request message class
    //
    public abstract class RequestMessage : N2Message
    {
        //---------------------------------------------------------------------
        // Constants

        public const byte MinAddress = 1;
        public const byte MaxAddress = 255;

        protected const int RequestMinLength = 6;

        const char SOM = '>';

        //---------------------------------------------------------------------
        // Private members

        private byte m_address = MinAddress;

        //---------------------------------------------------------------------
        // Construction / destruction

        protected RequestMessage()
        { }

        protected RequestMessage(byte[] frame)
            : base(frame)
        { }

        //---------------------------------------------------------------------
        // Private methods

        void SetAddress(byte address)
        {
            CheckNotReadOnly();

            // The read-only check comes first. Only 0 is rejected here, since 255 is already the
            // largest byte value.
            if (address < MinAddress)
                throw new ArgumentOutOfRangeException();

            m_address = address;
        }

        //---------------------------------------------------------------------
        // Protected methods

        protected N2Error ReadRequestAddress(N2FrameReader reader)
        {
            // A Nembrotha Joystick Controller does not interpret the Address parameter

            Address = reader.ReadUInt8();
            // The address was stored through the Address setter, so a 0 byte has already thrown
            // ArgumentOutOfRangeException from SetAddress by this point. Any other byte leads to
            // N2Error.None.
            if (m_address < MinAddress)
                throw new FormatException();

            return N2Error.None;
        }

        protected N2Error ReadRequestChecksum(N2FrameReader reader)
        {
            // The running checksum is captured before the transmitted checksum is read, so it
            // covers the bytes read since ClearChecksum. A mismatch returns N2Error.Checksum
            // rather than throwing.
            byte checksum = reader.Checksum;
            byte checksumRead = reader.ReadUInt8();

            if (checksum != checksumRead)
                return N2Error.Checksum;

            return N2Error.None;
        }

        protected void WriteRequestAddress(N2FrameWriter writer)
        {
            // A Nembrotha Joystick Controller does not interpret the Address parameter

            writer.WriteUInt8(m_address);
        }

        //---------------------------------------------------------------------
        // Public methods

        public abstract bool TryParseResponse(byte[] frame, out ResponseMessage response);

        //---------------------------------------------------------------------
        // Public properties

        public byte Address
        {
            get { return m_address; }
            set { SetAddress(value); }
        }

        public abstract N2Command Command { get; }

        public override N2MessageType MessageType
        {
            get { return N2MessageType.Request; }
        }

        public override char StartOfMessage
        {
            get { return SOM; }
        }
    }
}
