/*
 * Holds serial line settings as a mutable object that can be copied. Both constructors start from
 * the defaults in Initialize, and the copy constructor, Copy and Load then overwrite every field
 * from another instance. The buffer size setters clamp to a minimum of 100.
 */
using System;
using System.Linq;

namespace FirmwareUpdate
{
    public class FirmwarePortSettings
    {
        private int MIN_RX_BUFFER = 100;
        private int MIN_TX_BUFFER = 100;

        private BaudRate m_baudRate;
        private DataBits m_dataBits;
        private Parity m_parity;
        private StopBits m_stopBits;
        private Handshake m_handshake;
        private int m_readBufferSizeSize;
        private int m_writeBufferSize;
        private bool m_abortOnError;

        public FirmwarePortSettings()
        {
            Initialize();
        }

        public FirmwarePortSettings(FirmwarePortSettings settings)
        {
            Initialize();
            Load(settings);
        }

        public FirmwarePortSettings Copy()
        {
            return new FirmwarePortSettings(this);
        }

        /// <summary>
        /// Defaults are 19200 baud, eight data bits, even parity, one stop bit and 100-byte
        /// buffers. Handshake is not set here and keeps its enum default.
        /// </summary>
        private void Initialize()
        {
            m_baudRate = BaudRate.Baud_19200;
            m_dataBits = DataBits.Eight;
            m_parity = Parity.Even;
            m_stopBits = StopBits.One;
            m_readBufferSizeSize = MIN_RX_BUFFER;
            m_writeBufferSize = MIN_TX_BUFFER;
            m_abortOnError = false;
        }

        /// <summary>
        /// Copies each of the eight fields, Handshake included; all are value types, so the two
        /// instances share no state afterwards.
        /// </summary>
        public void Load(FirmwarePortSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException();
            m_baudRate = settings.m_baudRate;
            m_dataBits = settings.m_dataBits;
            m_parity = settings.m_parity;
            m_stopBits = settings.m_stopBits;
            m_handshake = settings.m_handshake;
            m_readBufferSizeSize = settings.m_readBufferSizeSize;
            m_writeBufferSize = settings.m_writeBufferSize;
            m_abortOnError = settings.m_abortOnError;
        }

        public bool AbortOnError
        {
            get { return m_abortOnError; }
            set { m_abortOnError = value; }
        }

        public BaudRate BaudRate
        {
            get { return m_baudRate; }
            set { m_baudRate = value; }
        }

        public DataBits DataBits
        {
            get { return m_dataBits; }
            set { m_dataBits = value; }
        }

        public Handshake Handshake
        {
            get { return m_handshake; }
            set { m_handshake = value; }
        }

        public Parity Parity
        {
            get { return m_parity; }
            set { m_parity = value; }
        }

        public StopBits StopBits
        {
            get { return m_stopBits; }
            set { m_stopBits = value; }
        }

        public int ReadBufferSizeSize
        {
            get { return m_readBufferSizeSize; }
            // Values below 100 become 100: for example, 50 stores 100, while 4096 is kept.
            set { m_readBufferSizeSize = Math.Max(MIN_RX_BUFFER, value); }
        }

        public int WriteBufferSize
        {
            get { return m_writeBufferSize; }
            set { m_writeBufferSize = Math.Max(MIN_TX_BUFFER, value); }
        }
    }
}
