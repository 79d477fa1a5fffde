/*
 * A System request with sub-command 0 that carries a date and time: a 16-bit year, then month, day
 * of month, day of week, hours, minutes and seconds as single bytes. The default constructor fills
 * the fields from the local clock. Each setter calls CheckNotReadOnly and then range-checks its
 * value, and ReadMessage applies the same ranges to a received frame, returning InvalidData at the
 * first bad field. WriteMessage emits address, command, sub-command, time fields and checksum in
 * the order ReadMessage expects, and TryParseResponse accepts the reply as a SynchTimeResponse.
 */
using System;

namespace LORRIRIA.N2
{
    public sealed class SynchTimeRequest : RequestMessage
    {
        /// <summary>
        /// Sent in the nibble after the System command; any other value read there is refused.
        /// </summary>
        public const byte SubCommand = 0;
        public const int MessageLength = 24;

        /// <summary>
        /// The fields hold raw protocol numbers, not a DateTime, so they are written out exactly as
        /// stored.
        /// </summary>
        private UInt16 m_year;
        private byte m_month;
        private byte m_dayOfMonth;
        private byte m_dayOfWeek;
        private byte m_hours;
        private byte m_minutes;
        private byte m_seconds;

        #region Identification
        public override N2Command Command
        {
            get { return N2Command.System; }
        }
        #endregion

        #region lifecycle
        public SynchTimeRequest()
        {
            InitializeTime();
        }

        /// <summary>
        /// Unlike the default constructor, this one does not load the local clock.
        /// </summary>
        public SynchTimeRequest(byte[] frame)
            : base(frame)
        { }

        private void InitializeTime()
        {
            // Local time, not UTC, is used, and it is read once so that every field describes the
            // same instant.
            var now = DateTime.Now;
            m_year = (ushort)now.Year;
            m_month = (byte)now.Month;
            m_dayOfMonth = (byte)now.Day;
            // .NET numbers Sunday as 0, while N2DayOfWeek starts at 1. A Wednesday gives 3 + 1 =
            // 4, which is N2DayOfWeek.Wednesday.
            m_dayOfWeek = (byte)(now.DayOfWeek + 1);
            m_hours = (byte)now.Hour;
            m_minutes = (byte)now.Minute;
            m_seconds = (byte)now.Second;
        }
        #endregion

        #region Accessors and Mutators

        public UInt16 Year
        {
            get { return m_year; }

            set { SetYear(value); }
        }

        public void SetYear(UInt16 value)
        {
            // Checked before the range test, so a read-only instance fails even for a valid year.
            // A rejected value leaves the old one in place.
            CheckNotReadOnly();
            if (!N2DataValue.InRange(value, 1, 9999))
                throw new ArgumentOutOfRangeException();
            m_year = value;
        }

        public byte Month
        {
            get { return m_month; }

            set { SetMonth(value); }
        }

        public void SetMonth(byte value)
        {
            CheckNotReadOnly();
            if (!N2DataValue.InRange(value, 1, 12))
                throw new ArgumentOutOfRangeException();
            m_month = value;
        }

        public byte DayOfMonth
        {
            get { return m_dayOfMonth; }

            set { SetDayOfMonth(value); }
        }

        public void SetDayOfMonth(byte value)
        {
            CheckNotReadOnly();
            // The day is checked only against 1 to 31, not against the month, so 31 is accepted
            // alongside month 2.
            if (!N2DataValue.InRange(value, 1, 31))
                throw new ArgumentOutOfRangeException();
            m_dayOfMonth = value;
        }

        public N2DayOfWeek DayOfWeek
        {
            get { return (N2DayOfWeek)m_dayOfWeek; }

            set { SetDayOfWeek((byte)value); }
        }

        public void SetDayOfWeek(byte value)
        {
            CheckNotReadOnly();
            // The upper bound of 8 lets Holiday be sent as a day of week.
            if (!N2DataValue.InRange(value, 1, 8))
                throw new ArgumentOutOfRangeException();
            m_dayOfWeek = value;
        }

        public byte Hours
        {
            get { return m_hours; }

            set { SetHours(value); }
        }

        public void SetHours(byte value)
        {
            CheckNotReadOnly();
            if (!N2DataValue.InRange(value, 0, 23))
                throw new ArgumentOutOfRangeException();
            m_hours = value;
        }

        public byte Minutes
        {
            get
            {
                return m_minutes;
            }

            set
            {
                SetMinutes(value);
            }
        }

        public void SetMinutes(byte value)
        {
            CheckNotReadOnly();
            if (!N2DataValue.InRange(value, 0, 59))
                throw new ArgumentOutOfRangeException();
            m_minutes = value;
        }

