using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// A response frame that does not parse as the reply of the pending request; it keeps the
    /// characters between the start and end characters as they came.
    /// </summary>
    public sealed class UnknownResponse : ResponseMessage
    {
        private string m_data = string.Empty;

        public UnknownResponse(byte[] frame)
            : base(frame)
        {
        }

        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // Everything up to the end character; its layout is unknown, so no checksum is checked.
            m_data = reader.ReadString((int)reader.BytesLeft - 1);
            return N2Error.None;
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
            writer.WriteString(m_data);
        }

        public override int Length
        {
            get { return m_data.Length + ResponseMinLength; }
        }
    }
}
