using System;

namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// Represents a Respond to Query request message
    /// </summary>
    public sealed class RespondToQueryMsg : ExplicitMsg
    {
        #region Constants...

        /// <summary>
        /// The request is the command byte followed by one mode byte.
        /// </summary>
        private const byte LENGTH = 2;

        #endregion

        #region Private Fields...

        private ByteField m_command;
        private ByteField m_mode;

        #endregion

        #region Constructor...

        /// <summary>
        /// Used internally in response to receiving a request message
        /// </summary>
        /// <param name="msg"></param>

        internal RespondToQueryMsg(ExplicitMsg msg)
            : base(msg)
        {
        }

        /// <summary>
        /// Creates from Host-to-LD-V request message
        /// </summary>
        public RespondToQueryMsg(OnOff mode) : base(LENGTH)
        {
            // The fields exist here only because CreateFields ran in the base constructor with a
            // buffer of exactly LENGTH bytes.
            m_command.Value = (byte)Command.ResponseToQuery;
            m_mode.Value = (byte)mode;
        }


        #endregion

        #region Methods...

        /// <summary>
        /// Create component fields
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();
            // Fields are created only when the length is exact. A buffer of any other length
            // leaves them null, and Validate then rejects it.
            if (Buffer.Length == LENGTH)
            {
                m_command = new ByteField(Buffer, 0);
                m_mode = new ByteField(Buffer, 1);
            }
        }

        /// <summary>
        /// Validate the component fields
        /// </summary>
        protected override void Validate()
        {
            base.Validate();
            if(Buffer.Length != LENGTH ) throw new LDVException(ErrorMessage.InvalidData);
        }

        #endregion
    }

    /// <summary>
    /// Represents a Respond to Query response message
    /// </summary>
    public sealed class RespondToQueryResponse : ExplicitResponse
    {
        #region Constants...

        /// <summary>
        /// The response carries nothing but the command byte.
        /// </summary>
        private const byte LENGTH = 1;

        #endregion

        #region Private Fields...

        private ByteField m_command;

        #endregion

        #region Constructor...

        /// <summary>
        /// Used internally in response to receiving a request message
        /// </summary>
        /// <param name="msg"></param>

        public RespondToQueryResponse(ExplicitMsg msg) : base(msg) { }

        #endregion

        #region Methods...

        /// <summary>
        /// Create component fields
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();
            // If the length does not match, m_command is left null and Validate throws.
            if (Buffer.Length == LENGTH)
            {
                m_command = new ByteField(Buffer, 0);
            }
        }

        /// <summary>
        /// Validate the component fields
        /// </summary>
        protected override void Validate()
        {
            base.Validate();
            if (Buffer.Length != LENGTH) throw new LDVException(ErrorMessage.InvalidData);
        }

        #endregion
    }
}
