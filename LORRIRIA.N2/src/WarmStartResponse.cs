using LORRIRIA.N2;

namespace LORRIRIA.N2
{
	/// <summary>
	/// The WarmStartResponse is the result of a warm start request.
	/// </summary>
	public sealed class WarmStartResponse : ResponseMessage
	{
		#region Constants

		/// <summary>
		/// Number of bytes used for the message.
		/// </summary>
		public const int MessageLength = 2;
		#endregion
		#region Receive

		/// <summary>
		/// Sets up the message.
		/// </summary>
		private WarmStartResponse()
		{
		}

		/// <summary>
		/// Builds the response around an existing frame; decoding is left to the base class.
		/// </summary>
		public WarmStartResponse(byte[] frame)
			: base(frame)
		{
		}

		#endregion

		#region Properties

		public override int Length
		{
			get { return MessageLength; }
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// The response has no payload, so any frame is accepted and no checksum is read.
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

		/// <summary>
		/// The out value is null on failure; since ReadMessage always succeeds, only a base-class
		/// error can produce that.
		/// </summary>
		public static N2Error TryParse(byte[] frame, out WarmStartResponse response)
		{
			response = new WarmStartResponse();

			N2FrameReader reader = new N2FrameReader(frame);

			N2Error error = response.Read(reader);
			if (error != N2Error.None)
				response = null;

			return error;
		}
		#endregion
	}
}
