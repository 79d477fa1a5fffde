/*
 * Drives a bootloader over a serial port to send Intel HEX records. Each received byte goes
 * through OnRxChar, which stores it and signals manual-reset events; the sending methods wait on
 * those events through WaitForRx. UploadRecord sends a record as blocks via UploadBlocks and
 * UploadBlock, optionally waiting for a handshake byte per block and per record, and retries after
 * a Sync only when BootloaderVersion is 7 or higher. Serial errors arrive on a separate callback
 * and are stored in m_exception. SendText and UploadRecord rethrow that error through CheckError
 * until ClearError or Open clears it. Open copies Settings onto the port before opening it.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Runtime.CompilerServices;
using LORRIRIA;

namespace FirmwareUpdate
{
    public class FirmwarePort : IDisposable
    {
        /// <summary>
        /// Caps both the send attempts per record in UploadRecord and the maxAttempts argument of
        /// GetBootloaderVersion.
        /// </summary>
        private const int MAX_RECORD_ATTEMPTS = 5;
        /// <summary>
        /// Sent after a record when the settings' RecordTerminator flag is on.
        /// </summary>
        public const string RecordTerminator = "\r";

        private CustomPort m_port;
        private bool m_disposed;
        /// <summary>
        /// Only taken by OnRxChar around setting the error flag.
        /// </summary>
        private object m_dataLock = new object();
        /// <summary>
        /// Set by every received byte; GetBootloaderVersion and Sync reset it before each send and
        /// then read m_rxChar.
        /// </summary>
        private ManualResetEvent m_rxEvent;
        /// <summary>
        /// Set when the start character arrives; polled by CheckForStart and reset by ClearStart.
        /// </summary>
        private ManualResetEvent m_startEvent;
        /// <summary>
        /// Set when a reply ends a block or record: the transaction character, any byte when that
        /// character is '*', or '!'.
        /// </summary>
        private ManualResetEvent m_transactEvent;
        /// <summary>
        /// Set by a received '!' before m_transactEvent is signaled, so a waiter that wakes can
        /// read it; cleared before each block is written.
        /// </summary>
        private ThreadSafeFlag m_transactErrorFlag;
        /// <summary>
        /// Last byte received; written on the port's callback thread and read after one of the
        /// events fires.
        /// </summary>
        private byte m_rxChar;
        private Exception m_exception;
        private FirmwarePortSettings m_settings;
        /// <summary>
        /// Selects the record format in UploadRecord: below 7 the record goes out in parts; from 7
        /// it goes out as one string and failures are retried after Sync.
        /// </summary>
        private byte m_bootloaderVersion;
        /// <summary>
        /// Set on a framing error so that CheckForStart switches parity.
        /// </summary>
        private bool m_frameError;
        /// <summary>
        /// While false, parity errors from the port are ignored.
        /// </summary>
        private bool m_checkParity;

        private char m_startChar = ':';
        /// <summary>
        /// Replaced from the settings by each UploadRecord call.
        /// </summary>
        private char m_transactChar = '?';

        /// <summary>
        /// Staging buffer for UploadBlocks; BlockSize must not exceed its 256 bytes.
        /// </summary>
        private byte[] m_txbuffer = new byte[256];

        public FirmwarePort(CustomPort port)
        {
            if (port == null)
                throw new ArgumentNullException();

            m_port = port;

            // The three events start signaled, so a wait before the first Reset succeeds at once;
            // CheckForStart returns true until ClearStart has been called.
            m_rxEvent = new ManualResetEvent(true);
            m_startEvent = new ManualResetEvent(true);
            m_transactEvent = new ManualResetEvent(true);
            m_transactErrorFlag = new ThreadSafeFlag(false);

            // Parity None here overrides the Even default that FirmwarePortSettings starts with.
            m_settings = new FirmwarePortSettings();
            m_settings.AbortOnError = false;
            m_settings.BaudRate = BaudRate.Baud_19200;
            m_settings.Parity = Parity.None;
            m_settings.DataBits = DataBits.Eight;
            m_settings.StopBits = StopBits.One;

            AttachPort();
        }

        /// <summary>
        /// Runs Dispose, which suppresses further finalization once it completes.
        /// </summary>
        ~FirmwarePort()
        {
            Dispose();
        }

        #region IDisposable Members

        public virtual void Dispose()
        {
            if (m_disposed)
                return;

            if (m_port != null)
                m_port.Dispose();

            m_port = null;
            m_startEvent.Close();
            m_rxEvent.Close();
            m_transactEvent.Close();
            m_disposed = true;
            GC.SuppressFinalize(this);
        }
        #endregion

        private void AttachPort()
        {
            m_port.DataReceived += new SerialDataReceivedEventHandler(OnPort_DataReceived);
            m_port.ErrorReceived += new SerialErrorReceivedEventHandler(OnPort_ErrorReceived);

            m_port.PinChanged += new SerialPinChangedEventHandler(OnPort_PinChanged);
            // A threshold of 1 makes DataReceived fire as soon as a single byte is pending.
            m_port.ReceivedBytesThreshold = 1;
            m_port.ReadTimeout = 0;   //ms
            m_port.WriteTimeout = 5000; //ms
        }

        private void CheckError()
        {
            if (m_exception != null)
                throw m_exception;
        }

        private void ThrowException(string message)
        {
            throw new FirmwarePortException(message);
        }

        private void UploadBlock(byte[] bytes, int bytesToSend, ConfigurationFile.ExtendedAddressSettings settings)
        {
            // Zero or negative counts send nothing and skip both the handshake and the delay.
            if (bytesToSend <= 0)
                return;

            // Pending input is dropped, and the event and error flag are reset, before writing, so
            // only a reply to this block can satisfy the wait below.
            if (m_port.BytesToRead > 0)
                m_port.DiscardInBuffer();
            m_transactEvent.Reset();
            m_transactErrorFlag.Clear();
            m_port.Write(bytes, 0, bytesToSend);

            if (settings.BlockHandshake)
            {
                // A timeout or a '!' reply raises FirmwarePortException, which UploadRecord
                // catches for its retry logic.
                if (!WaitForRx(m_transactEvent, (int)settings.HandshakeTimeout))
                    ThrowException("No Response from Control.");

                if (m_transactErrorFlag.IsSet)
                    ThrowException("Communication Error.");
            }

            if (settings.BlockDelay > 0)
                Delay(settings.BlockDelay);
        }

        /// <summary>
        /// Splits the ASCII bytes of section into chunks of at most BlockSize and sends each with
        /// UploadBlock. For example, 10 characters with BlockSize 4 go out as blocks of 4, 4 and 2.
        /// An empty section sends nothing.
        /// </summary>
        private void UploadBlocks(string section, ConfigurationFile.ExtendedAddressSettings settings)
        {
            int index = 0;
            byte[] sectionBytes = Encoding.ASCII.GetBytes(section);
            while (index < sectionBytes.Length)
            {
                int blockLength = sectionBytes.Length - index;
                if (blockLength > settings.BlockSize)
                    blockLength = settings.BlockSize;
                for (int i = 0, j = index; i < blockLength; i++, j++)
                    m_txbuffer[i] = sectionBytes[j];
                UploadBlock(m_txbuffer, blockLength, settings);
                index += blockLength;
            }

            if (Program.DebugMode)
            {
                string message = string.Format("Data Sent: {0}", section);
                Program.MainForm.AddDebugMessage(message);
            }
        }

        /// <summary>
        /// Hook called at the end of Open, after the port is open; it does nothing here.
        /// </summary>
        protected virtual void OnAfterOpen()
        {
        }

        /// <summary>
        /// Order matters here. Every byte first updates m_rxChar and m_rxEvent. The start character
        /// is then handled on its own, so it never completes a transaction. '!' is checked before
        /// the transaction character, so it always counts as an error.
        /// </summary>
        protected virtual void OnRxChar(byte ch)
        {
            if (Program.DebugMode)
            {
                string message = string.Format("Data Received: {0}", ch.ToString());
                Program.MainForm.AddDebugMessage(message);
            }

            m_rxChar = ch;
            m_rxEvent.Set();

            if (ch == Convert.ToByte(m_startChar))
            {
                m_startEvent.Set();
                return;
            }

            if (ch == '!')
            {
                lock (m_dataLock)
                {
                    m_transactErrorFlag.Set();
                }
                m_transactEvent.Set();
                return;
            }

            // With '*' as the transaction character, any byte that is neither the start character
            // nor '!' ends the transaction.
            if (m_transactChar == '*')
            {
                m_transactEvent.Set();
                return;
            }

            if (ch == Convert.ToByte(m_transactChar))
            {
                m_transactEvent.Set();
                return;
            }
        }

        private void OnPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Reads until no bytes are pending and hands each byte to OnRxChar in arrival order.
            while (m_port.BytesToRead > 0)
            {
                byte ch = Convert.ToByte(m_port.ReadByte());
                OnRxChar(ch);
            }
        }

        /// <summary>
        /// Waits for one of the receive events. Mono never raises DataReceived, so there the wait
        /// also reads whatever has arrived, as OnPort_DataReceived does on Windows.
        /// </summary>
        private bool WaitForRx(WaitHandle handle, int timeout)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return handle.WaitOne(timeout);

            StopWatchTimer timer = new StopWatchTimer();
            timer.Start();
            // Each pass waits 1 ms. It then either reads pending bytes, which may set the event,
            // or returns false once the elapsed time reaches timeout. A pass that reads bytes
            // skips the timeout check, so steadily arriving data keeps the wait going.
            while (!handle.WaitOne(1))
            {
                if (m_port.BytesToRead > 0)
                    OnPort_DataReceived(this, null);
                else if (timer.MilliSeconds >= timeout)
                    return false;
            }
            return true;
        }

        private void OnPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            if (Program.DebugMode)
            {
                string message = string.Format("Error Received: {0}", e.Error);
                Program.MainForm.AddDebugMessage(message);
            }

            switch (e.Error)
            {
                case SerialError.RxParity:
                    // Parity errors are recorded only while CheckParity is on.
                    if (!m_checkParity)
                        return;
                    break;
                case SerialError.Frame:
                    // Framing errors also fall through to store the exception, which CheckForStart
                    // clears after switching parity.
                    m_frameError = true;
                    break;
            }

            string s = string.Format("Firmware Update Port Error ({0})", e.Error);
            // Stored rather than thrown because this runs on the port's callback thread; the next
            // SendText or UploadRecord rethrows it.
            m_exception = new Exception(s);
        }

        private void OnPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            if (Program.DebugMode)
            {
                string message = string.Format("Pin Changed: {0}", e.PinChange);
                Program.MainForm.AddDebugMessage(message);
            }
        }

        /// <summary>
        /// Waits 1 ms for the start character. If it has arrived while a framing error is recorded,
        /// the port is reopened with the other parity (None becomes Even, Even becomes None) and
        /// the stored error is cleared. Any other parity is left unchanged.
        /// </summary>
        public bool CheckForStart()
        {
            bool rtn = WaitForRx(m_startEvent, 1);
            if (rtn && m_frameError)
            {
                switch (m_port.Parity)
                {
                    case Parity.None:
                        m_port.Close();
                        m_port.Parity = Parity.Even;
                        m_port.Open();
                        break;
                    case Parity.Even:
                        m_port.Close();
                        m_port.Parity = Parity.None;
                        m_port.Open();
                        break;
                }

                ClearError();
                m_frameError = false;
            }
            return rtn;
        }

        public void ClearError()
        {
            m_exception = null;
        }

        public void ClearStart()
        {
            // Drops unread input along with the start signal, so a later CheckForStart needs a
            // newly received start character.
            m_port.DiscardInBuffer();
            m_startEvent.Reset();
        }

        public void Close()
        {
            // Any exception from closing is swallowed.
            try
            {
                if (m_port.IsOpen)
                    m_port.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends 'V' and accepts a version only when two valid replies in a row agree. The start
        /// character is not a valid reply, and a timeout leaves the previous reply in place.
        /// maxAttempts is capped at MAX_RECORD_ATTEMPTS and there are maxAttempts + 1 sends, so the
        /// default 3 gives 4 sends; replies 6, 7, 7 return 7 on the third send. Returns 0 when no
        /// pair matches, which is always the case when maxAttempts is 0.
        /// </summary>
        public byte GetBootloaderVersion(byte maxAttempts = 3, int responseTimeout = 500)
        {
            byte version = 0;
            byte[] txBytes = Encoding.ASCII.GetBytes("V");

            // Clear responses
            m_port.DiscardInBuffer();

            // Double check
            if (maxAttempts > MAX_RECORD_ATTEMPTS)
                maxAttempts = MAX_RECORD_ATTEMPTS;
            // The timeout is clamped to 0..1000 ms.
            if (responseTimeout < 0)
                responseTimeout = 0;
            if (responseTimeout > 1000)
                responseTimeout = 1000;

            // Send
            int retry = maxAttempts + 1;
            int validResponses = 0;
            while (retry-- > 0)
            {
                m_rxEvent.Reset();
                if (m_port.BytesToRead > 0)
                    m_port.DiscardInBuffer();
                m_port.Write(txBytes, 0, 1);
                if (WaitForRx(m_rxEvent, responseTimeout))
                {
                    if (m_rxChar != Convert.ToByte(m_startChar))
                    {
                        validResponses++;
                        if (validResponses == 1)
                        {
                            version = m_rxChar;
                        }
                        else
                        {
                            // Each valid reply after the first is compared only with the one
                            // before it; a mismatch replaces the stored value and the loop keeps
                            // trying.
                            if (version == m_rxChar)
                                return version;
                            else
                                version = m_rxChar;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Tests a port by opening a separate SerialPort on it; any exception gives false.
        /// </summary>
        public static bool IsPortAvailable(string portname)
        {
            bool rtn = false;
            SerialPort port = null;
            try
            {
                port = new SerialPort();
                port.PortName = portname;
                port.Open();
                rtn = port.IsOpen;
                if (port.IsOpen)
                    port.Close();
            }
            catch (Exception)
            {
                rtn = false;
            }
            // The temporary port is disposed on both the success and the failure path.
            if (port != null)
                port.Dispose();

            return rtn;
        }

        public void Open()
        {
            // Closing first lets Open be called on a port that is already open.
            Close();
            ClearError();

            // Settings are copied to the port only here, so later changes to Settings take effect
            // at the next Open.
            m_port.BaudRate = m_settings.BaudRate;
            m_port.DataBits = m_settings.DataBits;
            m_port.Parity = m_settings.Parity;
            m_port.StopBits = m_settings.StopBits;

            // Flow control stays off unless Program.UseRtsCts, set by the /rtscts switch, is on.
            m_port.Handshake = Handshake.None;
            if (Program.UseRtsCts)
            {
                // RTS first: .NET's SerialPort refuses RtsEnable while Handshake is RequestToSend.
                m_port.RTS = true;
                m_port.Handshake = Handshake.RTS;
            }

            m_port.Open();
            OnAfterOpen();
        }

        public void SendText(string text)
        {
            if (text == null)
                throw new ArgumentNullException();

            // A stored port error is rethrown before anything is sent, even for empty text.
            CheckError();

            if (text.Length < 1)
                return;

            byte[] bytes = Encoding.ASCII.GetBytes(text);
            m_port.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Sends '&lt;' up to five times and returns true as soon as the byte held after a wait is
        /// '&gt;'. Input is discarded before each send. A negative timeout becomes 500 ms and one
        /// above 1000 becomes 1000.
        /// </summary>
        public bool Sync(int timeout = 500)
        {
            if (timeout < 0)
                timeout = 500;
            if (timeout > 1000)
                timeout = 1000;
            byte[] txBytes = Encoding.ASCII.GetBytes("<");

            for (int i = 0; i < 5; i++)
            {
                m_rxEvent.Reset();
                m_port.DiscardInBuffer();
                m_port.Write(txBytes, 0, 1);

                bool signaled = WaitForRx(m_rxEvent, timeout);
                if (signaled && m_rxChar == Convert.ToByte('>'))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Sends one Intel HEX record with up to MAX_RECORD_ATTEMPTS attempts. A
        /// FirmwarePortException from sending or from a handshake is rethrown at once when
        /// BootloaderVersion is below 7. From version 7 the port is resynchronized with Sync and
        /// the record is resent, and the error is rethrown when Sync fails or the last attempt
        /// fails. Other exceptions, such as a stored port error rethrown by CheckError, are not
        /// caught.
        /// </summary>
        public void UploadRecord(IntelHexRecord record, ConfigurationFile.ExtendedAddressSettings settings)
        {
            if (record == null)
                throw new ArgumentNullException();

            if (settings == null)
                throw new ArgumentNullException();

            CheckError();

            // The first character is dropped because the record mark is sent separately through
            // SendText; the rest must be hex text that pairs into bytes.
            string recordString = record.RecordString.Substring(1);
            if ((recordString.Length & 1) != 0)
                throw new ArgumentException("Hex Record length (excluding ':') must be a multiple of 2.");

            if ((settings.BlockSize & 1) != 0)
                throw new ArgumentException("Block size must be a multiple of 2.");

            bool rtn = false;
            int attempts = 0;
            m_transactChar = settings.TransactChar;

            while (!rtn && attempts < MAX_RECORD_ATTEMPTS)
            {
                bool isEOF = false;
                attempts++;
                try
                {
                    SendText(IntelHexRecord.RecordMark.ToString());

                    // Older bootloaders get header, data and checksum as separate sections, with
                    // ChecksumDelay before the checksum; version 7 and up get the whole string in
                    // one pass.
                    if (m_bootloaderVersion < 7)
                    {
                        UploadBlocks(record.HeaderString, settings);
                        UploadBlocks(record.InfoDataString, settings);
                        Delay(settings.ChecksumDelay);
                        UploadBlocks(record.ChecksumString, settings);
                        if (settings.RecordTerminator)
                            UploadBlocks(RecordTerminator, settings);
                    }
                    else
                    {
                        // A missing record handshake is tolerated only for the EOF record; see
                        // below.
                        if (record.Fields.RecordType == IntelHexRecord.RecordType.EOF)
                            isEOF = true;
                        UploadBlocks(recordString, settings);
                        if (settings.RecordTerminator)
                            UploadBlocks(RecordTerminator, settings);
                    }

                    if (settings.RecordHandshake)
                    {
                        // The transaction event was last reset by the final block written, so this
                        // waits for the reply to that block. On a timeout, the EOF record still
                        // counts as sent.
                        if (!WaitForRx(m_transactEvent, (int)settings.HandshakeTimeout))
                        {
                            if (!isEOF)
                                ThrowException("No Response from Control.");
                        }
                        else
                        {
                            // Read after the event fired; OnRxChar sets the flag before signaling.
                            bool transactErrors = m_transactErrorFlag.IsSet;

                            if (transactErrors)
                                ThrowException("Communication Error.");
                        }
                    }

                    if (settings.RecordDelay > 0)
                        Delay(settings.RecordDelay);

                    rtn = true;
                }
                catch (FirmwarePortException ex)
                {
                    if (attempts >= MAX_RECORD_ATTEMPTS)
                        ThrowException(ex.Message);

                    // Only bootloader 7 and up are retried, and only after a successful Sync;
                    // older versions fail on the first error.
                    if (m_bootloaderVersion >= 7)
                    {
                        if (!Sync())
                            ThrowException(ex.Message);
                    }
                    else
                    {
                        ThrowException(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// GetBootloaderVersion does not store its result here. The default 0 selects the older
        /// record format.
        /// </summary>
        public byte BootloaderVersion
        {
            get { return m_bootloaderVersion; }
            set { m_bootloaderVersion = value; }
        }

        public bool IsOpen
        {
            get { return m_port.IsOpen; }
        }

        public string ErrorMessage
        {
            get
            {
                // Returns an empty string when no error is stored.
                if (m_exception != null)
                    return m_exception.Message;
                else
                    return "";
            }
        }

        public bool HasError
        {
            get
            {
                return (m_exception != null);
            }
        }

        public FirmwarePortSettings Settings
        {
            // Returns the live instance, so changes made through it are applied by the next Open.
            get { return m_settings; }
        }

        public bool CheckParity
        {
            get { return m_checkParity; }
            set { m_checkParity = value; }
        }

        public string PortName
        {
            get { return m_port.PortName; }
        }

        /// <summary>
        /// Busy-waits on the calling thread until StopWatchTimer reports the requested
        /// milliseconds; 0 returns at once.
        /// </summary>
        public void Delay(int milliseconds)
        {
            if (milliseconds == 0)
                return;
            StopWatchTimer timer = new StopWatchTimer();
            try
            {
                timer.Start();
                while (timer.MilliSeconds < milliseconds) ;
            }
            finally
            {
                timer.Stop();
            }
        }
    }
}
