/*
 * Exception type for settings errors, thrown by ProgramSetting when a setting marked readonly is
 * written. Its three constructors pass nothing, a message, or a message and an inner exception to
 * ApplicationException.
 */
using System;

using System.Windows.Forms;


namespace LORRIRIA
{
    public class ProgramSettingsException : ApplicationException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProgramSettingsException()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ProgramSettingsException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ProgramSettingsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    } // ProgramSettingsException
}
