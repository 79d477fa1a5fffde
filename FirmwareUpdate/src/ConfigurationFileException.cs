using System;

namespace FirmwareUpdate
{
    /// <summary>
    /// The configuration file could not be loaded or was used before it was loaded.
    /// </summary>
    public class ConfigurationFileException : Exception
    {
        public ConfigurationFileException(string message)
            : base(message)
        {
        }

        public ConfigurationFileException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// The configuration file loaded but its settings could not be read.
    /// </summary>
    public class ConfigurationFileFormatException : ConfigurationFileException
    {
        public ConfigurationFileFormatException(Exception inner)
            : base(string.Format("Configuration File Format Error: {0}", inner.Message), inner)
        {
        }
    }
}
