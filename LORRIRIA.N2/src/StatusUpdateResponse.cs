/*
 * Carries a device's status update reply: a 16-character model number followed by two 16-bit
 * values, days in service and device status, then a checksum. ReadMessage accepts only a frame of
 * exactly MessageLength and reads those fields in order, and WriteMessage writes them in the same
 * order.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
	/// <summary>
	/// The StatusUpdateResponse is the result of a status update request.
	/// </summary>
	public sealed class StatusUpdateResponse : ResponseMessage
	{
		#region Common

		/// <summary>
		/// Number of bytes used for the message.
		/// </summary>
		public const int MessageLength = 28;

		#endregion

		#region Receive

		/// <summary>
		/// Sets up the message.
		/// </summary>
		private StatusUpdateResponse()
		{
			// Gives the model number its fixed 16-character width, so WriteMessage can take its
			// first 16 characters.
			SetModelNumber(string.Empty);
		}

		public StatusUpdateResponse(byte[] frame)
			: base(frame)
		{
		}

		#endregion

		#region Fields

		// The model number of the device.
		private const int ModelNumberLength = 16;
		private string m_modelNumber;

		// The number of days the device has been in service.
		private ushort m_daysInService;

		// Device status.
		private ushort m_deviceStatus;
		#endregion

		#region Private Methods

		/// <summary>
		/// Null is treated as empty. Short values are padded on the left with spaces and long ones
		/// are cut to the first 16 characters; for example, "AB" gives 14 spaces followed by "AB".
		/// </summary>
		private void SetModelNumber(string value)
		{
			if (value == null)
				value = string.Empty;

			value = value.PadLeft(ModelNumberLength, ' ');

			m_modelNumber = value.Substring(0, ModelNumberLength);
		}

		#endregion

		protected override N2Error ReadMessage(N2FrameReader reader)
		{
			reader.ClearChecksum();

			if (reader.Length != MessageLength)
				return N2Error.DataField;

			// Assigned straight from the reader, not through SetModelNumber.
			m_modelNumber = reader.ReadString(ModelNumberLength);
			m_daysInService = reader.ReadUInt16();
			m_deviceStatus = reader.ReadUInt16();

			return ReadResponseChecksum(reader);
		}

		protected override void WriteMessage(N2FrameWriter writer)
		{
			writer.ClearChecksum();

			writer.WriteString(m_modelNumber.Substring(0, ModelNumberLength));
			writer.WriteUInt16(m_daysInService);
			writer.WriteUInt16(m_deviceStatus);

			WriteChecksum(writer);
		}

		#region Public Methods

		public override void Dump(DumpBuilder db)
		{
			base.Dump(db);
			
			db.AppendLine("Model Number: '{0}'", m_modelNumber);
			db.AppendLine("Days in Service: {0}", m_daysInService);
			// The status is shown as four hex digits and in binary; for example, 5 prints as 0005
			// (101).
			db.AppendLine("Status: {0:X4} ({1})", m_deviceStatus, Convert.ToString(m_deviceStatus, 2));
		}

		#endregion

		#region Properties

		public override int Length
		{
			get { return MessageLength; }
		}

		#endregion
		#region Public Methods

		public static N2Error TryParse(byte[] frame, out StatusUpdateResponse response)
		{
			response = new StatusUpdateResponse();

			N2FrameReader reader = new N2FrameReader(frame);

			N2Error error = response.Read(reader);
			if (error != N2Error.None)
				response = null;

			return error;
		}
		#endregion
	}
}
