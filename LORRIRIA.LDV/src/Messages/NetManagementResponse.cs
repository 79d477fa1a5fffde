/*
 * Decodes a network management response whose first byte packs a five-bit command code and a
 * one-bit success flag. CreateFields lays both bit views over the shared buffer, and Initialize
 * locks that buffer once base setup has run. Command rebuilds the full command value from the
 * stored code.
 */
using System;

namespace LORRIRIA.LDV.Messages
{
	public class NetManagementResponse : ExplicitResponse
	{
		private const byte INDEX_CODE = 0;
		/// <summary>
		/// Same byte as INDEX_CODE: the code and the success flag share byte 0 and differ only in
		/// bit position.
		/// </summary>
		private const byte INDEX_SUCCESS = 0;
		/// <summary>
		/// Network management commands are 0x60 to 0x7F; a response carries the low five bits.
		/// </summary>
		private const byte NET_RESPONSE_BASE = 0x60;

		private BitField m_code = null;
		private BitField m_success = null;

		//=========================================================================
		// Constructors

		internal NetManagementResponse(ExplicitMsg msg)
			: base(msg) 
		{
		}

		protected override void CreateFields()
		{
			base.CreateFields();
			m_code = new BitField(this.Buffer, INDEX_CODE, 0, 5);
			m_success = new BitField(this.Buffer, INDEX_SUCCESS, 5, 1);
		}

		protected override void Initialize()
		{
			base.Initialize();
			this.Buffer.Lock();
		}
		
		public override void Dump(DumpBuilder builder)
		{	
			builder.WriteLine("---- NetManagementResponse ---");								
			DumpBytes(builder);
			DumpFields(builder);
			builder.WriteLine("Success: {0}", Success);
			DumpData(builder);
		}

		public override Byte MsgCode { get { return m_code.Value; } }
		public override ExplicitMsgType MsgType { get { return ExplicitMsgType.NetManagement; } }
		/// <summary>
		/// Example: a stored code of 0x05 gives 0x60 | 0x05 = 0x65, so the returned Command is the
		/// request command the response carries.
		/// </summary>
		public override Command Command { get { return (Command)(NET_RESPONSE_BASE | m_code.Value); } }
		/// <summary>
		/// The field is one bit wide, so it reads 0 or 1, and 1 maps to true.
		/// </summary>
		public bool Success { get { return Convert.ToBoolean(m_success.Value); } }
	}
}
