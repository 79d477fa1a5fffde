using System;
using System.IO.Ports;

namespace CommTest {
    /// <summary>
    /// Parses a port name to what it identifies as its name and number.
    /// </summary>
    public class PortNameNumber : IComparable {
        string m_nameNumber = string.Empty;

        string m_name = string.Empty;
        ushort m_number = 0; // unsigned 16-bit value

        /// <summary>
        /// Constructor.
        /// </summary>
        public PortNameNumber(string portName) {
            if(portName == null) { throw (new ArgumentNullException()); }
            if(string.IsNullOrEmpty(portName)) { throw (new ArgumentException()); }

            m_nameNumber = portName;

            // Construction succeeds only for letters followed by digits, so every instance has a
            // non-empty name and a number.
            if(!(TryParse(portName, out m_name, out m_number))) { throw (new FormatException()); }
        }
        /// <summary>
        /// Attempts to parse a port name to extract the name and number portions.
        /// </summary>
        /// <param name="portName">The port name string to parse - for example "COM1".</param>
        /// <param name="name">Upon success, gets the name defined by the port name - for example "COM".</param>
        /// <param name="number">Upon success, gets the number defined by the port name - for example 1 in "COM1".</param>
        /// <returns>True if the port name could be parsed successfully, otherwise false.</returns>
        public static bool TryParse(string portName, out string name, out ushort number) {
            // portName must not be null. Outputs start as null and 0, so most false results leave
            // them that way.
            name = null;
            number = 0;

            // A device path such as "/dev/ttyUSB0" is parsed from its last part; the name keeps
            // the path, so it is "/dev/ttyUSB" and the number 0.
            int start = portName.LastIndexOf('/') + 1;
            int reader = start;

            // find the name for this port
            int nameEnd = reader-1;
            // Leading letters form the name. If the first character is not a letter, nameEnd stays
            // -1. For "COM12", nameEnd is 2 and numberStart is 3.
            for(reader = reader; reader < portName.Length; reader++) {
                if(! char.IsLetter(portName[reader])) break;
                nameEnd = reader;
            }
            int numberStart = nameEnd+1;

            // find the number for this port
            int numberEnd = numberStart - 1;
            // Digits must follow the name directly. Anything after the first non-digit is ignored,
            // so "COM3x" parses as "COM" and 3. For "COM12", numberEnd is 4 and numberLength is 2.
            for(reader = numberStart; reader < portName.Length; reader++) {
                if(!char.IsDigit(portName[reader])) break;
                numberEnd = reader;
            }

            int nameLength = (nameEnd-start) + 1;
            int numberLength = (numberEnd-numberStart) + 1;
            // Either part missing fails, so "COM" and "12" both return false.
            if( (nameLength <= 0) || (numberLength <= 0) ) { return false ; }

            name = portName.Substring(0, start + nameLength);

            // Numbers above 65535 fail here. By this point name is already set, so it keeps the
            // letters on this false result.
            if(! ushort.TryParse(portName.Substring(numberStart, numberLength), out number) ) { return false; }

            return true;
        }
        /// <summary>
        /// Gets a string representation of the port name.
        /// </summary>
        public override string ToString() {
            return m_nameNumber;
        }
        /// <summary>
        /// CompareTo implementation.
        /// </summary>
        int IComparable.CompareTo(object obj) {
            PortNameNumber obj2 = obj as PortNameNumber;
            if (obj2 == null) { return 1; }

            // Only the number is compared. "COM2" sorts before "COM10", and "COM3" and "LPT3"
            // compare equal. Any other object counts as smaller than this one.
            return this.m_number.CompareTo(obj2.m_number);
        }
        /// <summary>
        /// Gets the port name part of the port name for this object.
        /// Normal string based port names consist of two parts: name and number. An example
        /// of a name is: "COM". The name for "COM1" is "COM" and the number is 1.
        /// </summary>
        public string Name { get { return m_name; } }
        /// <summary>
        /// Gets the port number part of the port name for this object.
        /// </summary>
        /// <seealso cref="PortNameNumber.Name"/>
        public int Number { get { return m_number; } }
    }
}
