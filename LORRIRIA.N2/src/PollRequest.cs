/*
 * Builds and parses the system-command poll request. Its only variable content is whether the
 * reply should be acknowledged, encoded as one of two sub command nibbles. WriteMessage emits the
 * address, main command, sub command and checksum, and ReadMessage walks the same order and
 * restores Acknowledge from the sub command. TryParse wraps a raw frame in a reader, and
 * TryParseResponse tries to decode a frame as a PollResponse.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
	/// <summary>
	/// The PollRequest requests a unit to send a PollResponse message.
	/// </summary>
	public sealed class PollRequest : RequestMessage
	{
        #region Common

        public const byte SubCommandNoAck = 0x04;

        public const byte SubCommandAck = 0x05;

        public const int MessageLength = 8;

        #endregion

        #region Construction

        public PollRequest()
        {
        }

        /// <summary>
        /// Sets the flag directly, so the read-only check in SetAcknowledge is not involved at
        /// construction.
        /// </summary>
        public PollRequest(bool acknowledge)
        {
            m_acknowledge = acknowledge;
        }

        public PollRequest(byte[] frame)
			: base(frame)
		{
		}

		#endregion
		#region Fields

		private bool m_acknowledge = false;

        #endregion

        #region Properties

        public bool Acknowledge
        {
            get { return m_acknowledge; }
            set { SetAcknowledge(value); }
        }

        public override N2Command Command
        {
            get { return N2Command.System; }
        }

        public override int Length
        {
            get { return MessageLength; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Maps the flag to the wire value: true gives SubCommandAck (0x05) and false gives
        /// SubCommandNoAck (0x04).
        /// </summary>
        private byte GetSubCommand()
        {
            return m_acknowledge
                ? SubCommandAck
                : SubCommandNoAck;
        }

        private void SetAcknowledge(bool value)
        {
            CheckNotReadOnly();
            m_acknowledge = value;
        }

        #endregion

        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            reader.ClearChecksum();

            // An address error is returned at once, before the command nibbles are read.
            N2Error result = ReadRequestAddress(reader);
            if (result != N2Error.None)
                return result;

            // Get the main command.
            byte mainCommand = reader.ReadUInt4();
            if (mainCommand != (byte)Command)
                return N2Error.InvalidData;

            // Get the subcommand.
            byte subCommand = reader.ReadUInt4();
			// Either poll sub command is accepted, and m_acknowledge is set from it, so after
			// a read Acknowledge matches the frame.
			if (subCommand != SubCommandAck && subCommand != SubCommandNoAck)
                return N2Error.InvalidData;
            m_acknowledge = subCommand == SubCommandAck;

            return ReadRequestChecksum(reader);
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
            writer.ClearChecksum();

            WriteRequestAddress(writer);

            // Write the main command.
            writer.WriteUInt4((byte)Command);

            // Write the subcommand.
            writer.WriteUInt4(GetSubCommand());

            WriteChecksum(writer);
        }

        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);

            db.AppendLine("Command: {0}", Command);
            db.AppendLine("SubCommand: {0}", GetSubCommand());
            db.AppendLine("Acknowledge: {0}", m_acknowledge);
        }

		public static N2Error TryParse(byte[] frame, out PollRequest request)
		{
			// Read fills a fresh instance. On any error the out value is set to null and the code
			// is returned, so callers should test the code rather than the object.
			request = new PollRequest();

			N2FrameReader reader = new N2FrameReader(frame);

			N2Error error = request.Read(reader);
			if (error != N2Error.None)
				request = null;

			return error;
		}
		
		/// <summary>
		/// Yields true only for a frame that PollResponse.TryParse accepts with N2Error.None; the
		/// specific error code is dropped.
		/// </summary>
		public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
		{
			response = null;
			
			PollResponse localResponse;
			if (PollResponse.TryParse(frame, out localResponse) == N2Error.None)
			{
				response = localResponse;
			}
			
			return response != null;
		}
	}
}
