/*
 * Builds and parses a general-command request that sets the configuration and linear ranging of
 * one analog output object. The frame holds the address, command and sub command nibbles, the
 * fixed AnalogOutput region byte, the object number, the configuration byte, the low and high
 * ranging floats and a checksum. ReadMessage checks and reads them in that order, and WriteMessage
 * writes the same order. Setters pass through CheckNotReadOnly, while ReadMessage fills the fields
 * directly. A reply is decoded as WriteAnalogOutputAttribsResponse.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
	/// <summary>
	/// The WriteAnalogOutputAttribsRequest writes data using object 0003h.
	/// </summary>
    public sealed class WriteAnalogOutputAttribsRequest : RequestMessage
    {
        #region Public Constants

        /// <summary>
        /// Sub command sent in the low nibble after the General command; the read side rejects any
        /// other value with InvalidData.
        /// </summary>
        public const byte SubCommand = 0x07;

        /// <summary>
        /// Fixed: written into every frame and required on read, with no way to change it.
        /// </summary>
        public const N2Region Region = N2Region.AnalogOutput;

        public const int MessageLength = 30;

        #endregion

        #region Private Fields

        /// <summary>
        /// Raw byte. The Configuration getter wraps it in a new AnalogOutputConfiguration on each
        /// call, so edits to a returned object must be assigned back.
        /// </summary>
        private byte m_configuration = 0;
		
		private float m_lowLinearRanging = 0;

        private float m_highLinearRanging = 0;

        private byte m_objectNumber = 0;

        #endregion

        #region Public Properties

        public AnalogOutputConfiguration Configuration
        {
            get { return new AnalogOutputConfiguration(m_configuration); }
            set { SetConfiguration(value); }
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
		
        public override N2Command Command
        {
            get { return N2Command.General; }
        }
		
        public override int Length
        {
            // Always MessageLength, the same constant the read side compares the frame length
            // against.
            get { return GetLength(); }
        }

        public byte ObjectNumber
        {
            get { return m_objectNumber; }
            set { SetObjectNumber(value); }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Fields start at zero; set them through the properties before writing.
        /// </summary>
        public WriteAnalogOutputAttribsRequest()
        {

        }
		
		public WriteAnalogOutputAttribsRequest(byte[] frame)
			: base(frame)
		{
		}

        #endregion

        #region Private Methods
		
		private int GetLength()
		{
			return MessageLength;
		}

        /// <summary>
        /// Null throws ArgumentNullException before the read-only check; only the wrapper's Value
        /// byte is stored.
        /// </summary>
        private void SetConfiguration(AnalogOutputConfiguration value)
        {
            if (value == null)
                throw new ArgumentNullException();

            CheckNotReadOnly();
            m_configuration = value.Value;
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
		
        private void SetObjectNumber(byte value)
        {
            CheckNotReadOnly();
            m_objectNumber = value;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Address errors are held back until the command, sub command and length have been
        /// checked, so a wrong command or sub command is reported before an address error.
        /// </summary>
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            reader.ClearChecksum();

            N2Error result = ReadRequestAddress(reader);

            // Get the command byte.
            byte command = reader.ReadUInt4();
            if (command != (byte)Command)
                return N2Error.InvalidData;

            // Get the sub command byte.
			byte subCommand = reader.ReadUInt4();
            if (subCommand != SubCommand)
                return N2Error.InvalidData;

            // Get the data count.
            if (reader.Length != MessageLength)
                return N2Error.DataField;

            if (result != N2Error.None)
                return result;

            // Get the region.
            byte regionValue = reader.ReadUInt8();
            // A region other than AnalogOutput gives InvalidData, and the remaining fields keep
            // their previous values.
            if (regionValue != (byte)Region)
                return N2Error.InvalidData;

            // Object number
            m_objectNumber = reader.ReadUInt8();
            // The configuration follows the object number, then come the two floats; WriteMessage
            // uses the same order.
            m_configuration = reader.ReadUInt8();
			m_lowLinearRanging = reader.ReadFloat32();
			m_highLinearRanging = reader.ReadFloat32();
            
            // Once every field is read, the checksum check gives the result.
            return ReadRequestChecksum(reader);
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
            writer.ClearChecksum();

            // The address and both nibbles come first, as ReadMessage reads them.
            WriteRequestAddress(writer);
        
            writer.WriteUInt4((byte)Command);
			writer.WriteUInt4(SubCommand);

            // Write the region.
            writer.WriteUInt8((byte)Region);

            // Write the object number.
			writer.WriteUInt8(m_objectNumber);
			writer.WriteUInt8(m_configuration);
			writer.WriteFloat32(m_lowLinearRanging);
			writer.WriteFloat32(m_highLinearRanging);

            WriteChecksum(writer);
        }

        #endregion

        #region Public Methods
		
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
            
            db.AppendLine("Command: {0}", Command);
            db.AppendLine("SubCommand: {0}", SubCommand);
            // The region is the constant, printed as number and name, not read from the frame.
            db.AppendLine("Region: {0} {1}", (byte)N2Region.AnalogOutput, N2Region.AnalogOutput.ToString());
			db.AppendLine("Object Number: {0}", m_objectNumber);
            db.AppendLine("Configuration: {0}", m_configuration);
            db.AppendLine("Low Linear Ranging: {0}", m_lowLinearRanging);
            db.AppendLine("High Linear Ranging: {0}", m_highLinearRanging);
        }

		public static N2Error TryParse(byte[] frame, out WriteAnalogOutputAttribsRequest request)
		{
			// On error the out value is null and the code is returned.
			request = new WriteAnalogOutputAttribsRequest();

			N2FrameReader reader = new N2FrameReader(frame);

			N2Error error = request.Read(reader);
			if (error != N2Error.None)
				request = null;

			return error;
		}
		
		/// <summary>
		/// True only when WriteAnalogOutputAttribsResponse.TryParse reports N2Error.None. That
		/// response reads no fields of its own, so the outcome comes from its Read call.
		/// </summary>
		public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
		{
			response = null;
			
			WriteAnalogOutputAttribsResponse localResponse;
			if (WriteAnalogOutputAttribsResponse.TryParse(frame, out localResponse) == N2Error.None)
			{
				response = localResponse;
			}
			
			return response != null;
		}
        #endregion
    }
}
