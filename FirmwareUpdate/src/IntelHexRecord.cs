/*
 * Parses one Intel HEX line into its length, load offset, type, data bytes and checksum, and
 * verifies the checksum. Append and Remove let IntelHexFile merge contiguous data records and
 * split fixed-size chunks off the front. After each change, UpdateRecord regenerates the header,
 * data and checksum strings so the text matches the fields. RecordFields exposes the parsed values
 * as a live read-only view of the same record.
 */
namespace FirmwareUpdate
{
    using System;
    using System.IO;
    using System.Text;

    public class IntelHexRecord : FirmwareFileRecord
    {
        private string m_recordString;
        private IntelHexFile.Format m_format;
        private string m_headerString;
        private string m_infoDataString;
        private string m_checksumString;
        private const char RECORD_MARK = ':';
        private char m_recordMark;
        private byte m_infoDataLength;
        private ushort m_loadOffset;
        private RecordType m_recordType;
        /// <summary>
        /// The buffer is sized for the largest possible data length, 255, so Append can fill it up
        /// to MAX_RECLEN.
        /// </summary>
        private byte[] m_data = new byte[0xff];
        private byte m_checksum;
        /// <summary>
        /// Holds the number of characters the line took in the file and is set only by Load;
        /// records split off by Remove keep 0.
        /// </summary>
        private int m_fileSize;
        private RecordFields m_fields;
        private const int MIN_RECLEN = 0;
        private const int MAX_RECLEN = 0xff;
        /// <summary>
        /// Eleven characters: the mark, two for length, four for offset, two for type and two for
        /// checksum, with no data.
        /// </summary>
        private const int MIN_LINELENGTH = 11;
        /// <summary>
        /// 0x209 is 521, which is that minimum plus 255 data bytes at two hex digits each.
        /// </summary>
        private const int MAX_LINELENGTH = 0x209;
        private const byte INDEX_RECLEN = 1;
        private const byte INDEX_LOADOFFSET = 3;
        private const byte INDEX_RECTYPE = 7;
        private const byte INDEX_INFODATA = 9;

        /// <summary>
        /// Used only by Remove, which fills in the fields itself and then calls UpdateRecord.
        /// </summary>
        private IntelHexRecord()
        {
            this.m_fields = new RecordFields(this);
            this.ClearRecordStrings();
        }

        public IntelHexRecord(IntelHexFile file)
        {
            if (file == null)
            {
                throw new ArgumentNullException();
            }
            this.m_fields = new RecordFields(this);
            this.ClearRecordStrings();
            this.m_format = file.FileFormat;
            // The file converts implicitly to its StreamReader, so each constructed record
            // consumes one line from it.
            this.Load(file);
            file.IncrementPosition(this.m_fileSize);
        }

        public void Append(IntelHexRecord record)
        {
            if (record == null)
            {
                throw new ArgumentNullException();
            }
            if (!this.CanAppend(record))
            {
                throw new Exception("Record cannot be appended.");
            }
            this.ClearRecordStrings();
            // New bytes go straight after the existing ones. CanAppend has already checked that
            // the total stays within 255, so the byte cast on the new length cannot wrap.
            int dataIndex = this.m_infoDataLength;
            for (int i = 0; i < record.m_infoDataLength; i++)
            {
                this.m_data[dataIndex] = record.m_data[i];
                dataIndex++;
            }
            this.m_infoDataLength = (byte) (this.m_infoDataLength + record.m_infoDataLength);
            this.UpdateRecord();
        }

        private string ByteToHex(byte b)
        {
            return b.ToString("X2");
        }

        /// <summary>
        /// Computes a two's-complement checksum: hex byte pairs are summed modulo 256, then
        /// inverted and incremented. For ":00000001FF", the pairs 00 00 00 01 sum to 1; 1 XOR 0xFF
        /// is 0xFE, and adding 1 gives 0xFF, matching the stored value.
        /// </summary>
        private byte CalculateCheckSum(string record, bool containsCheckSum)
        {
            int startIndex = 0;
            int length = record.Length;
            if (record[0] == RecordMark)
            {
                startIndex++;
                length--;
            }
            if (containsCheckSum)
            {
                length -= 2;
            }
            int byteCount = length / 2;
            ushort sum = 0;
            int count = 0;
            int index = startIndex;
            while (count < byteCount)
            {
                byte value = (byte) this.ParseUInt(record, index, 2);
                sum = (ushort) ((sum + value) & 0xff);
                count++;
                index += 2;
            }
            sum = (ushort) (sum ^ 0xff);
            sum = (ushort) ((sum + 1) & 0xff);
            return (byte) sum;
        }

        private void ClearRecordStrings()
        {
            this.m_headerString = string.Empty;
            this.m_infoDataString = string.Empty;
            this.m_checksumString = string.Empty;
            this.m_recordString = string.Empty;
        }

