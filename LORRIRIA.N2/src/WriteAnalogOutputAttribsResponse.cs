using LORRIRIA.N2;

namespace LORRIRIA.N2
{
	/// <summary>
	/// The WriteAnalogOutputAttribsResponse writes data using object 0003h.
	/// </summary>
	public sealed class WriteAnalogOutputAttribsResponse : ResponseMessage
	{
		/// <summary>
		/// Number of bytes used for the message.
		/// </summary>
		public const int MessageLength = 2;

		/// <summary>
		/// Sets up the message.
		/// </summary>
		private WriteAnalogOutputAttribsResponse()
		{
		}

		/// <summary>
		/// Gets the number of bytes used for the message.
		/// </summary>
		public override int Length
		{
			// This fixed length is reported regardless of frame content, since ReadMessage reads
			// no fields.
			get { return MessageLength; }
		}

		#region Public Creation Methods

		public WriteAnalogOutputAttribsResponse(byte[] frame)
			: base(frame)
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// On failure the out value is null; the returned error tells why.
		/// </summary>
		public static N2Error TryParse(byte[] frame, out WriteAnalogOutputAttribsResponse response)
		{
			response = new WriteAnalogOutputAttribsResponse();

			N2FrameReader reader = new N2FrameReader(frame);

			N2Error error = response.Read(reader);
			if (error != N2Error.None)
				response = null;

			return error;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Carries no payload, so every frame is accepted without a length or checksum check.
		/// </summary>
		protected override N2Error ReadMessage(N2FrameReader reader)
		{
			return N2Error.None;
		}

		protected override void WriteMessage(N2FrameWriter writer)
		{
		}

		#endregion

		#region Public Methods

		public override void Dump(DumpBuilder db)
		{
            base.Dump(db);
		}

		#endregion
	}
}
