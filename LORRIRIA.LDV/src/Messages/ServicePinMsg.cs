/*
 * Gives a read-only view of a received service pin message, with no public way to build one.
 * CreateFields places three views over the buffer: a seven-bit command in byte 0, a Neuron ID
 * starting at byte 1, and a Program ID starting at byte 7. NeuronID and ProgramID return those
 * field values, and Dump prints them along with the Program ID's parts.
 */
using System;

namespace LORRIRIA.LDV.Messages
{
	public sealed class ServicePinMsg : ExplicitMsg
	{
		//=============================================================================
		// Fields
		//=============================================================================
		private BitField m_command = null;
		private NeuronIDField m_neuronID = null;
		private ProgramIDField m_programID = null;

		internal ServicePinMsg(ExplicitMsg data) : base(data) {}

		//=============================================================================
		// Method Overrides
		//=============================================================================
		//-----------------------------------------------------------------------------
		protected override void CreateFields()
		{
			base.CreateFields();
			// Seven bits of byte 0 starting at bit 0, so bit 7 of the first byte is outside this
			// field.
			m_command = new BitField(this.Buffer, 0, 0, 7);
			m_neuronID = new NeuronIDField(this.Buffer, 1);
			// Starts at byte 7, which leaves bytes 1 through 6 for the Neuron ID field that begins
			// at byte 1.
			m_programID = new ProgramIDField(this.Buffer, 7);
		}

		//-----------------------------------------------------------------------------
		protected override void Initialize()
		{
			base.Initialize();
		}

		//-----------------------------------------------------------------------------
		protected override void Validate()
		{
			base.Validate();
		}

		//-----------------------------------------------------------------------------
		public override void Dump(DumpBuilder builder)
		{			
			builder.WriteLine("--- ServicePinMsg ---");
			DumpBytes(builder);
			builder.WriteLine("NeuronID: {0}", m_neuronID.ToString());
			builder.WriteLine("ProgramID");
			// The Program ID parts are written one level deeper; the Unindent at the end restores
			// the level so later dump output is not shifted.
			builder.Indent();				
			// Format is the whole Program ID rendered as one value; the lines below break the same
			// value into its parts.
			builder.WriteLine("FormattedValue: {0}", m_programID.Format);
			builder.WriteLine("Manufacturer: {0}", m_programID.Manufacturer);
			builder.WriteLine("Class: {0}.{1}", m_programID.MajorDeviceClass, 
				m_programID.MinorDeviceClass);
			builder.WriteLine("SubClass: {0}", m_programID.DeviceSubClass);
			builder.WriteLine("ChannelType: {0}", m_programID.ChannelType);
			builder.WriteLine("Model: {0}", m_programID.Model);
            builder.Unindent();
		}

		//=============================================================================
		// Public Methods
		//=============================================================================
		//-----------------------------------------------------------------------------
		public NeuronID NeuronID
		{
			get { return m_neuronID.Value; }
		}

		//-----------------------------------------------------------------------------
		public ProgramID ProgramID
		{
			get { return m_programID.Value; }
		}
	}
}
