/*
 * Two-byte switch value made of a raw level byte and a signed state byte, read and written in that
 * order. The level converts to and from a double through Scale and Unscale with constants 5, -1
 * and 0, and the raw level is capped at 200. Setting the state to Off zeroes the level. The text
 * form is the level with one decimal followed by the numeric state.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace LORRIRIA.LDV {

public sealed class SNVTSwitch : SNVT {

	// Constants

	private const byte SIZE = 2;

	private const int SCALE_A = 5;
	private const int SCALE_B = -1;
	private const int SCALE_C = 0;

	// Enums

	public enum SwitchState : sbyte {
		Invalid = -1,
		Off = 0,
		On = 1,
	}

	// Fields

	private byte m_rawValue;
	private sbyte m_state;

	// Construction

	internal SNVTSwitch(Buffer data) : base(data) {
	}

	public SNVTSwitch() {
	}

	// Implementation

	private SwitchState GetState() {
		return (SwitchState)m_state;
	}
	
	private void SetState(SwitchState value) {
		m_state = (sbyte)value;
		// Only Off forces the level to 0; On and Invalid keep the current level.
		if (value == SwitchState.Off) this.SetValue(0.0);
	}

	private double GetValue() {
		return Scale(SNVTSwitch.SCALE_A, SNVTSwitch.SCALE_B, SNVTSwitch.SCALE_C, m_rawValue);
	}

	private void SetValue(double value) {
		m_rawValue = (byte)Unscale(SNVTSwitch.SCALE_A, SNVTSwitch.SCALE_B, SNVTSwitch.SCALE_C, value);
		// The raw level is capped at 200 after the cast to byte.
		m_rawValue = Math.Min(m_rawValue, (byte)200);
	}

	// SNVT implementation

	protected override string GetFormattedValue() {
		// The state prints as a number because m_state is an sbyte; for example "50.0 1".
		return String.Format("{0:##0.0} {1}", this.GetValue(), m_state);
	}

	protected override void SetFormattedValue(string s) {
		bool success = true;

		try {
			// Validate string
			s = s.Trim();
			// Splits on single spaces: token 0 is the level and token 1 the state, and any later
			// tokens are ignored. A missing token or a bad number throws, and the catch below
			// handles it.
			string [] tokens = s.Split(' ');

			// Parse string
			double temp = Double.Parse(tokens[0]);
			sbyte state = sbyte.Parse(tokens[1]);

			// Validate data
			success &= (temp >= 0.0) && (temp <= 100.0);
			success &= (state >= (sbyte)SNVTSwitch.SwitchState.Invalid)
					&& (state <= (sbyte)SNVTSwitch.SwitchState.On);

			if (success) {
				// Assign state and value
				this.SetValue(temp);
				// The level is set before the state, so a state of Off then zeroes it. In the
				// other order, the given level would overwrite the zero.
				this.SetState((SNVTSwitch.SwitchState)state);
			}
		} catch {
			success = false;
		}
	}

	public override void Read(Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		// The level byte comes first, then the signed state byte, matching Write.
		m_rawValue = reader.ReadByte();
		m_state = reader.ReadSByte();
	}

	public override void Write(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(m_rawValue);
		writer.Write(m_state);
	}

	// Interface

	public override SNVTType SNVTType {
		get { return SNVTType.SNVT_switch; }
	}

	public override byte Size {
		get { return SNVTSwitch.SIZE; }
	}

	[Browsable(true)]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[DefaultValue(typeof(SNVTSwitch.SwitchState), "Off")]
	[SNVTCategory(SNVTCategory.Value)]
	public SNVTSwitch.SwitchState State {
		get { return this.GetState(); }
		set { this.SetState(value); }
	}

	[Browsable(true)]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[DefaultValue(typeof(SNVTSwitch.SwitchState), "0")]
	[SNVTCategory(SNVTCategory.Value)]
	public double Value {
		get { return this.GetValue(); }
		set { this.SetValue(value); }
	}
}

}