        /// <summary>
        /// Only data records (type 0) merge, and only when the combined length fits in 255 bytes
        /// and the second starts where the first ends. The sum is an int, so 16 bytes at 0xFFF0 end
        /// at 0x10000, which never equals a ushort offset.
        /// </summary>
        public bool CanAppend(IntelHexRecord record)
        {
            if (record == null)
            {
                throw new ArgumentNullException();
            }
            if (this.m_recordType != 0)
            {
                return false;
            }
            if (record.m_recordType != 0)
            {
                return false;
            }
            if (this.m_infoDataLength >= MAX_RECLEN)
            {
                return false;
            }
            if ((this.m_infoDataLength + record.m_infoDataLength) > MAX_RECLEN)
            {
                return false;
            }
            if ((this.m_loadOffset + this.m_infoDataLength) != record.m_loadOffset)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A record with exactly recordLength bytes still qualifies; it splits into that chunk and
        /// an empty remainder.
        /// </summary>
        public bool CanRemove(byte recordLength)
        {
            if (this.m_infoDataLength < recordLength)
            {
                return false;
            }
            if (this.m_recordType != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any exception during parsing, including non-hex digits and substrings running past the
        /// line end, is wrapped in FirmwareFileFormatException. The checksum comparison sits
        /// outside the try, so a mismatch surfaces as IntelHexRecordChecksumException instead.
        /// </summary>
        private void Load(StreamReader sr)
        {
            ushort checksum = 0;
            this.ClearRecordStrings();
            string str = sr.ReadLine();
            // Two characters are counted for the line terminator that ReadLine drops.
            this.m_fileSize = str.Length + 2;
            try
            {
                if (str.Length < MIN_LINELENGTH)
                {
                    throw new FirmwareFileFormatException();
                }
                this.m_recordMark = str[0];
                if (this.m_recordMark != RECORD_MARK)
                {
                    throw new FirmwareFileFormatException();
                }
                this.m_infoDataLength = (byte) this.ParseUInt(str, INDEX_RECLEN, 2);
                if ((this.m_infoDataLength + MIN_LINELENGTH) > str.Length)
                {
                    throw new FirmwareFileFormatException();
                }
                this.m_loadOffset = (ushort) this.ParseUInt(str, INDEX_LOADOFFSET, 4);
                this.m_recordType = (RecordType) ((byte) this.ParseUInt(str, INDEX_RECTYPE, 2));
                int dataIndex = 0;
                int index = INDEX_INFODATA;
                while (dataIndex < this.m_infoDataLength)
                {
                    this.m_data[dataIndex] = (byte) this.ParseUInt(str, index, 2);
                    index += 2;
                    dataIndex++;
                }
                // The checksum follows the data; with 4 data bytes it sits at index 9 + 8 = 17.
                this.m_checksum = (byte) this.ParseUInt(str, INDEX_INFODATA + (this.m_infoDataLength * 2), 2);
                checksum = this.CalculateCheckSum(str, true);
            }
            catch (Exception exception)
            {
                throw new FirmwareFileFormatException(exception);
            }
            if (checksum != this.m_checksum)
            {
                throw new IntelHexRecordChecksumException();
            }
            // Rebuilds the strings from the parsed fields, so RecordString is produced in
            // upper-case hex rather than copied from the file.
            this.UpdateRecord();
        }

        /// <summary>
        /// Reads length hex digits starting at index. Convert.ToUInt32 with base 16 throws on
        /// non-hex characters, and Substring throws when the range leaves the string.
        /// </summary>
        private uint ParseUInt(string record, int index, byte length)
        {
            return Convert.ToUInt32(record.Substring(index, length), 0x10);
        }

        /// <summary>
        /// Copies the first recordLength bytes into a new record at the same load offset, then
        /// shifts the rest down and moves this record's offset forward. For example, 20 bytes at
        /// 0x0100 with Remove(8) returns 8 bytes at 0x0100 and leaves 12 bytes at 0x0108.
        /// </summary>
        public IntelHexRecord Remove(byte recordLength)
        {
            if (!this.CanRemove(recordLength))
            {
                throw new Exception("Record cannot be removed.");
            }
            this.ClearRecordStrings();
            IntelHexRecord record = new IntelHexRecord();
            record.m_recordMark = this.m_recordMark;
            record.m_infoDataLength = recordLength;
            record.m_loadOffset = this.m_loadOffset;
            record.m_recordType = this.m_recordType;
            int index = 0;
            while (index < recordLength)
            {
                record.m_data[index] = this.m_data[index];
                index++;
            }
            int dataIndex = recordLength;
            while (dataIndex < this.m_infoDataLength)
            {
                this.m_data[dataIndex - recordLength] = this.m_data[dataIndex];
                dataIndex++;
            }
            this.m_infoDataLength = (byte) (this.m_infoDataLength - recordLength);
            this.m_loadOffset = (ushort) (this.m_loadOffset + recordLength);
            this.UpdateRecord();
            record.UpdateRecord();
            return record;
        }

        public override string ToString()
        {
            return this.m_recordString;
        }

        private string UInt16ToHex(ushort u)
        {
            return u.ToString("X4");
        }

        /// <summary>
        /// Recalculates m_checksum over the new header and data, then assembles the ':'-prefixed
        /// line. Load, Append and Remove all rely on this method to keep the text in step with the
        /// fields.
        /// </summary>
        private void UpdateRecord()
        {
            StringBuilder builder = new StringBuilder(0x20b);
            builder.Append(this.ByteToHex(this.m_infoDataLength));
            builder.Append(this.UInt16ToHex(this.m_loadOffset));
            builder.Append(this.ByteToHex((byte) this.m_recordType));
            this.m_headerString = builder.ToString();
            builder.Length = 0;
            for (int i = 0; i < this.m_infoDataLength; i++)
            {
                builder.Append(this.ByteToHex(this.m_data[i]));
            }
            this.m_infoDataString = builder.ToString();
            this.m_checksum = this.CalculateCheckSum(this.m_headerString + this.m_infoDataString, false);
            builder.Length = 0;
            builder.Append(this.ByteToHex(this.m_checksum));
            this.m_checksumString = builder.ToString();
            builder.Length = 0;
            builder.Append(RECORD_MARK);
            builder.Append(this.m_headerString);
            builder.Append(this.m_infoDataString);
            builder.Append(this.m_checksumString);
            this.m_recordString = builder.ToString();
        }

        public RecordFields Fields
        {
            get
            {
                return this.m_fields;
            }
        }

        public IntelHexFile.Format Format
        {
            get
            {
                return this.m_format;
            }
        }

        /// <summary>
        /// This is the line's size in the file, not the size of the possibly merged or split text
        /// that RecordSize reports.
        /// </summary>
        public override long FileSize
        {
            get
            {
                return this.m_fileSize;
            }
        }

        public long RecordSize
        {
            get
            {
                return this.RecordString.Length;
            }
        }

        public static char RecordMark
        {
            get
            {
                return RECORD_MARK;
            }
        }

        public static implicit operator string(IntelHexRecord record)
        {
            if (record == null)
            {
                throw new ArgumentNullException();
            }
            return record.RecordString;
        }

        public string ChecksumString
        {
            get
            {
                return this.m_checksumString;
            }
        }

        public string HeaderString
        {
            get
            {
                return this.m_headerString;
            }
        }

        public string InfoDataString
        {
            get
            {
                return this.m_infoDataString;
            }
        }

        public string RecordString
        {
            get
            {
                return this.m_recordString;
            }
        }

        /// <summary>
        /// Reads straight from the owning record, so the values change as Append or Remove modify
        /// it.
        /// </summary>
        public class RecordFields
        {
            private IntelHexRecord m_record;

            protected internal RecordFields(IntelHexRecord record)
            {
                this.m_record = record;
            }

            public byte CheckSum
            {
                get
                {
                    return this.m_record.m_checksum;
                }
            }

            public byte[] InfoData
            {
                get
                {
                    return null;
                }
            }

            public byte InfoDataLength
            {
                get
                {
                    return this.m_record.m_infoDataLength;
                }
            }

            public ushort LoadOffset
            {
                get
                {
                    return this.m_record.m_loadOffset;
                }
            }

            public IntelHexRecord.RecordType RecordType
            {
                get
                {
                    return this.m_record.m_recordType;
                }
            }

            public char RecordMark
            {
                get
                {
                    return this.m_record.m_recordMark;
                }
            }

            /// <summary>
            /// Valid only on type 4 records. The first two data bytes form a big-endian value; for
            /// example, 0x08 and 0x00 give 0x0800.
            /// </summary>
            public ushort UpperLinearBaseAddress
            {
                get
                {
                    if (this.m_record.m_recordType != IntelHexRecord.RecordType.ExtendedLinearAddress)
                    {
                        throw new FirmwareFileException(string.Format("Not a valid {0} record.", IntelHexRecord.RecordType.ExtendedLinearAddress));
                    }
                    byte[] data = this.m_record.m_data;
                    return (ushort) ((data[0] << 8) + data[1]);
                }
            }
        }

        public enum RecordType : byte
        {
            Data = 0,
            EOF = 1,
            ExtendedLinearAddress = 4,
            ExtendedSegmentAddress = 2,
            StartLinearAddress = 5,
            StartSegmentAddress = 3
        }
    }
}
