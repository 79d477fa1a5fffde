/*
 * Two-byte network interface header. Byte 0 holds either a whole no-queue command, or a queue in
 * bits 0-3 with a command in bits 4-7; byte 1 holds a length. The getters map raw values to enums
 * through EnumTool and fall back to Invalid. Validate accepts byte 0 when it is a known no-queue
 * command, or when both nibbles decode.
 */
using System;

namespace LORRIRIA.LDV {
public sealed class NIHeader : AppBufferSection {

	// Constants

	public const byte BUFFER_LENGTH = NIHeader.INDEX_LENGTH + 1;

	// Index constants

	private const byte INDEX_CMDQUEUE = 0;
	private const byte INDEX_LENGTH = 1;

	// Fields

	private ByteField m_cmdqueue = null;
	private BitField m_cmd = null;
	private BitField m_queue = null;
	private ByteField m_length = null;

	// Construction

	internal NIHeader() : base(NIHeader.BUFFER_LENGTH) {
	}

	// Implementation

	protected override void CreateFields() {
		// The whole-byte field and both nibble fields overlay byte 0, so writing one of them
		// changes what the others read.
		m_cmdqueue = new ByteField(Buffer, NIHeader.INDEX_CMDQUEUE);
		m_queue = new BitField(Buffer, NIHeader.INDEX_CMDQUEUE, 0, 4);
		m_cmd = new BitField(Buffer, NIHeader.INDEX_CMDQUEUE, 4, 4);
		m_length = new ByteField(Buffer, NIHeader.INDEX_LENGTH);
	}

	protected override void Initialize() {
		// Initialize default command and queue
		SetCommand(NIQueue.TQ, NIQueueCommand.NetworkInterface);
	}

	protected override void Validate() {
		if (NoQueueCommand == NINoQueueCommand.Invalid) {
			if (QueueCommand == NIQueueCommand.Invalid ||
			    Queue == NIQueue.Invalid) {
				throw new LDVException(ErrorMessage.InvalidNIHeader);
			}
		}
	}

	// Interface

	public void SetCommand(NINoQueueCommand command) {
		// Validate command
		if (command == NINoQueueCommand.Invalid) throw new ArgumentException();

		m_cmdqueue.Value = (byte)command;
		// A no-queue command also resets the length to 0; the queue overload leaves the length as
		// it is.
		m_length.Value = 0;
	}

	public void SetCommand(NIQueue queue, NIQueueCommand command) {
		// Validate queue and command
		if (queue == NIQueue.Invalid) throw new ArgumentException();
		if (command == NIQueueCommand.Invalid) throw new ArgumentException();

		m_queue.Value = (byte)queue;
		m_cmd.Value = (byte)command;
	}

	public NINoQueueCommand NoQueueCommand {
		get {
			return (NINoQueueCommand)EnumTool.ToEnum(
				m_cmdqueue.Value,
				typeof(NINoQueueCommand),
				NINoQueueCommand.Invalid);
		}
	}

	public NIQueueCommand QueueCommand {
		get {
			return (NIQueueCommand)EnumTool.ToEnum(
				m_cmd.Value,
				typeof(NIQueueCommand),
				NIQueueCommand.Invalid);
		}
	}

	public NIQueue Queue {
		get {
			return (NIQueue)EnumTool.ToEnum(
				m_queue.Value,
				typeof(NIQueue),
				NIQueue.Invalid);
		}
	}

	public byte Length {
		get { return m_length.Value; }
		set { m_length.Value = value; }
	}

	// AppBufferSection implementation

	public override void Dump(DumpBuilder builder) {
		builder.WriteLine("--- NIHeader ---");
		DumpBytes(builder);
		// Dump chooses its view from the command nibble, whereas Validate tests the no-queue
		// command first.
		if (this.QueueCommand == NIQueueCommand.Invalid) {
			builder.WriteLine("NoQueueCommand: {0}", NoQueueCommand);
		} else {
			builder.WriteLine("QueueCommand: {0}", QueueCommand);
			builder.WriteLine("Queue: {0}", Queue);
		}
		builder.WriteLine("Length: {0}", Length);
	}
}

}
