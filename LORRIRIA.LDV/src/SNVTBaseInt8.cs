using System;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Base class for SNVTs holding a signed 8 bit value
    /// </summary>
    public abstract class SNVTBaseInt8 : SNVT
    {
        #region Constants...
        /// <summary>
        /// The size of the SNVT
        /// </summary>
        protected const byte SIZE = 1;

        /// <summary>
        /// The minimum value of the range
        /// </summary>
        protected const sbyte VALUE_MIN = -128;

        /// <summary>
        /// The maximum value of the range
        /// </summary>
        protected const sbyte VALUE_MAX = 127;

        /// <summary>
        /// The default value
        /// </summary>
        protected const sbyte VALUE_DEFAULT = 0;
        #endregion

        #region Private Fields...
        /// <summary>
        /// The field covers the full sbyte range, -128 to 127; it has no limits of its own.
        /// </summary>
        private sbyte m_value;
        #endregion

        #region Constructors...

        /// <summary>
        /// Used internally
        /// </summary>
        /// <param name="data"></param>
        internal SNVTBaseInt8(Buffer data) : base(data) { }

        /// <summary>
        /// Constructor
        /// </summary>
        internal SNVTBaseInt8() { m_value = VALUE_DEFAULT; }
        #endregion

        #region Methods...

        /// <summary>
        /// Format this SNVT into a user readable form
        /// </summary>
        protected override string GetFormattedValue()
        {
            return string.Format("{0}", m_value);
        }

        /// <summary>
        /// Change the value of the SNVT using a formatted value
        /// </summary>
        /// <param name="s"></param>
        protected override void SetFormattedValue(string s)
        {
            sbyte value;
            // Text that does not parse, or falls outside -128..127, throws and leaves the current
            // value unchanged.
            if (!sbyte.TryParse(s, out value)) throw new LDVException(ErrorMessage.InvalidFormat);
            m_value = value;
        }
        #endregion

        #region Properties...

        /// <summary>
        /// The raw value of this SNVT
        /// </summary>
        protected sbyte BaseValue
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Read the SNVT from the specified stream
        /// </summary>
        /// <param name="stream"></param>
        public override void Read(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            // This reads exactly one byte, matching SIZE.
            m_value = reader.ReadSByte();
        }

        /// <summary>
        /// Writes the SNVT out to the specified stream
        /// </summary>
        /// <param name="stream"></param>
        public override void Write(System.IO.Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            // The sbyte overload writes exactly one byte.
            writer.Write(m_value);
        }

        /// <summary>
        /// The size of the SNVT
        /// </summary>
        public override byte Size
        {
            get { return SIZE; }
        }
        #endregion
    }
}
