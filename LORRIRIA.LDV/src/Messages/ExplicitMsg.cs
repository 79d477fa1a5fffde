/*
 * Wraps the byte buffer of an explicit message: byte 0 carries a 7-bit code plus a format bit, and
 * every later byte is payload. GetMsgType sorts the code into fixed ranges, and GetMsgCode uses
 * that type to mask off the range bits. QuerySIMsg builds a fixed 4-byte request holding a command
 * byte, a 16-bit offset and a count. The response classes take an existing message and differ only
 * in IsResponse. Each CreateFields override calls its base first, so the subclass fields sit over
 * the same buffer as the code, format and payload fields.
 */
using System;
using System.IO;
using System.Text;

namespace LORRIRIA.LDV.Messages {
public class ExplicitMsg : MsgData {

	// Constants

	public const byte MIN_BUFFER_LENGTH = 1;
	public const byte MAX_BUFFER_LENGTH = 229;

	private const byte MIN_APPLICATION_MSG  = 0x00;
	/// <summary>
	/// Each range is given by its lowest and highest code: application 0x00..0x3F, foreign
	/// 0x40..0x4F, diagnostic 0x50..0x5F, management 0x60..0x73, router config 0x74..0x7C.
	/// </summary>
	private const byte MAX_APPLICATION_MSG  = MIN_APPLICATION_MSG + 0x3F;

	private const byte MIN_FOREIGN_MSG      = 0x40;
	private const byte MAX_FOREIGN_MSG      = MIN_FOREIGN_MSG + 0x0F;

	private const byte MIN_NETDIAGNOSTIC_MSG = 0x50;
	private const byte MAX_NETDIAGNOSTIC_MSG = MIN_NETDIAGNOSTIC_MSG + 0x0F;

	private const byte MIN_NETMANAGEMENT_MSG  = 0x60;
	private const byte MAX_NETMANAGEMENT_MSG = MIN_NETMANAGEMENT_MSG + 0x13;

	private const byte MIN_ROUTERCONFIG_MSG  = 0x74;
	private const byte MAX_ROUTERCONFIG_MSG = MIN_ROUTERCONFIG_MSG + 0x08;

	// Index constants

	private const byte INDEX_FORMAT = 0; // start index for format bits
	/// <summary>
	/// Code and format share byte 0; CreateFields takes the code from bit 0 with width 7 and the
	/// format from bit 7 with width 1.
	/// </summary>
	private const byte INDEX_CODE = 0; // start index for code bits
	private const byte INDEX_DATA = 1;

	// Fields

	private BitField m_format = null;
	private BitField m_code = null;
	private Buffer m_data = null;

	// Construction

	internal ExplicitMsg(byte bufferLength) : base(bufferLength) {
	}

	internal ExplicitMsg(MsgData data) : base(data) {
	}

	// Implementation

	protected ExplicitMsgType GetMsgType() {
		byte code = m_code.Value;

		// The ranges are tested in order and the first match wins.
		if (MathTool.InRange(code, ExplicitMsg.MIN_APPLICATION_MSG, ExplicitMsg.MAX_APPLICATION_MSG)) return ExplicitMsgType.Application;
		if (MathTool.InRange(code, ExplicitMsg.MIN_FOREIGN_MSG, ExplicitMsg.MAX_FOREIGN_MSG)) return ExplicitMsgType.Foreign;
		if (MathTool.InRange(code, ExplicitMsg.MIN_NETDIAGNOSTIC_MSG, ExplicitMsg.MAX_NETDIAGNOSTIC_MSG)) return ExplicitMsgType.NetDiagnostic;
		if (MathTool.InRange(code, ExplicitMsg.MIN_NETMANAGEMENT_MSG, ExplicitMsg.MAX_NETMANAGEMENT_MSG)) return ExplicitMsgType.NetManagement;
		if (MathTool.InRange(code, ExplicitMsg.MIN_ROUTERCONFIG_MSG, ExplicitMsg.MAX_ROUTERCONFIG_MSG)) return ExplicitMsgType.RouterConfig;
		if (code == 0x07) return ExplicitMsgType.ServicePin;

		return ExplicitMsgType.Unknown;
	}

	/// <summary>
	/// The mask depends on the type, which is read through the virtual MsgType, so a subclass that
	/// overrides MsgType also changes the masking. Example: code 0x45 is Foreign, and 0x45 &amp;
	/// 0x0F gives 0x05; code 0x74 is RouterConfig, and 0x74 &amp; 0x1F gives 0x14.
	/// </summary>
	protected byte GetMsgCode() {
		byte code = m_code.Value;

		switch (this.MsgType) {
			case ExplicitMsgType.Application:
				// Mask off message type
				return (byte)(code & 0x3F);
			case ExplicitMsgType.Foreign:
			case ExplicitMsgType.NetDiagnostic:
				// Mask off message type
				return (byte)(code & 0x0F);
			case ExplicitMsgType.NetManagement:
			case ExplicitMsgType.RouterConfig:
				// Mask off message type
				return (byte)(code & 0x1F);
			case ExplicitMsgType.Unknown:
			case ExplicitMsgType.NetManagementEsc:
			case ExplicitMsgType.RouterEsc:
			case ExplicitMsgType.ServicePin:
			default:
				// Code is not considered a msg type
				return code;
		}
	}

