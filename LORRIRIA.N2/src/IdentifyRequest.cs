/*
 * A request frame asking a device to identify itself: the request address, the Identify command
 * nibble (0xF) and a checksum. Reading checks the command before reporting any address error and
 * checks the checksum last. Writing emits the same fields in the same order. TryParseResponse
 * turns a reply frame into an IdentifyResponse, and the static TryParse builds a request from a
 * frame, giving null unless reading returns None.
 */
using System;

namespace LORRIRIA.N2
{
    public sealed class IdentifyRequest : RequestMessage
    {
        public const int MessageLength = 7;

        #region Identification
        public override N2Command Command
        {
            get { return N2Command.Identify; }
        }
        #endregion

        #region lifecycle
        public IdentifyRequest()
        {
        }

        public IdentifyRequest(byte[] frame)
            : base(frame)
        { }

        #endregion

        #region I/O
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            reader.ClearChecksum();

            // The address error is held back until after the command is checked, so a wrong
            // command is reported even when the address is bad.
            var err = ReadRequestAddress(reader);

            byte command = reader.ReadUInt4();
            // Any value other than Identify (0xF) means the frame is some other request, and it is
            // reported as InvalidData.
            if (command != (byte)Command)
                return N2Error.InvalidData;

            if (err != N2Error.None)
                return err;

            // The checksum is verified only after the command and address have both passed.
            return ReadRequestChecksum(reader);
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
            // Writing follows the read order of address, command and checksum; changing one side
            // without the other breaks round trips.
            writer.ClearChecksum();

            WriteRequestAddress(writer);
            writer.WriteUInt4((byte)Command);
            WriteChecksum(writer);
        }
        #endregion

        #region N2Message overrides
        /// <summary>
        /// Returns true only when the whole frame parses as an IdentifyResponse; otherwise response
        /// stays null.
        /// </summary>
        public override bool TryParseResponse(byte[] frame,
            out ResponseMessage response)
        {
            response = null;

            IdentifyResponse msg;
            if (IdentifyResponse.TryParse(frame, out msg) == N2Error.None)
                response = msg;

            return response != null;
        }
        #endregion

        #region Object overrides
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
            db.AppendLine("Command: {0}", Command);
        }
        #endregion

        #region Accessors and Mutators
        public override int Length
        {
            get { return MessageLength; }
        }
        #endregion

        #region static parse factory
        public static N2Error TryParse(byte[] frame,
            out IdentifyRequest request)
        {
            request = new IdentifyRequest();
            var reader = new N2FrameReader(frame);
            N2Error err = request.Read(reader);
            if (err != N2Error.None)
                request = null;
            return err;
        }
        #endregion
    }
}
