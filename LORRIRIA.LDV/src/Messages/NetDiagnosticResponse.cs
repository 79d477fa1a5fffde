using System;

namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// Abstract Network Diagnostic Response message
    /// </summary>
    public class NetDiagnosticResponse : ExplicitResponse
    {
        #region Private Fields...


        /// <summary>
        /// The code and the success flag share byte 0: bits 0 to 3 hold the code and bit 4 holds
        /// the success flag.
        /// </summary>
        private const byte INDEX_CODE = 0;
        private const byte INDEX_SUCCESS = 0;
        /// <summary>
        /// Diagnostic commands are 0x50 to 0x5F; a response carries the low four bits.
        /// </summary>
        private const byte NET_DIAGNOSTIC_BASE = 0x50;
        private BitField m_code = null;
        private BitField m_success = null;

        #endregion

        #region Constructor...

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="msg">The parent of this object</param>
        internal NetDiagnosticResponse(ExplicitMsg msg)
            : base(msg)
        {}
        #endregion

        #region Methods...

        /// <summary>
        /// Create the various fields that consitute the Network Diagnostic Response
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();
            m_code = new BitField(Buffer, INDEX_CODE, 0, 4);
            m_success = new BitField(Buffer, INDEX_SUCCESS, 4, 1);
        }

        /// <summary>
        /// Initialization...
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // The response buffer is locked once it is created, so its fields cannot be changed
            // later.
            Buffer.Lock();
        }

        /// <summary>
        /// Write a representation of itself using a DumpBuilder
        /// </summary>
        /// <param name="builder"></param>
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("---- NetDiagnosticResponse ---");
            DumpBytes(builder);
            DumpFields(builder);
            builder.WriteLine("Success: {0}", Success);
            DumpData(builder);
        }
        #endregion
    
        #region Properties...

        /// <summary>
        /// The response code for this response, ranging from 0 - 5
        /// </summary>
        public override Byte MsgCode
        {
            get { return m_code.Value; }
        }
        /// <summary>
        /// Returns the closest message type that describes the Msg operations
        /// </summary>
        public override ExplicitMsgType MsgType
        {
            get { return ExplicitMsgType.NetDiagnostic; }
        }

        /// <summary>
        /// Returns the command code of this response
        /// </summary>
        public override Command Command
        {
            // The 4-bit response code is ORed into the base NetDiagnosticResponse command value to
            // give the full command.
            get { return (Command) (NET_DIAGNOSTIC_BASE | m_code.Value ); }
        }
        /// <summary>
        /// If the test succeeded or failed
        /// </summary>
        public bool Success
        {
            // Only bit 4 is read, so the value is always 0 or 1.
            get { return Convert.ToBoolean(m_success.Value); }

        }

        #endregion
    }

}
