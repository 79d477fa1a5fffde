using System;
using System.ComponentModel;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Represents a SNVT Time Stamp data structure
    /// </summary>
    public sealed class SNVTTimeStamp : SNVT
    {
        #region Constants...
        /// <summary>
        /// The record is 7 bytes: a 2-byte big-endian year followed by one byte each for month,
        /// day, hour, minute and second.
        /// </summary>
        private const byte SIZE = 7;
        #endregion

        #region Private Fields...
        private Int16 m_year;
        private Byte m_month;
        private Byte m_day;
        private Byte m_hour;
        private Byte m_minute;
        private Byte m_second;
        #endregion

        #region Constructors...

        /// <summary>
        /// Used internally
        /// </summary>
        /// <param name="data"></param>
        internal SNVTTimeStamp(Buffer data) : base(data) { }

        /// <summary>
        /// Constructor
        /// </summary>
        public SNVTTimeStamp() { }
        #endregion

        #region Methods...
        /// <summary>
        /// Retrieve the decoded date
        /// </summary>
        /// <returns></returns>

        private DateTime GetValue()
        {
            // An instance that was never set holds year, month and day 0, which is no date: it
            // reads as DateTime.MinValue. DateTime throws for other out of range parts.
            if (m_year == 0 && m_month == 0 && m_day == 0)
                return DateTime.MinValue;
            return new DateTime(m_year, m_month, m_day, m_hour, m_minute, m_second);
        }

        /// <summary>
        /// Encode a date for this instance of the SNVTTimeStamp
        /// </summary>
        /// <param name="value"></param>
        private void SetValue(DateTime value)
        {
            // The year is stored in an Int16. Years 1 to 9999 all fit.
            m_year = (Int16)value.Year;
            m_month = (Byte)value.Month;
            m_day = (Byte)value.Day;
            m_hour = (Byte)value.Hour;
            m_minute = (Byte)value.Minute;
            m_second = (Byte)value.Second;
        }

        /// <summary>
        /// Format this SNVT into a user readable form
        /// </summary>
        protected override string GetFormattedValue()
        {
            // Minutes and seconds are padded to two digits and the other parts are not, so 2024,
            // 3, 5, 7, 4, 9 shows as 2024/3/5 7:04:09.
            string result = string.Format("{0}/{1}/{2} {3}:{4:00}:{5:00}",
                m_year, m_month, m_day, m_hour, m_minute, m_second);
            return result;
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        protected override void SetFormattedValue(string s)
        {
            throw new LDVException(ErrorMessage.NotImplemented);
        }
        #endregion

        #region Public Properties...
        /// <summary>
        /// The SNVT type of this instance
        /// </summary>
        public override SNVTType SNVTType
        {
            get { return SNVTType.SNVT_time_stamp; }
        }

        /// <summary>
        /// Read the SNVT from the specified stream
        /// </summary>
        /// <param name="stream"></param>
        public override void Read(System.IO.Stream stream)
        {
            base.Read(stream);
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            // The year is stored big-endian on the wire. The remaining bytes are single bytes, so
            // their order does not matter.
            m_year = Endian.FromBig(reader.ReadInt16());
            m_month = reader.ReadByte();
            m_day = reader.ReadByte();
            m_hour = reader.ReadByte();
            m_minute = reader.ReadByte();
            m_second = reader.ReadByte();
        }

        /// <summary>
        /// Writes the SNVT out to the specified stream
        /// </summary>
        /// <param name="stream"></param>
        public override void Write(System.IO.Stream stream)
        {
            base.Write(stream);
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            // The year is written big-endian; swapping the bytes is its own inverse.
            writer.Write(Endian.FromBig(m_year));
            writer.Write(m_month);
            writer.Write(m_day);
            writer.Write(m_hour);
            writer.Write(m_minute);
            writer.Write(m_second);
            writer.Flush();
        }

        /// <summary>
        /// The size of the SNVT
        /// </summary>
        public override byte Size
        {
            get { return SIZE; }
        }

        /// <summary>
        /// The actual value of the SNVT
        /// </summary>
        [Browsable(true),EditorBrowsable(EditorBrowsableState.Always)]
        [SNVTCategory(SNVTCategory.Value)]
        public DateTime Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }
        #endregion
    }

}
