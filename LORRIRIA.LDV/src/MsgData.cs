/*
 * Base for message payloads: it keeps a locked Buffer over the section's bytes, exposed as Bytes,
 * and the copy constructor builds on the other message's Buffer. Subclasses add fields and checks
 * through CreateFields, Initialize and Validate.
 */
using System;

namespace LORRIRIA.LDV {
public abstract class MsgData : AppBufferSection {

	// Constants

	public const byte MAX_NETVAR_DATA = 31;
	public const byte MAX_NETMSG_DATA = 228;

	// Fields

	private Buffer m_bytes = null;

	// Construction

	internal MsgData(byte length) : base(length) {
	}

	internal MsgData(MsgData data) : base(data.Buffer) {
	}

	// Implementation

	protected override void CreateFields() {
		m_bytes = new Buffer(Buffer);
		m_bytes.Lock();
	}

	protected override void Initialize() {
	}

	protected override void Validate() {
	}

	public override void Dump(DumpBuilder builder) {
		builder.WriteLine("--- MsgData ---");
		DumpBytes(builder);
	}

	// Abstract

	public abstract MsgDataType MsgDataType { get; }

	// Interface

	public Buffer Bytes {
		get { return m_bytes; }
	}
}

}