        public byte Seconds
        {
            get
            {
                return m_seconds;
            }

            set
            {
                SetSeconds(value);
            }
        }

        public void SetSeconds(byte value)
        {
            CheckNotReadOnly();
            // The range stops at 59, so a seconds value of 60 is refused.
            if (!N2DataValue.InRange(value, 0, 59))
                throw new ArgumentOutOfRangeException();
            m_seconds = value;
        }
        #endregion

        #region I/O
        /// <summary>
        /// Address and checksum errors come back as an N2Error, and so does a wrong command or
        /// sub-command (InvalidData).
        /// </summary>
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // Unlike IdentifyRequest, an address error returns at once, before the command nibble
            // is read.
            reader.ClearChecksum();

            var err = ReadRequestAddress(reader);
            if (err != N2Error.None)
                return err;

            byte command = reader.ReadUInt4();
            if (command != (byte)Command)
                return N2Error.InvalidData;

            // A System frame with another sub-command, such as PollNoAcknowledge (4), is reported
            // as InvalidData here.
            byte subCommand = reader.ReadUInt4();
            if (subCommand != SubCommand)
                return N2Error.InvalidData;

            // Each field is stored before its range check, so after InvalidData the instance holds
            // the bad value. TryParse discards the instance in that case.
            m_year = reader.ReadUInt16();
            if (!N2DataValue.InRange(m_year, 1, 9999))
                return N2Error.InvalidData;

            m_month = reader.ReadUInt8();
            if (!N2DataValue.InRange(m_month, 1, 12))
                return N2Error.InvalidData;

            m_dayOfMonth = reader.ReadUInt8();
            if (!N2DataValue.InRange(m_dayOfMonth, 1, 31))
                return N2Error.InvalidData;

            m_dayOfWeek = reader.ReadUInt8();
            if (!N2DataValue.InRange(m_dayOfWeek, 1, 8))
                return N2Error.InvalidData;

            m_hours = reader.ReadUInt8();
            if (!N2DataValue.InRange(m_hours, 0, 23))
                return N2Error.InvalidData;

            m_minutes = reader.ReadUInt8();
            if (!N2DataValue.InRange(m_minutes, 0, 59))
                return N2Error.InvalidData;

            m_seconds = reader.ReadUInt8();
            if (!N2DataValue.InRange(m_seconds, 0, 59))
                return N2Error.InvalidData;

            return ReadRequestChecksum(reader);
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
            // The write order must match ReadMessage field for field, because the reader takes the
            // values by position.
            writer.ClearChecksum();

            WriteRequestAddress(writer);

            writer.WriteUInt4((byte)Command);
            writer.WriteUInt4(SubCommand);

            // Only the year takes 16 bits, enough for values up to 9999; every other time field is
            // one byte.
            writer.WriteUInt16(m_year);
            writer.WriteUInt8(m_month);
            writer.WriteUInt8(m_dayOfMonth);
            writer.WriteUInt8(m_dayOfWeek);
            writer.WriteUInt8(m_hours);
            writer.WriteUInt8(m_minutes);
            writer.WriteUInt8(m_seconds);

            WriteChecksum(writer);
        }
        #endregion

        #region Object overrides
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
            db.AppendLine("Command: {0}", Command);
            db.AppendLine("SubCommand: {0}", SubCommand);
            db.AppendLine("Year: {0}", m_year);
            db.AppendLine("Month: {0}", m_month);
            db.AppendLine("Day: {0}", m_dayOfMonth);
            // Shows the raw day number, not the N2DayOfWeek name, so Sunday prints as 1.
            db.AppendLine("Day of Week: {0}", m_dayOfWeek);
            db.AppendLine("Hours: {0}", m_hours);
            db.AppendLine("Minutes: {0}", m_minutes);
            db.AppendLine("Seconds: {0}", m_seconds);
        }
        #endregion

        #region static parse factory
        public static N2Error TryParse(byte[] frame, out SynchTimeRequest request)
        {
            request = new SynchTimeRequest();
            var reader = new N2FrameReader(frame);
            N2Error err = request.Read(reader);
            if (err != N2Error.None)
                request = null;
            return err;
        }
        #endregion

        #region N2Message overrides
        /// <summary>
        /// Returns true only when the frame parses fully as a SynchTimeResponse.
        /// </summary>
        public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
        {
            response = null;

            SynchTimeResponse msg;
            if (SynchTimeResponse.TryParse(frame, out msg) == N2Error.None)
                response = msg;

            return response != null;
        }

        public override int Length
        {
            get { return MessageLength; }
        }
        #endregion
    }
}
