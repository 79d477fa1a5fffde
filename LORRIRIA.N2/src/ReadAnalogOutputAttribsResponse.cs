/*
 * Holds the attributes returned for an analog output object: a configuration byte, a status byte,
 * the current analog value, and the low and high linear ranging floats. ReadMessage accepts only a
 * frame of exactly MessageLength and reads the fields in that order before the checksum;
 * WriteMessage emits the same order. The two bytes are kept raw and wrapped in
 * AnalogOutputConfiguration and AnalogOutputStatus objects on each property access.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
	/// <summary>
	/// The ReadAnalogOutputAttribsResponse reads the attributes of an analog output object from object 0003h.
	/// </summary>
	public sealed class ReadAnalogOutputAttribsResponse : ResponseMessage
	{
		#region Common

		public const int MessageLength = 32;

		#endregion

		#region Receive

		/// <summary>
		/// Sets up the message.
		/// </summary>
		private ReadAnalogOutputAttribsResponse()
		{
		}

		public ReadAnalogOutputAttribsResponse(byte[] frame)
			: base(frame)
		{
		}

		public override int Length
		{
			get { return GetLength(); }
		}

		#endregion

		#region Fields

		/// <summary>
		/// Raw byte. The Configuration getter builds a new wrapper from it every time, so changing
		/// a returned object has no effect until it is assigned back.
		/// </summary>
		private byte m_configuration;

		private byte m_status;

		private float m_analogValue;

		private float m_lowLinearRanging;

		private float m_highLinearRanging;

		#endregion

		#region Properties

		public AnalogOutputConfiguration Configuration
		{
			get { return new AnalogOutputConfiguration(m_configuration); }
			set { SetConfiguration(value); }
		}

		public AnalogOutputStatus Status
		{
			get { return new AnalogOutputStatus(m_status); }
			set { SetStatus(value); }
		}

		public float AnalogValue
		{
			get { return m_analogValue; }
			set { SetAnalogValue(value); }
		}

		public float LowLinearRanging
		{
			get { return m_lowLinearRanging; }
			set { SetLowLinearRanging(value); }
		}

		public float HighLinearRanging
		{
			get { return m_highLinearRanging; }
			set { SetHighLinearRanging(value); }
		}

		#endregion

		#region Private Methods

		private int GetLength()
		{
			return MessageLength;
		}

		/// <summary>
		/// A null value throws ArgumentNullException before the read-only check; otherwise only the
		/// wrapper's Value byte is kept.
		/// </summary>
		private void SetConfiguration(AnalogOutputConfiguration value)
		{
			if (value == null)
				throw new ArgumentNullException();

			CheckNotReadOnly();

			m_configuration = value.Value;
		}

		private void SetStatus(AnalogOutputStatus value)
		{
			if (value == null)
				throw new ArgumentNullException();

			CheckNotReadOnly();

			m_status = value.Value;
		}

		private void SetAnalogValue(float value)
		{
			CheckNotReadOnly();

			m_analogValue = value;
		}

		private void SetLowLinearRanging(float value)
		{
			CheckNotReadOnly();

			m_lowLinearRanging = value;
		}

		private void SetHighLinearRanging(float value)
		{
			CheckNotReadOnly();

			m_highLinearRanging = value;
		}

		#endregion

		#region Protected Methods

		protected override N2Error ReadMessage(N2FrameReader reader)
		{
			reader.ClearChecksum();
			
			// The length is checked before any read, so a short or long frame yields DataField and
			// leaves the fields unchanged.
			if (reader.Length != MessageLength)
				return N2Error.DataField;

			m_configuration = reader.ReadUInt8();
			m_status = reader.ReadUInt8();
			m_analogValue = reader.ReadFloat32();
			m_lowLinearRanging = reader.ReadFloat32();
			m_highLinearRanging = reader.ReadFloat32();

			return ReadResponseChecksum(reader);
		}

		protected override void WriteMessage(N2FrameWriter writer)
		{
			writer.ClearChecksum();
			
			// Field order matches ReadMessage: configuration, status, value, low, high.
			writer.WriteUInt8(m_configuration);
			writer.WriteUInt8(m_status);
			writer.WriteFloat32(m_analogValue);
			writer.WriteFloat32(m_lowLinearRanging);
			writer.WriteFloat32(m_highLinearRanging);

			WriteChecksum(writer);
		}

		#endregion

		#region Public Methods

		public override void Dump(DumpBuilder db)
		{
			base.Dump(db);

			// Fields are printed as their raw values, with the two bytes shown as numbers.
			db.AppendLine("Configuration: {0}", m_configuration);
			db.AppendLine("Status: {0}", m_status);
			db.AppendLine("Low Linear Ranging: {0}", m_lowLinearRanging);
			db.AppendLine("High Linear Ranging: {0}", m_highLinearRanging);
		}

		public static N2Error TryParse(byte[] frame, out ReadAnalogOutputAttribsResponse request)
		{
			// Uses the private constructor. On any error the out value is null and the code is
			// returned.
			request = new ReadAnalogOutputAttribsResponse();

			N2FrameReader reader = new N2FrameReader(frame);

			N2Error error = request.Read(reader);
			if (error != N2Error.None)
				request = null;

			return error;
		}

		#endregion
	}
}
