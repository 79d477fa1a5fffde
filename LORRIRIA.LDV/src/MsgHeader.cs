/*
 * Models the header in front of message data, which is either 0 or 3 bytes long. CommonMsgHeader
 * maps the shared bits of bytes 0-1 and the length in byte 2. ExplicitMsgHeader and
 * NetVarMsgHeader each add their own bits and fix the format bit: Initialize sets it to 0 or 1,
 * and Validate rejects any other value. MsgHeaderFactory reads 3 bytes, picks the header class
 * from bit 7 of byte 0, then parses those same bytes through a new in-memory reader.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace LORRIRIA.LDV {

public abstract class MsgHeader : AppBufferSection {

	// Constants

	public const byte MIN_BUFFER_LENGTH = 0;
	public const byte MAX_BUFFER_LENGTH = 3;
	public const byte DEFAULT_BUFFER_LENGTH = 3;

	// Construction

	internal MsgHeader(byte bufferLength) : base(bufferLength) {

		// The assert fires only in debug builds; the checks below also throw in release, so a
		// length of 2 gives ArgumentOutOfRangeException.
		Debug.Assert((bufferLength == MsgHeader.MIN_BUFFER_LENGTH) ||
					 (bufferLength == MsgHeader.MAX_BUFFER_LENGTH));

		if (bufferLength == MsgHeader.MIN_BUFFER_LENGTH) return;
		if (bufferLength == MsgHeader.MAX_BUFFER_LENGTH) return;
		throw new ArgumentOutOfRangeException();
	}

	/// <summary>
	/// Used by the parameterless CommonMsgHeader constructors, so every common header gets 3 bytes.
	/// </summary>
	internal MsgHeader() : base(MsgHeader.DEFAULT_BUFFER_LENGTH) {
	}

	// Abstract

	public abstract MsgHeaderType HeaderType { get; }

	// Overridables

	protected override void CreateFields() {
	}

	protected override void Initialize() {
	}

	protected override void Validate() {
	}
}

/// <summary>
/// Zero-length header; its Dump prints only the title.
/// </summary>
public sealed class NoMsgHeader : MsgHeader {

	public NoMsgHeader() : base(MsgHeader.MIN_BUFFER_LENGTH) {
	}

	public override void Dump(DumpBuilder builder) {
		builder.WriteLine("--- NoMsgHeader ---");
	}

	public override MsgHeaderType HeaderType {
		get { return MsgHeaderType.None; }
	}
}

/// <summary>
/// Offsets and widths as passed to BitField: in byte 0, tag at bits 0-3 and format at bit 7; in
/// byte 1, response bit 0, pool 1, address mode 3, completion code 4-5, path 6 and priority 7; byte
/// 2 is the length. Byte 0 bits 4-6 and byte 1 bit 2 are left to subclasses.
/// </summary>
public class CommonMsgHeader : MsgHeader {

	// Constants

	private const byte INDEX_TAG         = 0; // start index for tag bits
	private const byte INDEX_FORMAT      = 0;
	private const byte INDEX_RESP        = 1;
	private const byte INDEX_POOL        = 1;
	private const byte INDEX_ADDRMODE    = 1;
	private const byte INDEX_COMPLCODE   = 1;
	private const byte INDEX_PATH        = 1;
	private const byte INDEX_PRIORITY    = 1;
	private const byte INDEX_LENGTH      = 2;

	// Fields

	private BitField m_tag;
	private BitField m_format;
	private BitField m_response;
	private BitField m_pool;
	private BitField m_addressMode;
	private BitField m_completionCode;
	private BitField m_path;
	private BitField m_priority;
	private ByteField m_length;

	// Construction

	internal CommonMsgHeader() {
	}

	// Implementation

	protected override void CreateFields() {
		base.CreateFields();

		m_tag = new BitField(Buffer, CommonMsgHeader.INDEX_TAG, 0, 4);
		m_format = new BitField(Buffer, CommonMsgHeader.INDEX_FORMAT, 7, 1);
		m_response = new BitField(Buffer, CommonMsgHeader.INDEX_RESP, 0, 1);
		m_pool = new BitField(Buffer, CommonMsgHeader.INDEX_POOL, 1, 1);
		m_addressMode = new BitField(Buffer, CommonMsgHeader.INDEX_ADDRMODE, 3, 1);
		// The completion code is two bits wide, so its raw values run 0..3.
		m_completionCode = new BitField(Buffer, CommonMsgHeader.INDEX_COMPLCODE, 4, 2);
		m_path = new BitField(Buffer, CommonMsgHeader.INDEX_PATH, 6, 1);
		m_priority = new BitField(Buffer, CommonMsgHeader.INDEX_PRIORITY, 7, 1);
		m_length = new ByteField(Buffer, CommonMsgHeader.INDEX_LENGTH);
	}

	// Interface

	public AddressMode AddressMode {
		get { return (AddressMode)m_addressMode.Value; }
		set { m_addressMode.Value = (byte)value; }
	}

	public CompletionCode CompletionCode {
		get { return (CompletionCode)m_completionCode.Value; }
		set {
			if (value == CompletionCode.Invalid) throw new ArgumentException();
			m_completionCode.Value = (byte)value;
		}
	}

	/// <summary>
	/// Protected so that only subclasses set the format, which they do in Initialize.
	/// </summary>
	protected byte Format {
		get { return m_format.Value; }
		set { m_format.Value = value; }
	}

	public override MsgHeaderType HeaderType {
		get { return MsgHeaderType.Common; }
	}

	public byte Length {
		get { return m_length.Value; }
		set { m_length.Value = value; }
	}

	public bool Path {
		get { return Convert.ToBoolean(m_path.Value); }
		set { m_path.Value = Convert.ToByte(value); }
	}

	public bool Pool {
		get { return Convert.ToBoolean(m_pool.Value); }
		set { m_pool.Value = Convert.ToByte(value); }
	}

	public bool Priority {
		get { return Convert.ToBoolean(m_priority.Value); }
		set { m_priority.Value = Convert.ToByte(value); }
	}

	public bool Response {
		get { return Convert.ToBoolean(m_response.Value); }
		set { m_response.Value = Convert.ToByte(value); }
	}

	public byte Tag {
		get { return m_tag.Value; }
		// Tags above 14 are clamped; setting 15 stores 14.
		set { m_tag.Value = Math.Min(value, (byte)14); }
	}
}

/// <summary>
/// Adds the authenticated flag at byte 0 bit 4, the service type at byte 0 bits 5-6 and the
/// alternate path at byte 1 bit 2.
/// </summary>
public sealed class ExplicitMsgHeader : CommonMsgHeader {

	// Constants

	private const byte INDEX_AUTH        = 0; // start index for auth bits
	private const byte INDEX_SERVICETYPE = 0; // start index for service type bits
	private const byte INDEX_ALTPATH     = 1;

	// Fields

	private BitField m_authenticated;
	private BitField m_serviceType;
	private BitField m_alternatePath;

	// Construction

	public ExplicitMsgHeader() {
	}

	/// <summary>
	/// Both values go through the property setters, so ServiceType.Invalid throws here.
	/// </summary>
	public ExplicitMsgHeader(AddressMode addressMode, ServiceType serviceType) {
		this.AddressMode = addressMode;
		this.ServiceType = serviceType;
	}

	// Implementation

	protected override void CreateFields() {
		base.CreateFields();

		m_authenticated = new BitField(Buffer, ExplicitMsgHeader.INDEX_AUTH, 4, 1);
		m_serviceType = new BitField(Buffer, ExplicitMsgHeader.INDEX_SERVICETYPE, 5, 2);
		m_alternatePath = new BitField(Buffer, ExplicitMsgHeader.INDEX_ALTPATH, 2, 1);
	}

	protected override void Initialize() {
		base.Initialize();

		// A format of 0 marks an explicit header; Validate rejects any other value.
		Format = 0;
	}

	protected override void Validate() {
		base.Validate();

		if (Format != 0) {
			throw new LDVException(ErrorMessage.InvalidExplicitMsgHeader);
		}
	}

	// AppBufferSection implementation

	public override void Dump(DumpBuilder builder) {
		builder.WriteLine("--- ExplicitMsgHeader ---");
		DumpBytes(builder);
		builder.WriteLine("ServiceType: {0}", ServiceType);
		builder.WriteLine("Authenticated: {0}", Authenticated);
		builder.WriteLine("Tag: {0} (0x{0:X2})", Tag);
		builder.WriteLine("Priority: {0}", Priority);
		builder.WriteLine("Path: {0}", Path);
		builder.WriteLine("Completion: {0}", CompletionCode);
		builder.WriteLine("AddressMode: {0}", AddressMode);
		builder.WriteLine("AlternatePath: {0}", AlternatePath);
		builder.WriteLine("Pool: {0}", Pool);
		builder.WriteLine("Response: {0}", Response);
		builder.WriteLine("Length: {0}", Length);
	}

	// MsgHeader implementation

	public override MsgHeaderType HeaderType {
		get { return MsgHeaderType.Explicit; }
	}

	// Interface

	public bool AlternatePath {
		get { return Convert.ToBoolean(m_alternatePath.Value); }
		set { m_alternatePath.Value = Convert.ToByte(value); }
	}

	public bool Authenticated {
		get { return Convert.ToBoolean(m_authenticated.Value); }
		set { m_authenticated.Value = Convert.ToByte(value); }
	}

	public ServiceType ServiceType {
		get { return (ServiceType)m_serviceType.Value; }
		set {
			if (value == ServiceType.Invalid) throw new ArgumentOutOfRangeException();
			m_serviceType.Value = (byte)value;
		}
	}
}

/// <summary>
/// Adds two reserved bits at byte 0 bits 4-5, poll at byte 0 bit 6 and turnaround at byte 1 bit 2.
/// </summary>
public sealed class NetVarMsgHeader : CommonMsgHeader {

	// Constants

	private const byte INDEX_RSVD0   = 0; // start index of reserved bits
	private const byte INDEX_POLL    = 0;
	private const byte INDEX_TRNARND = 1;

	// Fields

	private BitField m_rsvd0;
	private BitField m_poll;
	private BitField m_trnArnd;

	// Construction

	public NetVarMsgHeader() {
	}

	// Implementation

	protected override void CreateFields() {
		base.CreateFields();

		m_rsvd0 = new BitField(Buffer, NetVarMsgHeader.INDEX_RSVD0, 4, 2);
		m_poll = new BitField(Buffer, NetVarMsgHeader.INDEX_POLL, 6, 1);
		m_trnArnd = new BitField(Buffer, NetVarMsgHeader.INDEX_TRNARND, 2, 1);
	}

	protected override void Initialize() {
		base.Initialize();

		// A network variable header needs format 1 and zero reserved bits, and Validate checks
		// both.
		Format = 1;
		m_rsvd0.Value = 0;
	}

	protected override void Validate() {
		base.Validate();

		if (Format != 1 || m_rsvd0.Value != 0) {
			throw new LDVException(ErrorMessage.InvalidNetVarHeader);
		}
	}

	// AppBufferSection implementation

	public override void Dump(DumpBuilder builder) {
		builder.WriteLine("--- NetVarMsgHeader ---");
		DumpBytes(builder);
		// Prints the whole of byte 0 in hex, so the reserved, poll and tag bits show together;
		// only the second argument appears in the output.
		builder.WriteLine("Poll..Tag: 0x{1:X2}", NetVarMsgHeader.INDEX_RSVD0, Buffer[NetVarMsgHeader.INDEX_RSVD0]);
		builder.WriteLine("Poll: {0}", Poll);
		builder.WriteLine("Tag: {0} (0x{0:X2})", Tag);
		builder.WriteLine("Priority: {0}", Priority);
		builder.WriteLine("Path: {0}", Path);
		builder.WriteLine("Completion: {0}", CompletionCode);
		builder.WriteLine("AddressMode: {0}", AddressMode);
		builder.WriteLine("TurnAround: {0}", TurnAround);
		builder.WriteLine("Pool: {0}", Pool);
		builder.WriteLine("Response: {0}", Response);
		builder.WriteLine("Length: {0}", Length);
	}

	// MsgHeader implementation

	public override MsgHeaderType HeaderType {
		get { return MsgHeaderType.NetVar; }
	}

	// Interface

	public bool Poll {
		get { return Convert.ToBoolean(m_poll.Value); }
		set { m_poll.Value = Convert.ToByte(value); }
	}

	public bool TurnAround {
		get { return Convert.ToBoolean(m_trnArnd.Value); }
		set { m_trnArnd.Value = Convert.ToByte(value); }
	}
}

internal static class MsgHeaderFactory {

	/// <summary>
	/// ReadBytes advances the caller's reader by up to 3 bytes whatever header type is chosen, and
	/// header.Read then reads only from the copied bytes. Format values other than Explicit or
	/// NetVar give a NoMsgHeader.
	/// </summary>
	public static MsgHeader Parse(BinaryReader reader) {
		// Allocate header based on the message header format
		MsgHeader header = null;

		// Read the first 3 bytes into buffer for header
		byte [] data = reader.ReadBytes(MsgHeader.MAX_BUFFER_LENGTH);

		Buffer b = new Buffer(data);
		BitField format = new BitField(b, 0, 7, 1);
		MsgHeaderFormat temp = (MsgHeaderFormat)format.Value;

		// Put the data back into a stream
		MemoryStream memoryStream = new MemoryStream(data);

		// Change the reader to read from the previously read stream
		reader = new BinaryReader(memoryStream);

		// Create header
		switch (temp) {
			case MsgHeaderFormat.Explicit: header = new ExplicitMsgHeader(); break;
			case MsgHeaderFormat.NetVar: header = new NetVarMsgHeader(); break;
			default: header = new NoMsgHeader(); break;
		}

		// Parse header
		header.Read(reader);

		return header;
	}
}

}
