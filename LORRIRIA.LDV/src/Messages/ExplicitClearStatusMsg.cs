using System;

namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// Represents a Clear Status explicit message
    /// </summary>
    public sealed class ClearStatusMsg : ExplicitMsg
    {
        #region Constants...

        /// <summary>
        /// Clear Status is a single command byte with no parameters.
        /// </summary>
        private const byte LENGTH = 1;

        #endregion

        #region Private Fields...

        private ByteField m_command;
        #endregion
        #region Public Constructor...

        /// <summary>
        /// Used internally in responding to this message
        /// </summary>
        /// <param name="msg"></param>
        internal ClearStatusMsg(ExplicitMsg msg)
            : base(msg)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        public ClearStatusMsg() : base(LENGTH) 
        {
            // m_command was created by CreateFields during base construction. It would be null if
            // that buffer were not one byte long.
            m_command.Value = (byte) LDV.Command.ClearStatus;
        }

        #endregion

        #region Methods...

        /// <summary>
        /// Create messages constituent fields
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();
            // A buffer of any other length leaves m_command null, and Validate throws.
            if (Buffer.Length == LENGTH)
            {
                m_command = new ByteField(Buffer, 0);
            }
        }

        /// <summary>
        /// Validate the messages constituent fields 
        /// </summary>
        protected override void Validate()
        {
          base.Validate();
          if (Buffer.Length != LENGTH) throw new LDVException(ErrorMessage.InvalidData);
        }

        #endregion
    }

    /// <summary>
    /// Represents a Clear Status response message
    /// </summary>
    public sealed class ClearStatusResponse : ExplicitResponse
    {
        #region CConstants...

        /// <summary>
        /// The response is only the echoed command byte.
        /// </summary>
        private const byte LENGTH = 1;

        #endregion

        #region Private Fields...

        private ByteField m_command;

        #endregion

        #region Constructor...

        /// <summary>
        /// Used internally in responding to request messages
        /// </summary>
        /// <param name="msg"></param>
        public ClearStatusResponse(ExplicitMsg msg) : base(msg) { }

        #endregion

        #region Methods...


        /// <summary>
        /// create component fields
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();
            // If the length is wrong, the field stays null and Validate rejects the message.
            if (Buffer.Length == LENGTH)
            {
                m_command = new ByteField(Buffer, 0);
            }
        }

        /// <summary>
        /// Validate the messages constituent fields 
        /// </summary>
        protected override void Validate()
        {
            base.Validate();
            if (Buffer.Length != LENGTH) throw new LDVException(ErrorMessage.InvalidData);
        }

        #endregion
    }
}
