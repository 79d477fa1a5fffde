/*
 * Builds and parses the warm start request, a fixed frame of address, System main command, sub
 * command 0x08 and checksum, with no data. The reply is decoded as WarmStartResponse.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
	/// <summary>
	/// The WarmStartRequest request a warm start result.
	/// </summary>
	public sealed class WarmStartRequest : RequestMessage
	{
		#region Common

		/// <summary>
		/// Has the same value as the analog output attribute read sub command, which uses the
		/// General main command instead.
		/// </summary>
		public const byte SubCommand = 0x08;

		public const int MessageLength = 8;

		#endregion

		#region Send

		public override N2Command Command
		{
			get { return N2Command.System; }
		}

		#endregion

		#region Construction

		public WarmStartRequest()
		{
		}

		public WarmStartRequest(byte[] frame)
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

			// An address error ends parsing before the command nibbles are read.
			N2Error result = ReadRequestAddress(reader);
			if (result != N2Error.None)
				return result;

			// Get the main command.
			byte mainCommand = reader.ReadUInt4();
			// A wrong main or sub command returns InvalidData.
			if (mainCommand != (byte)Command)
				return N2Error.InvalidData;

			// Get the subcommand.
			byte subCommand = reader.ReadUInt4();
			if (subCommand != SubCommand)
				return N2Error.InvalidData;

			// Once both nibbles match, the checksum check gives the result.
			return ReadRequestChecksum(reader);
		}

		protected override void WriteMessage(N2FrameWriter writer)
		{
			writer.ClearChecksum();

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

		public static N2Error TryParse(byte[] frame, out WarmStartRequest request)
		{
			// On any error the out value is null and the code is returned.
			request = new WarmStartRequest();

			N2FrameReader reader = new N2FrameReader(frame);

			N2Error error = request.Read(reader);
			if (error != N2Error.None)
				request = null;

			return error;
		}
		
		/// <summary>
		/// True only when WarmStartResponse.TryParse reports N2Error.None; WarmStartResponse reads
		/// no fields of its own.
		/// </summary>
		public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
		{
			response = null;
			
			WarmStartResponse localResponse;
			if (WarmStartResponse.TryParse(frame, out localResponse) == N2Error.None)
			{
				response = localResponse;
			}
			
			return response != null;
		}
		#endregion
	}
}
