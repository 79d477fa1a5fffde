namespace LORRIRIA.N2
{
	#region WriteAnalogInputAttribsResponse

	/// <summary>
	/// Reply to WriteAnalogInputAttribsRequest; it has no payload, so it only confirms that the
	/// write was accepted.
	/// </summary>
	public sealed class WriteAnalogInputAttribsResponse : ResponseMessage
	{
		public const int MessageLength = 2;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="WriteAnalogInputAttribsResponse"/> class.
		/// </summary>
		private WriteAnalogInputAttribsResponse()
		{
			return;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WriteAnalogInputAttribsResponse"/> class.
		/// </summary>
		/// <param name="frame">The frame.</param>
		public WriteAnalogInputAttribsResponse(byte[] frame) :
			base(frame)
		{
			return;
		}

		#endregion

		/// <summary>
		/// Nothing to parse, so any frame that reaches this point counts as a valid reply.
		/// </summary>
		protected override N2Error ReadMessage(N2FrameReader reader)
		{
			return N2Error.None;
		}

		protected override void WriteMessage(N2FrameWriter writer)
		{
		}

		public override void Dump(DumpBuilder db)
		{
			base.Dump(db);
		}

		#region Public Interface
		public static N2Error TryParse(byte[] frame, out WriteAnalogInputAttribsResponse response)
		{
			response = new WriteAnalogInputAttribsResponse();
			N2FrameReader reader = new N2FrameReader(frame);
			N2Error error = response.Read(reader);
			if (error != N2Error.None) response = null;
			return error;
		}
		
		public override int Length { get { return MessageLength; } }
		#endregion
	}
	#endregion
}
