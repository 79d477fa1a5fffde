using System;

namespace LORRIRIA.N2
{
	#region N2ResponseInfo

	/// <summary>
	/// Outcome of one request: a normal reply, an error reply, a timeout or a cancellation,
	/// together with the request and the caller's own data.
	/// </summary>
	public sealed class N2ResponseInfo
	{
		public enum ResponseFormat
		{
			Response,
			Error,
			Timeout,
			Cancelled
		}

		private RequestMessage		m_request;
		/// <summary>
		/// Caller data that travels with the request; it may be null and is never checked.
		/// </summary>
		private object				m_requestData;
		private ResponseMessage		m_response;
		private ErrorMessage		m_error;
		private ResponseFormat		m_format;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="N2ResponseInfo"/> class.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <param name="requestData">The request data.</param>
		/// <param name="response">The response.</param>
		public N2ResponseInfo(RequestMessage request, object requestData, ResponseMessage response)
		{
			if (request == null)  throw new ArgumentNullException();
			if (response == null) throw new ArgumentNullException();
			m_request = request;
			m_requestData = requestData;
			m_response = response;
			m_error = null;
			m_format = ResponseFormat.Response;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="N2ResponseInfo"/> class.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <param name="requestData">The request data.</param>
		/// <param name="error">The error.</param>
		public N2ResponseInfo(RequestMessage request, object requestData, ErrorMessage error)
		{
			if (request == null) throw new ArgumentNullException();
			if (error == null) throw new ArgumentNullException();
			m_request = request;
			m_requestData = requestData;
			m_response = null;
			m_error = error;
			m_format = ResponseFormat.Error;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="N2ResponseInfo"/> class.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <param name="requestData">The request data.</param>
		/// <param name="cancelled">Whether the request was cancelled rather than timed out.</param>
		public N2ResponseInfo(RequestMessage request, object requestData, bool cancelled)
		{
			if (request == null) throw new ArgumentNullException();
			m_request = request;
			m_requestData = requestData;
			m_response = null;
			m_error = null;
			m_format = cancelled ? ResponseFormat.Cancelled : ResponseFormat.Timeout;
		}

		#endregion

		public ResponseFormat Format { get { return m_format; } }
		public RequestMessage Request { get { return m_request; } }
		public object RequestData { get { return m_requestData; } }
		public ResponseMessage Response { get { return m_response; } }
		public ErrorMessage Error { get { return m_error; } }
	}
	#endregion

	#region N2ResponseInfoQueue

	/// <summary>
	/// Queue of outcomes that can be shared between the thread receiving replies and the threads
	/// using them.
	/// </summary>
	public sealed class N2ResponseQueue : ThreadSafeQueue<N2ResponseInfo>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="N2ResponseQueue"/> class.
		/// </summary>
		public N2ResponseQueue() :
			base(10)
		{
			return;
		}
	}
	#endregion
}
