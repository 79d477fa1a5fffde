/*
 * Represents the one-byte query-status command. The public constructor builds a fresh one-byte
 * buffer and writes the QueryStatus command into it. The internal constructor wraps an existing
 * explicit message, and Validate rejects any buffer that is not exactly one byte.
 */
using System;
namespace LORRIRIA.LDV.Messages
{
	public sealed class QueryStatusMsg : ExplicitMsg
	{
		//=============================================================================
		// Constants
		//=============================================================================
		private const byte LENGTH = 1;
		private ByteField m_command;

		internal QueryStatusMsg(ExplicitMsg msg) : base(msg)
		{
		}

		public QueryStatusMsg() : base(LENGTH)
		{
			m_command.Value = (byte)Command.QueryStatus;
		}


		//=============================================================================
		// Method Overrides
		//=============================================================================
		//-----------------------------------------------------------------------------
		protected override void CreateFields()
		{
			base.CreateFields();
			// When the buffer length is not LENGTH, no field is built and m_command stays null;
			// Validate turns that same length mismatch into an InvalidData exception.
			if (this.Buffer.Length != LENGTH) { return; } // do not create fields for wrong size status definitions
			m_command = new ByteField(this.Buffer, 0);
		}

		//-----------------------------------------------------------------------------
		protected override void Validate()
		{
			base.Validate();
			if (this.Buffer.Length != LENGTH) { throw new LDVException(ErrorMessage.InvalidData); }
		}
	}
}
