/*
 * Builds and parses the fixed system-command status update request: address, main command, sub
 * command 0x09 and checksum, with no data fields. A successfully parsed reply is expected as
 * StatusUpdateResponse.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
	/// <summary>
	/// The StatusUpdateRequest requests a status update.
	/// </summary>
	public sealed class StatusUpdateRequest : RequestMessage
	{
		#region Common

		public const byte SubCommand = 0x09;

		public const int MessageLength = 8;

		#endregion

		#region Send

		public override N2Command Command
		{
			get { return N2Command.System; }
		}

		#endregion

		#region Construction

		public StatusUpdateRequest()
		{
		}

		public StatusUpdateRequest(byte[] frame)
			: base(frame)
		{
		}

		#endregion

		#region Properties

		public override int Length
		{
			get { return MessageLength; }
		}

		#endregion

		#region Protected Methods

		protected override N2Error ReadMessage(N2FrameReader reader)
		{
			reader.ClearChecksum();

			// Unlike the attribute requests, this returns an address error before any command
			// nibble is read.
			N2Error result = ReadRequestAddress(reader);
			if (result != N2Error.None)
				return result;

			// Get the main command.
			byte mainCommand = reader.ReadUInt4();
			// A command mismatch returns an N2Error, so callers of TryParse see an error code.
			if (mainCommand != (byte)Command)
				return N2Error.InvalidData;

			// Get the subcommand.
			byte subCommand = reader.ReadUInt4();
			// Any sub command other than 0x09 is InvalidData; otherwise the checksum decides the
			// result.
			if (subCommand != SubCommand)
				return N2Error.InvalidData;

			return ReadRequestChecksum(reader);
		}

		protected override void WriteMessage(N2FrameWriter writer)
		{
			writer.ClearChecksum();

			// Write order mirrors ReadMessage, which expects the address first and the checksum
			// last.
			WriteRequestAddress(writer);

			// Write the main command.
			writer.WriteUInt4((byte)Command);

			// Write the subcommand.
			writer.WriteUInt4(SubCommand);

			WriteChecksum(writer);
		}

		#endregion
		#region Public Methods

		public override void Dump(DumpBuilder db)
		{
			base.Dump(db);

			db.AppendLine("Command: {0}", Command);
			db.AppendLine("SubCommand: {0}", SubCommand);
		}

		/// <summary>
		/// On any error the out value is null and the code is returned.
		/// </summary>
		public static N2Error TryParse(byte[] frame, out StatusUpdateRequest request)
		{
			request = new StatusUpdateRequest();

			N2FrameReader reader = new N2FrameReader(frame);

			N2Error error = request.Read(reader);
			if (error != N2Error.None)
				request = null;

			return error;
		}
		
		/// <summary>
		/// True only when StatusUpdateResponse.TryParse returns N2Error.None; the error code is not
		/// passed on.
		/// </summary>
		public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
		{
			response = null;
			
			StatusUpdateResponse localResponse;
			if (StatusUpdateResponse.TryParse(frame, out localResponse) == N2Error.None)
			{
				response = localResponse;
			}
			
			return response != null;
		}
		#endregion
	}
}
