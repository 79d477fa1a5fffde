/*
 * Reads Intel HEX text through an ASCII StreamReader laid over the base stream and hands out
 * records of a set data length. ReadNextRecord keeps a current record and one look-ahead record.
 * Consecutive data records whose addresses run on are merged into the current one, then chunks of
 * RecordDataLength bytes are split off its front. Anything that cannot be split, such as a shorter
 * remainder or a non-data record, is returned whole, and returning the end-of-file record sets
 * EOF.
 */
namespace FirmwareUpdate
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Text;

    public class IntelHexFile : FirmwareFile
    {
        private IntelHexFile.Format m_format;
        private StreamReader m_stream;
        private IntelHexRecord m_record;
        private IntelHexRecord m_nextRecord;
        /// <summary>
        /// This is the number of data bytes each returned data record carries when enough merged
        /// data is available; it defaults to 8.
        /// </summary>
        private byte m_recordDataLength;
        private const string FILE_TITLE = "Intel Hex File";
        private const string FILE_EXTENSION = "hex";

        protected IntelHexFile(IntelHexFile.Format format, string filepath) : base(filepath)
        {
            this.m_recordDataLength = 8;
            this.m_format = format;
            this.m_stream = new StreamReader(this.Stream, Encoding.ASCII);
            this.m_record = null;
            this.m_nextRecord = null;
        }

        protected IntelHexFile(IntelHexFile.Format format, Stream stream) : base(stream)
        {
            this.m_recordDataLength = 8;
            this.m_format = format;
            this.m_stream = new StreamReader(this.Stream, Encoding.ASCII);
            this.m_record = null;
            this.m_nextRecord = null;
        }

        ~IntelHexFile()
        {
            this.DoFinalize();
        }

        /// <summary>
        /// This hides FirmwareFile.Close rather than overriding it. It closes the StreamReader
        /// first, then the base stream.
        /// </summary>
        public void Close()
        {
            if (this.m_stream != null)
            {
                this.m_stream.Close();
            }
            base.Close();
        }

        public override void Dispose()
        {
            base.Dispose();
            this.DoFinalize();
            GC.SuppressFinalize(this);
        }

        private void DoFinalize()
        {
            this.Close();
        }

        /// <summary>
        /// Example with the default chunk of 8: two 16-byte data lines at 0x0000 and 0x0010 merge
        /// into 32 bytes. Successive calls then return 8-byte records at 0x0000, 0x0008, 0x0010 and
        /// 0x0018, and each call may read further lines as look-ahead.
        /// </summary>
        protected override FirmwareFileRecord ReadNextRecord()
        {
            if (this.m_record == null)
            {
                if (this.m_nextRecord == null)
                {
                    this.m_record = new IntelHexRecord(this);
                }
                else
                {
                    this.m_record = this.m_nextRecord;
                    this.m_nextRecord = null;
                }
            }
            // An EOF record is never merged, and no line is read past it.
            if (this.m_record.Fields.RecordType != IntelHexRecord.RecordType.EOF)
            {
                if (this.m_nextRecord == null)
                {
                    this.m_nextRecord = new IntelHexRecord(this);
                }
                // Each appended line is replaced by reading another, so after the loop
                // m_nextRecord holds the first line that does not continue the current data.
                while (this.m_record.CanAppend(this.m_nextRecord))
                {
                    this.m_record.Append(this.m_nextRecord);
                    this.m_nextRecord = new IntelHexRecord(this);
                }
            }
            IntelHexRecord record = null;
            // CanRemove fails for non-data records and for records holding fewer bytes than the
            // chunk size. In that case the whole current record is returned, and the next call
            // starts from the look-ahead.
            if (this.m_record.CanRemove(this.m_recordDataLength))
            {
                record = this.m_record.Remove(this.m_recordDataLength);
            }
            else
            {
                record = this.m_record;
                this.m_record = null;
            }
            if (record.Fields.RecordType == IntelHexRecord.RecordType.EOF)
            {
                this.SetEOF();
            }
            return record;
        }

        public IntelHexFile.Format FileFormat
        {
            get
            {
                return this.m_format;
            }
        }

        public byte RecordDataLength
        {
            get
            {
                return this.m_recordDataLength;
            }
            // A byte cannot be negative, so only 0 is raised to 1.
            set
            {
                if (value < 1)
                {
                    value = 1;
                }
                this.m_recordDataLength = value;
            }
        }

        public static string DotFileExtension
        {
            get
            {
                return string.Format(".{0}", FILE_EXTENSION);
            }
        }

        public static string FileExtension
        {
            get
            {
                return FILE_EXTENSION;
            }
        }

        /// <summary>
        /// Builds a file-dialog filter in the description|pattern form: "Intel Hex Files
        /// (*.hex)|*.hex".
        /// </summary>
        public static string FileFilter
        {
            get
            {
                return string.Format("{0}s (*.{1})|*.{1}", FILE_TITLE, FILE_EXTENSION);
            }
        }

        public static string FileTitle
        {
            get
            {
                return FILE_TITLE;
            }
        }

        /// <summary>
        /// Lets IntelHexRecord pass the file straight to its Load(StreamReader), so every record
        /// reads from the one reader the file owns.
        /// </summary>
        public static implicit operator StreamReader(IntelHexFile file)
        {
            if (file == null)
            {
                throw new ArgumentNullException();
            }
            return file.m_stream;
        }

        /// <summary>
        /// The underlying values equal the bit widths named in the descriptions.
        /// </summary>
        public enum Format : byte
        {
            [Description("8-bit")]
            Hex8Bit = 8,
            [Description("16-bit")]
            Hex16Bit = 0x10,
            [Description("32-bit")]
            Hex32Bit = 0x20
        }
    }
}
