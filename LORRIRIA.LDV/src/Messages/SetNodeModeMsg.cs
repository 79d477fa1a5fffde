/*
 * Builds or wraps the three-byte set-node-mode command: command byte, mode byte, state byte. Both
 * public constructors allocate LENGTH bytes and write all three bytes. The internal constructor
 * wraps a received message, and Validate refuses any buffer that is not three bytes. Mode and
 * State read and write their bytes directly through ByteFields laid over the buffer.
 */
using System;
namespace LORRIRIA.LDV.Messages
{
	public sealed class SetNodeModeMsg : ExplicitMsg
	{
		//=============================================================================
		// Fields
		//=============================================================================
		private ByteField m_mode = null;									// The retrieved mode/state of the node
		private ByteField m_state = null;									// The retrieved state of the node

		private const byte LENGTH = 3;										// Defines the length of the msg
		private const byte INDEX_COMMAND = 0;								// The command
		private const byte INDEX_MODE = 1;									// The mode that will be set
		private const byte INDEX_STATE = 2;									// The state that will be set

		//=============================================================================
		// Constructors
		//=============================================================================
		//-----------------------------------------------------------------------------
		internal SetNodeModeMsg(ExplicitMsg msg) : base(msg)
		{
		}

		//-----------------------------------------------------------------------------
		//! Constructor.
		public SetNodeModeMsg(NodeMode mode) : base(LENGTH)
		{
			// The command byte is written straight into the buffer by index; only mode and state
			// have field objects.
			this.Buffer[INDEX_COMMAND] = (byte)Command.SetNodeMode;
			m_mode.Value = (byte)mode;
			// With no state given, the state byte is 0. For example, new SetNodeModeMsg(mode)
			// gives the bytes [SetNodeMode, mode, 0].
			m_state.Value = 0;
		}

		//-----------------------------------------------------------------------------
		//! Constructor.
		public SetNodeModeMsg(NodeMode mode, NodeState state) : base(LENGTH) 
		{
			this.Buffer[INDEX_COMMAND] = (byte)Command.SetNodeMode;
			m_mode.Value = (byte)mode;
			m_state.Value = (byte)state;
		}

		//=============================================================================
		// Method Overrides
		//=============================================================================
		//-----------------------------------------------------------------------------
		protected override void CreateFields()
		{
			base.CreateFields();
			m_mode = new ByteField(this.Buffer, INDEX_MODE);
			m_state = new ByteField(this.Buffer, INDEX_STATE);
		}

		//-----------------------------------------------------------------------------
		protected override void Validate()
		{
			base.Validate();
			// A shorter buffer, such as two bytes with no state byte, fails here with InvalidData,
			// as does any longer one.
			if (this.Buffer.Length != LENGTH) { throw new LDVException(ErrorMessage.InvalidData); }
		}


		//=============================================================================
		// Public Methods
		//=============================================================================
		//-----------------------------------------------------------------------------
		//! Mode accessor.
		public NodeMode Mode
		{
			// Casting a byte to an enum does not check that the value is defined, so an unknown
			// byte comes back as an undefined NodeMode value.
			get { return (NodeMode)m_mode.Value; }
			// Writing the property changes the buffer byte itself, so the message bytes change
			// with it.
			set { m_mode.Value = (byte)value; }
		}

		//-----------------------------------------------------------------------------
		//! State accessor.
		public NodeState State
		{
			get { return (NodeState)m_state.Value; }
			set { m_state.Value = (byte)value; }
		}
	}
}
