using System;
using System.IO;
using System.Text;
using System.ComponentModel;

namespace LORRIRIA.LDV {

public class SNVTCategoryAttribute : CategoryAttribute {

	public SNVTCategoryAttribute(SNVTCategory category) : base(category.ToString()) {
	}
}

/// <summary>
/// Holds raw bytes of an unrecognised type so they can be shown and edited as hex.
/// </summary>
public class SNVTInvalid : SNVT {

	// Fields
	private Buffer m_data = null;

	// Construction

	internal SNVTInvalid(Buffer data) {
		if (data == null) throw new ArgumentNullException();
		if (data.Length > byte.MaxValue) throw new ArgumentOutOfRangeException();
		// Keeps a copy, so later changes to the caller's buffer do not show here.
		m_data = data.Copy();
	}

	// SNVT implementation

	public override SNVTType SNVTType {
		get { return SNVTType.Invalid; }
	}

	// SNVT implementation

	protected override string GetFormattedValue() {
		// Capacity is three characters per byte plus the brackets, for example "[0A 1B]".
		StringBuilder builder = new StringBuilder((m_data.Length * 3) + 3);

		builder.Append('[');

		for (int i = 0; i < m_data.Length; i++) {
			if (i > 0) builder.Append(' ');
			builder.AppendFormat("{0:X2}", m_data[i]);
		}

		builder.Append(']');

		return builder.ToString();
	}

	protected override void SetFormattedValue(string s) {
		bool success = false;

		try {

			char [] c = new char[2];
			byte [] data = new byte[m_data.Length];

			// Parse the string
			string stripped = s;
			StringReader sr = new StringReader(stripped);

			// Skips the opening bracket; the spaces written by GetFormattedValue are skipped
			// in the loop, so input with or without separators parses.
			sr.Read(c, 0, 1);

			for (int i = 0; i < m_data.Length; i++) {
				if (sr.Peek() == ' ') sr.Read();
				sr.Read(c, 0, 2);
				data[i] = Convert.ToByte(new String(c), 16);
			}

			sr.Read(c, 0, 1);

			// Assign the values
			for (int i = 0; i < m_data.Length; i++) m_data[i] = data[i];

			success = true;

		} catch {
		}

		if (!success) throw new LDVException(ErrorMessage.InvalidFormat);
	}
}

}
