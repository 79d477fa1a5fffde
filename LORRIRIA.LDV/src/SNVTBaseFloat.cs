/*
 * Base for 4-byte floating-point SNVT values held in a single field. Text goes through
 * String.Format and Single.TryParse. Read takes a single from the stream and passes it through
 * Endian.FromBig; Write mirrors this with Endian.ToBig.
 */
using System;
using System.IO;

namespace LORRIRIA.LDV {

public abstract class SNVTBaseFloat : SNVT {

	// Constants

	protected const byte SIZE = 4;

	// Static

	protected const float VALUE_MIN = Single.MinValue;
	protected const float VALUE_MAX = Single.MaxValue;
	protected const float VALUE_DEFAULT = 0;

	// Fields

	private float m_value = 0;

	// Construction

	internal SNVTBaseFloat(Buffer data) : base(data) {
	}

	internal SNVTBaseFloat() {
		m_value = SNVTBaseFloat.VALUE_DEFAULT;
	}

	// Implementation

	protected override string GetFormattedValue() {
		// String.Format with no provider uses the current culture.
		return String.Format("{0}", m_value);
	}

	protected override void SetFormattedValue(string s) {
		float temp;

		// Text that does not parse throws LDVException and leaves the stored value unchanged.
		if (!Single.TryParse(s, out temp)) throw new LDVException(ErrorMessage.InvalidFormat);

		m_value = temp;
	}

	// Interface

	protected float BaseValue {
		get { return m_value; }
		set { m_value = value; }
	}

	// SNVT implementation

	public override void Read(Stream stream) {
		// The reader is not disposed, so the caller's stream stays open.
		BinaryReader reader = new BinaryReader(stream);
		m_value = Endian.FromBig(reader.ReadSingle());
	}

	public override void Write(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(Endian.ToBig(m_value));
	}

	// Interface

	public override byte Size {
		get { return SNVTBaseFloat.SIZE; }
	}
}

}
