using System;

namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// Represents an App Wink message sent to the LD-V
    /// </summary>
    public sealed class AppWinkMsg : ExplicitMsg
    {
        #region Public Constructor...

        /// <summary>
        /// Constructor
        /// </summary>
        public AppWinkMsg()
            : base(2)
        {
            // Byte 1 is always sent as zero.
            Buffer[0] = (byte) LDV.Command.Install;
            Buffer[1] = (byte)0;
        }

        #endregion
    }
}