	// AppBufferSection implementation

	protected override void CreateFields() {
		base.CreateFields();

		m_code = new BitField(Buffer, ExplicitMsg.INDEX_CODE, 0, 7);
		m_format = new BitField(Buffer, ExplicitMsg.INDEX_FORMAT, 7, 1);

		// The payload is the buffer minus the code byte. A 1-byte message gets its own empty
		// Buffer, so Data and WriteData never meet a null.
		int length = (BufferLength - 1);

		if (length > 0) {
			m_data = new Buffer(Buffer, ExplicitMsg.INDEX_DATA, length);
		} else {
			m_data = new Buffer(0);
		}
	}

	protected override void Initialize() {
		base.Initialize();

		// Clearing the format bit lets a newly built message pass the Explicit check in Validate.
		m_format.Value = 0;
	}

	protected override void Validate() {
		base.Validate();

		if (Format != MsgDataFormat.Explicit) {
			throw new LDVException(ErrorMessage.InvalidExplicitMsg);
		}
	}

	// Helpers

	protected void DumpData(DumpBuilder builder) {
		// Dump msg data
		StringBuilder b = new StringBuilder(100);

		// Each payload byte becomes two hex digits followed by a space.
		for (int i = 0; i < m_data.Length; i++) {
			b.AppendFormat("{0:X2} ", m_data[i]);
		}

		builder.WriteLine("Message Data: [ {0} ]", b.ToString());
	}

	protected void DumpFields(DumpBuilder builder) {
		builder.WriteLine("FormattedValue: {0}", Format);
		builder.WriteLine("Message Type: {0}", MsgType);
		builder.WriteLine("Message MsgCode: 0x{0:X2}", MsgCode);
	}

	// AppBufferSection implementation

	public override void Dump(DumpBuilder builder) {
		builder.WriteLine("--- ExplicitMsg ---");
		DumpBytes(builder);
		DumpFields(builder);
		DumpData(builder);
	}

	// Interface

	public void WriteData(BinaryWriter writer) {
		// Only the payload is written, not the code byte at index 0.
		for (int i = 0; i < m_data.Length; i++) writer.Write(m_data[i]);
	}

	public Buffer Data {
		get { return m_data; }
	}

	public MsgDataFormat Format {
		get { return (MsgDataFormat)m_format.Value; }
	}

	public virtual bool IsResponse {
		get { return false; }
	}

	public virtual byte MsgCode {
		get { return GetMsgCode(); }
	}

	public virtual ExplicitMsgType MsgType {
		get { return GetMsgType(); }
	}

	// MsgData implementation

	public override MsgDataType MsgDataType {
		get { return MsgDataType.Explicit; }
	}

	// Interface

	public virtual Command Command {
		// Unlike MsgCode, this casts the full 7-bit code without masking.
		get { return (Command)m_code.Value; }
	}

}

public sealed class QuerySIMsg : ExplicitMsg {

	// Constants

	private const byte LENGTH = 4;

	// Index constants

	private const byte INDEX_COMMAND = 0;
	private const byte INDEX_OFFSET  = 1;
	private const byte INDEX_COUNT   = 3;

	private const byte MAX_COUNT = 16;

	// Fields

	private UInt16Field m_offset = null;
	private ByteField m_count = null;

	// Construction

	internal QuerySIMsg(MsgData msg) : base(msg) {
	}

	/// <summary>
	/// Buffer layout: index 0 holds command byte 114, indexes 1-2 the offset and index 3 the count.
	/// </summary>
	public QuerySIMsg(UInt16 offset, byte count) : base(QuerySIMsg.LENGTH) {

		// Assign command
		Buffer[QuerySIMsg.INDEX_COMMAND] = 114;

		// Assign values
		this.Offset = offset;
		this.Count = count;
	}

	// Implementation

	protected override void CreateFields() {
		base.CreateFields();

		m_offset = new UInt16Field(Buffer, QuerySIMsg.INDEX_OFFSET);
		m_count = new ByteField(Buffer, INDEX_COUNT);
	}

	protected override void Validate() {
		base.Validate();

		// Any length other than 4 is rejected, including a buffer taken over from another message.
		if (Buffer.Length != QuerySIMsg.LENGTH) {
			throw new LDVException(ErrorMessage.InvalidData);
		}
	}

	// Interface

	public byte Count {
		get { return m_count.Value; }
		// Counts above 16 are clamped; setting 20 stores 16.
		set { m_count.Value = Math.Min(value, QuerySIMsg.MAX_COUNT); }
	}

	public UInt16 Offset {
		get { return m_offset.Value; }
		set { m_offset.Value = value; }
	}
}

/// <summary>
/// Reuses the Buffer of the given message and changes only IsResponse.
/// </summary>
public class ExplicitResponse : ExplicitMsg {

	// Construction

	internal ExplicitResponse(ExplicitMsg msg) : base(msg) {
	}

	// ExplicitMsg implementation

	public override bool IsResponse {
		get { return true; }
	}
}

public sealed class QuerySIResponse : ExplicitResponse {

	public QuerySIResponse(ExplicitMsg msg) : base(msg) {
	}
}

}
