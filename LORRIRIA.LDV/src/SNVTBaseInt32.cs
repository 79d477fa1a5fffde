/*
 * Base for 4-byte integer SNVT values held in a single field. Text goes through String.Format and
 * Int32.TryParse. Read takes an Int32 from the stream and passes it through Endian.FromBig; Write
 * mirrors this with Endian.ToBig.
 */
using System;
using System.IO;

namespace LORRIRIA.LDV {

public abstract class SNVTBaseInt32 : SNVT {

	// Constants

	protected const byte SIZE = 4;

	// Static

	protected const int VALUE_MIN = Int32.MinValue;
	protected const int VALUE_MAX = Int32.MaxValue;
	protected const int VALUE_DEFAULT = 0;

	// Fields

	private int m_value = 0;

	// Construction

	internal SNVTBaseInt32(Buffer data) : base(data) {
	}

	internal SNVTBaseInt32() {
		m_value = SNVTBaseInt32.VALUE_DEFAULT;
	}

	// Implementation

	protected override string GetFormattedValue() {
		return String.Format("{0}", m_value);
	}

	protected override void SetFormattedValue(string s) {
		int temp;
		// Text that does not parse throws LDVException and leaves the stored value unchanged.
		if (!Int32.TryParse(s, out temp)) throw new LDVException(ErrorMessage.InvalidFormat);
		m_value = temp;
	}

	// Interface

	protected int BaseValue {
		get { return m_value; }
		set { m_value = value; }
	}

	// SNVT implementation

	public override void Read(Stream stream) {
		// The reader is not disposed, so the caller's stream stays open.
		BinaryReader reader = new BinaryReader(stream);
		m_value = Endian.FromBig(reader.ReadInt32());
	}

	public override void Write(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(Endian.ToBig(m_value));
	}

	// Interface

	public override byte Size {
		get { return SNVTBaseInt32.SIZE; }
	}
}

}
