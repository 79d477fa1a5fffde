/*
 * Reads a firmware image record by record from a stream. A subclass supplies ReadNextRecord and
 * calls SetEOF when it reaches the final record, after which Read returns null. Position is a
 * counter that callers advance through IncrementPosition, not the stream's own position, while
 * Length comes from the underlying stream. Dispose and the finalizer both close the stream,
 * including one that was handed to the constructor.
 */
namespace FirmwareUpdate
{
    using System;
    using System.IO;

    public abstract class FirmwareFile : IDisposable
    {
        private Stream m_stream;
        private long m_position;
        private bool m_eof;

        public FirmwareFile(string filepath)
        {
            if (filepath == null)
            {
                throw new ArgumentNullException();
            }
            // The file is opened read-only with FileShare.Read, so other readers can open the same
            // image at the same time.
            this.m_stream = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.Read);
            this.m_position = 0L;
            this.m_eof = false;
        }

        public FirmwareFile(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException();
            }
            this.m_stream = stream;
            this.m_position = 0L;
            this.m_eof = false;
        }

        ~FirmwareFile()
        {
            this.DoFinalize();
        }

        public virtual void Dispose()
        {
            this.DoFinalize();
            GC.SuppressFinalize(this);
        }

        private void DoFinalize()
        {
            this.Close();
        }

        protected void Close()
        {
            if (this.m_stream != null)
            {
                this.m_stream.Close();
            }
        }

        /// <summary>
        /// This is the only place m_position changes; IntelHexRecord adds each line's length plus
        /// two.
        /// </summary>
        public void IncrementPosition(long increment)
        {
            this.m_position += increment;
        }

        /// <summary>
        /// Once a subclass has called SetEOF, further calls return null without touching the
        /// stream.
        /// </summary>
        public FirmwareFileRecord Read()
        {
            if (this.EOF)
            {
                return null;
            }
            return this.ReadNextRecord();
        }

        protected abstract FirmwareFileRecord ReadNextRecord();
        protected void SetEOF()
        {
            this.m_eof = true;
        }

        public bool EOF
        {
            get
            {
                return this.m_eof;
            }
        }

        public long Length
        {
            get
            {
                return this.m_stream.Length;
            }
        }

        public long Position
        {
            get
            {
                return this.m_position;
            }
        }

        protected Stream Stream
        {
            get
            {
                return this.m_stream;
            }
        }
    }
}
