/*
 * Drives a request/response protocol over a serial port using three background threads linked by
 * queues. A frame thread reads raw bytes and drops everything until a start byte ('>', 'A' or
 * 'N'). It then collects bytes up to a carriage return and queues each complete frame. A message
 * thread parses those frames, hands 'A' and 'N' replies to the one shared Transaction, and queues
 * '>' frames as incoming requests. A transmit thread takes queued requests by priority, sends each
 * through SendAndWait with retries and reports the outcome to the request's IN2ResponseHandler;
 * Open must be called first, and Close or Dispose stop the threads.
 */
namespace LORRIRIA.N2
{
    using System;

    using System.IO.Ports;
    using LORRIRIA.N2;
    using Threading = System.Threading;

    /// <summary>
    /// Owns the SerialPort, the three worker threads and the queues between them; Dispose, or the
    /// finalizer, releases them.
    /// </summary>
    public sealed class N2Port : IDisposable
    {
        #region Constants
        /// <summary>
        /// Milliseconds each Stop method waits for an aborted thread to end before dropping its
        /// reference anyway.
        /// </summary>
        private const int AbortThreadJoinTimeout = 250;

        /// <summary>
        /// Timeouts are in milliseconds; Send and SendAndWait raise any smaller timeout to
        /// MinResponseTimeout.
        /// </summary>
        public const ushort MinResponseTimeout = 10;
        public const ushort DefaultResponseTimeout = 500;
        /// <summary>
        /// A request is sent up to retries + 1 times, so the default of 3 gives four attempts
        /// before OnTimeout.
        /// </summary>
        public const byte DefaultRequestRetries = 3;
        #endregion

        #region Internal Data Types
        /// <summary>
        /// States of RxFrameThread: Initialize waits for the line to fall quiet, Idle hunts for a
        /// start byte, Receiving collects up to the carriage return, and Error pauses before
        /// returning to Idle.
        /// </summary>
        private enum RxFrameState
        {
            Initialize,
            Idle,
            Receiving,
            Error,
        }

        /// <summary>
        /// States of TxMessageThread; Send keeps one dequeued request across loop passes until it
        /// is answered or its attempts run out.
        /// </summary>
        private enum TxMessageState
        {
            Initialize,
            Idle,
            Send,           
        }
        #endregion

        #region Fields
        private bool m_disposed = false;

        private String m_portName = "COM1";
        private SerialPort m_port = null;

        /// <summary>
        /// First bytes that open a frame ('&gt;' request, 'A' response, 'N' error) and the carriage
        /// return that ends it.
        /// </summary>
        private const Byte ASCII_GT = (Byte)'>';
        private const Byte ASCII_A = (Byte)'A';
        private const Byte ASCII_N = (Byte)'N';
        private const Byte ASCII_CR = (Byte)13;

        /// <summary>
        /// Capacity of each inter-thread queue; the frame queue drops new frames once it holds this
        /// many.
        /// </summary>
        private const int RxMessageQueueLength = 10;
        private const int TxMessageQueueLength = 10;

        /// <summary>
        /// Set by the DataReceived handler to wake RxFrameThread; that thread resets it after each
        /// wait.
        /// </summary>
        private Threading.ManualResetEvent m_rxEvent = new Threading.ManualResetEvent(false);

        private Threading.Thread m_rxFrameThread = null;
        /// <summary>
        /// Seconds, compared with the frame timer, of silence that ends the initial resync and of
        /// gap between bytes that aborts a partly received frame.
        /// </summary>
        private Double m_rxFrameTimeout = 0.5;
        /// <summary>
        /// Complete frames, each copied into its own array, passed from RxFrameThread to
        /// RxMessageThread.
        /// </summary>
        private ThreadSafeQueue<Byte[]> m_rxFrameQueue = new ThreadSafeQueue<byte[]>(RxMessageQueueLength);

        private Threading.Thread m_rxMessageThread = null;
        /// <summary>
        /// Requests received from the other side ('&gt;' frames) after RxMessageThread has parsed
        /// them.
        /// </summary>
        private ThreadSafeQueue<RequestMessage> m_rxRequestQueue = new ThreadSafeQueue<RequestMessage>(RxMessageQueueLength);

        private Threading.Thread m_txMessageThread = null;
        /// <summary>
        /// One outgoing queue per N2RequestPriority value, filled by Send and drained by
        /// TxMessageThread and ClearRequests.
        /// </summary>
        private System.Collections.Generic.Dictionary<N2RequestPriority, ThreadSafeQueue<TxRequestQueueItem>> m_txRequestQueues = new System.Collections.Generic.Dictionary<N2RequestPriority, ThreadSafeQueue<TxRequestQueueItem>>();

        /// <summary>
        /// The single outstanding request and its reply, shared by SendAndWait and RxMessageThread.
        /// </summary>
        private Transaction m_transaction = new Transaction();
        #endregion


        #region Construction/Destruction
        /// <summary>
        /// Creates the port closed, with fixed line settings; the port name is applied only in
        /// Open.
        /// </summary>
        public N2Port()
        {
            CreatePort();
            // Every enum value gets a queue, so m_txRequestQueues[priority] finds a queue for any
            // defined priority.
            foreach (var value in Enum.GetValues(typeof(N2RequestPriority)))
            {
                N2RequestPriority priority = (N2RequestPriority)value;
                m_txRequestQueues[priority] = new ThreadSafeQueue<TxRequestQueueItem>(TxMessageQueueLength);
            }
        }

        /// <summary>
        /// Runs only if Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~N2Port()
        {
            Dispose();
        }
        #endregion

        #region IDisposable Interface
        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Repeated calls return at once. Unlike Close, it does not clear the request queues, so no
        /// OnRequestCancelled callbacks are made.
        /// </summary>
        public void Dispose()
        {
            if (m_disposed)
                return;

            // Threads are stopped before the port is destroyed so none is left reading a disposed
            // SerialPort.
            StopRxFrameThread();
            StopRxMessageThread();
            StopTxMessageThread();
            DestroyPort();

            // Closed only after the frame thread that waits on it has been stopped.
            m_rxEvent.Close();

            m_disposed = true;
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Port Management
        /// <summary>
        /// Copies the first length bytes because the caller reuses its buffer for the next frame.
        /// When the queue already holds RxMessageQueueLength frames, the new frame is dropped
        /// without notice.
        /// </summary>
        private void EnqueueRxMessage(ref Byte[] message, int length)
        {
            if (m_rxFrameQueue.Count < RxMessageQueueLength)
            {
                Byte[] data = new byte[length];
                for (int i = 0; i < length; ++i)
                    data[i] = message[i];
                m_rxFrameQueue.Enqueue(data);
            }
        }

        /// <summary>
        /// Replaces any existing port with a new closed one set to 9600 baud, 8 data bits, no
        /// parity, one stop bit and no flow control, and wires its events.
        /// </summary>
        private void CreatePort()
        {
            DestroyPort();

            m_port = new SerialPort();

            m_port.BaudRate = 9600;
            m_port.DataBits = 8;
            m_port.Parity = Parity.None;
            m_port.StopBits = StopBits.One;
            // RTS and DTR are held asserted while the port is open.
            m_port.RtsEnable = true;
            m_port.DtrEnable = true;
            m_port.Handshake = Handshake.None;
            m_port.ReadBufferSize = 512;
            m_port.WriteBufferSize = 1024;
            // Read and write calls give up after 1000 ms with a TimeoutException; a write timeout
            // inside SendAndWait reaches TxMessageThread's catch and uses up an attempt.
            m_port.ReadTimeout = 1000;
            m_port.WriteTimeout = 1000;

            // Mono lacks these two setters (NotImplementedException); there they are skipped.
            try { m_port.ParityReplace = (Byte)0x00; } catch (NotImplementedException) { }
            try { m_port.ReceivedBytesThreshold = 1; } catch (NotImplementedException) { }

            // DataReceived is what wakes the frame thread; the ErrorReceived and PinChanged
            // handlers take no action.
            m_port.DataReceived += new SerialDataReceivedEventHandler(OnPort_DataReceived);
            m_port.ErrorReceived += new SerialErrorReceivedEventHandler(OnPort_ErrorReceived);
            m_port.PinChanged += new SerialPinChangedEventHandler(OnPort_PinChanged);
        }

        /// <summary>
        /// Closes, unhooks and disposes the port, leaving m_port null; does nothing when there is
        /// no port.
        /// </summary>
        private void DestroyPort()
        {
            if (m_port == null)
                return;

            if (m_port.IsOpen)
                m_port.Close();

            m_port.DataReceived -= new SerialDataReceivedEventHandler(OnPort_DataReceived);
            m_port.ErrorReceived -= new SerialErrorReceivedEventHandler(OnPort_ErrorReceived);
            m_port.PinChanged -= new SerialPinChangedEventHandler(OnPort_PinChanged);
            m_port.Dispose();
            m_port = null;
        }
        #endregion

        #region Serial Port Event Handlers
        /// <summary>
        /// Only signals the frame thread; all bytes are read on that thread, not on the SerialPort
        /// event thread.
        /// </summary>
        private void OnPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            m_rxEvent.Set();
        }

        private void OnPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
        }

        private void OnPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
        }
        #endregion

        #region Rx Frame
        /// <summary>
        /// Runs until aborted or until the port is closed or gone, turning the byte stream into
        /// frames with the RxFrameState machine. Exceptions other than an abort are swallowed, and
        /// the loop goes on in the same state.
        /// </summary>
        private void RxFrameThread()
        {
            // Holds a start byte, the body and the carriage return, with at most 256 bytes stored:
            // a start byte, 254 body bytes and a CR fit, while a longer run turns into Error.
            const int MaxFrameLength = 256 + 1;
            RxFrameState state = RxFrameState.Initialize;
            int size = 0;
            byte currentByte;
            byte[] frameBuffer = new byte[MaxFrameLength];
            StopWatchTimer frameTimer = new StopWatchTimer();
            // Milliseconds passed to the wait inside the Initialize loop.
            int resyncTime = (int)(m_rxFrameTimeout / 2000.0);

            frameTimer.Start();
            // The port checks run on every pass, so closing the port also ends the thread.
            while (true)
            {
                if (m_port == null)
                    break;
                if (!m_port.IsOpen)
                    break;
                try
                {
                    switch(state)
                    {
                        // Resync: any arriving bytes restart the timer and are discarded, so
                        // framing begins only after the line has been quiet for m_rxFrameTimeout
                        // and never starts in the middle of a frame.
                        case RxFrameState.Initialize:
                            size = 0;
                            frameTimer.Reset();
                            while (state == RxFrameState.Initialize)
                            {
                                m_rxEvent.WaitOne(resyncTime, true);
                                m_rxEvent.Reset();
                                if (frameTimer.Seconds > m_rxFrameTimeout)
                                    state = RxFrameState.Idle;
                                else if (m_port.BytesToRead > 0)
                                {
                                    frameTimer.Reset();
                                    m_port.DiscardInBuffer();
                                }
                            }
                            state = RxFrameState.Idle;
                            break;
                        case RxFrameState.Idle:
                            // Mono never raises DataReceived, so BytesToRead is also looked at
                            // when the wait times out.
                            m_rxEvent.WaitOne(10, true);
                            m_rxEvent.Reset();
                            // Bytes that are not a start byte are read and dropped; the loop stops
                            // at the first start byte and leaves later bytes for Receiving.
                            while (state == RxFrameState.Idle && m_port.BytesToRead > 0)
                            {
                                currentByte = (byte)m_port.ReadByte();
                                if (currentByte == ASCII_GT || currentByte == ASCII_A || currentByte == ASCII_N)
                                {
                                    size = 0;
                                    // The start byte is kept as frameBuffer[0], which
                                    // RxMessageThread switches on.
                                    frameBuffer[size++] = currentByte;
                                    frameTimer.Reset();
                                    state = RxFrameState.Receiving;
                                }
                            }
                            break;
                        // Reads until a carriage return queues the frame, the timer runs out or
                        // the buffer is full. Each byte restarts the timer, so the timeout limits
                        // the gap between bytes, not the whole frame.
                        case RxFrameState.Receiving:
                            while (state == RxFrameState.Receiving)
                            {
                                if (frameTimer.Seconds > m_rxFrameTimeout)
                                    state = RxFrameState.Error;
                                else
                                {
                                    while (m_port.BytesToRead > 0)
                                    {
                                        if (size >= MaxFrameLength - 1)
                                        {
                                            state = RxFrameState.Error;
                                            break;
                                        }

                                        currentByte = (byte)m_port.ReadByte();
                                        frameTimer.Reset();
                                        frameBuffer[size++] = currentByte;
                                        if (currentByte == ASCII_CR)
                                        {
                                            // The CR is counted in the queued frame's length.
                                            EnqueueRxMessage(ref frameBuffer, size);
                                            state = RxFrameState.Idle;
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        // The partial frame is discarded; the next start byte found in Idle begins
                        // a new frame without another resync.
                        case RxFrameState.Error:
                            Threading.Thread.Sleep(5);
                            state = RxFrameState.Idle;
                            break;
                    }
                }
                catch(Threading.ThreadAbortException)
                {
                    // ResetAbort stops the abort from being rethrown at the end of this catch, so
                    // the loop ends through break instead.
                    Threading.Thread.ResetAbort();
                    break;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Does nothing if the thread already exists; highest priority so bytes are pulled off the
        /// port promptly.
        /// </summary>
        private void StartRxFrameThread()
        {
            if (m_rxFrameThread != null)
                return;
            m_rxFrameThread = new Threading.Thread(RxFrameThread);
            m_rxFrameThread.Priority = Threading.ThreadPriority.Highest;
            m_rxFrameThread.Start();
        }

        private void StopRxFrameThread()
        {
            if (m_rxFrameThread == null)
                return;
            // Abort raises ThreadAbortException in the worker; Join waits up to
            // AbortThreadJoinTimeout, and the reference is cleared even if the thread has not
            // ended.
            m_rxFrameThread.Abort();
            m_rxFrameThread.Join(AbortThreadJoinTimeout);
            m_rxFrameThread = null;
        }
        #endregion

        #region Rx Message
        /// <summary>
        /// Polls the frame queue and routes each frame by its first byte. Replies that arrive while
        /// no request is pending are dropped, both here and in Transaction.SetResponse.
        /// </summary>
        private void RxMessageThread()
        {
            while (true)
            {
                // The ThreadAbortException catch below does not call ResetAbort, so the runtime
                // rethrows the abort at its end and the thread stops there.
                try
                {
                    // Frames can wait in the queue for about 5 ms before being handled.
                    Threading.Thread.Sleep(5);
                    while (m_rxFrameQueue.Count > 0)
                    {
                        Byte[] frame;
                        if (m_rxFrameQueue.TryDequeue(out frame))
                        {
                            switch (frame[0])
                            {
                                // Incoming requests that fail MessageFactory.TryParseRequest are
                                // dropped.
                                case ASCII_GT:
                                    RequestMessage request;
                                    N2Error error = MessageFactory.TryParseRequest(frame, out request);
                                    if (error == N2Error.None)
                                    {
                                        m_rxRequestQueue.Enqueue(request);
                                    }
                                    break;
                                // The pending request parses its own response, so the reply type
                                // expected depends on which request is outstanding.
                                case ASCII_A:
                                    request = m_transaction.Request;
                                    if (request != null)
                                    {
                                        ResponseMessage response;
                                        if (request.TryParseResponse(frame, out response))
                                        {
                                            m_transaction.SetResponse(response);
                                        }
                                        else
                                        {
                                            // An 'A' frame that cannot be parsed still ends the
                                            // wait, wrapped as UnknownResponse, so SendAndWait
                                            // returns true rather than timing out.
                                            response = new UnknownResponse(frame);
                                            m_transaction.SetResponse(response);
                                        }
                                    }
                                    break;
                                // An 'N' frame that fails ErrorMessage.TryParse is dropped, and
                                // the waiting sender runs into its timeout.
                                case ASCII_N:
                                    if (m_transaction.Request != null)
                                    {
                                        ErrorMessage errorMessage;
                                        if (ErrorMessage.TryParse(frame, out errorMessage) == N2Error.None)
                                        {
                                            m_transaction.SetResponse(errorMessage);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (Threading.ThreadAbortException)
                {
                }
                catch
                {
                }
            }
        }

        private void StartRxMessageThread()
        {
            if (m_rxMessageThread != null)
                return;
            m_rxMessageThread = new Threading.Thread(RxMessageThread);
            m_rxMessageThread.Priority = Threading.ThreadPriority.AboveNormal;
            m_rxMessageThread.Start();
        }

        private void StopRxMessageThread()
        {
            if (m_rxMessageThread == null)
                return;
            m_rxMessageThread.Abort();
            m_rxMessageThread.Join(AbortThreadJoinTimeout);
            m_rxMessageThread = null;
        }
        #endregion

        #region Tx Message
        /// <summary>
        /// Immutable record of one queued request: its timeout, its retry count, caller data handed
        /// back to the handler, and an optional handler.
        /// </summary>
        private class TxRequestQueueItem
        {
            private ushort m_timeout;
            private RequestMessage m_request = null;
            private Byte m_retries = DefaultRequestRetries;
            private object m_requestData = null;
            private IN2ResponseHandler m_responseHandler = null;

            public TxRequestQueueItem(RequestMessage request, ushort timeout, Byte retries, object requestData, IN2ResponseHandler responseHandler)
            {
                m_request = request;
                m_timeout = timeout;
                m_retries = retries;
                m_requestData = requestData;
                m_responseHandler = responseHandler;
            }

            public RequestMessage Request
            {
                get { return m_request; }
            }

            public ushort Timeout
            {
                get { return m_timeout; }
            }

            public Byte Retries
            {
                get { return m_retries; }
            }

            public object RequestData
            {
                get { return m_requestData; }
            }

            public IN2ResponseHandler ResponseHandler
            {
                get { return m_responseHandler; }
            }
        }

        /// <summary>
        /// Sends queued requests one at a time and reports each outcome to its handler. It sleeps
        /// 10 ms after each state step, so a retry starts about 10 ms after the previous attempt
        /// timed out.
        /// </summary>
        private void TxMessageThread()
        {
            TxMessageState state = TxMessageState.Initialize;
            TxRequestQueueItem currentRequest = null;
            N2Message currentResponse = null;
            int attempt = 0;

            while (true)
            {
                try
                {
                    switch (state)
                    {
                        case TxMessageState.Initialize:
                            currentRequest = null;
                            currentResponse = null;
                            state = TxMessageState.Idle;
                            break;
                        // Strict priority: Normal is taken only when High is empty, and Low only
                        // when both are empty; only these three queues are read here.
                        case TxMessageState.Idle:
                            if (m_txRequestQueues[N2RequestPriority.High].TryDequeue(out currentRequest))
                            {
                                attempt = 0;
                                state = TxMessageState.Send;
                            }
                            else if (m_txRequestQueues[N2RequestPriority.Normal].TryDequeue(out currentRequest))
                            {
                                attempt = 0;
                                state = TxMessageState.Send;
                            }
                            else if (m_txRequestQueues[N2RequestPriority.Low].TryDequeue(out currentRequest))
                            {
                                attempt = 0;
                                state = TxMessageState.Send;
                            }
                            break;
                        case TxMessageState.Send:
                            // attempt counts from 0, so a request with Retries = 2 is sent at
                            // attempt 0, 1 and 2, three sends in all, before OnTimeout.
                            if (attempt <= currentRequest.Retries)
                            {
                                // Blocks this thread for up to the item's timeout. A true result
                                // means some reply arrived, but only ResponseMessage and
                                // ErrorMessage replies reach the handler below.
                                if (SendAndWait(currentRequest.Request, currentRequest.Timeout, out currentResponse))
                                {
                                    state = TxMessageState.Idle;
                                    if (currentRequest.ResponseHandler != null)
                                    {
                                        if (currentResponse is ResponseMessage)
                                        {
                                            currentRequest.ResponseHandler.OnResponse(currentRequest.Request, currentRequest.RequestData, currentResponse as ResponseMessage);
                                        }
                                        else if(currentResponse is ErrorMessage)
                                        {
                                            currentRequest.ResponseHandler.OnError(currentRequest.Request, currentRequest.RequestData, currentResponse as ErrorMessage);
                                        }
                                    }
                                }
                                else
                                {
                                    // The same item stays current, so the next pass through Send
                                    // sends it again.
                                    attempt++;
                                }
                            }
                            else
                            {
                                // All attempts have timed out or failed.
                                if (currentRequest.ResponseHandler != null)
                                {
                                    currentRequest.ResponseHandler.OnTimeout(currentRequest.Request, currentRequest.RequestData);
                                }
                                state = TxMessageState.Idle;
                            }
                            break;
                        default:
                            state = TxMessageState.Initialize;
                            break;
                    }
                    Threading.Thread.Sleep(10);
                }
                catch (Threading.ThreadAbortException)
                {
                }
                catch
                {
                    // Exceptions while sending, such as a write timeout or the
                    // InvalidOperationException from SendAndWait when the port is closed, use up
                    // an attempt like a timeout.
                    if (state == TxMessageState.Send)
                        attempt++;
                }
            }
        }

        /// <summary>
        /// Normal priority, below both receive threads.
        /// </summary>
        private void StartTxMessageThread()
        {
            if (m_txMessageThread != null)
                return;
            m_txMessageThread = new Threading.Thread(TxMessageThread);
            m_txMessageThread.Priority = Threading.ThreadPriority.Normal;
            m_txMessageThread.Start();
        }

        private void StopTxMessageThread()
        {
            if (m_txMessageThread == null)
                return;
            m_txMessageThread.Abort();
            m_txMessageThread.Join(AbortThreadJoinTimeout);
            m_txMessageThread = null;
        }
        #endregion

        #region Transaction
        /// <summary>
        /// Pairs the outstanding request with its reply under one lock; a ManualResetEvent signals
        /// the waiting sender when a reply arrives.
        /// </summary>
        private class Transaction
        {
            private object m_lock = new Object();
            private RequestMessage m_request = null;
            private N2Message m_response = null;
            private Threading.ManualResetEvent m_responseEvent = new Threading.ManualResetEvent(false);

            private RequestMessage GetRequest()
            {
                lock (m_lock)
                {
                    return m_request;
                }
            }

            private N2Message GetResponse()
            {
                lock (m_lock)
                {
                    return m_response;
                }
            }

            /// <summary>
            /// Starting or ending a transaction resets the event and clears the stored reply, so
            /// the previous reply is not returned for the new request.
            /// </summary>
            public void SetRequest(RequestMessage value)
            {
                lock (m_lock)
                {
                    m_request = value;
                    m_responseEvent.Reset();
                    m_response = null;
                }
            }

            public void SetResponse(N2Message value)
            {
                lock (m_lock)
                {
                    // Ignore, if there's no pending transaction.
                    if (m_request != null)
                    {
                        // A second reply that arrives before the waiter reads Response overwrites
                        // the first.
                        m_response = value;
                        m_responseEvent.Set();
                    }
                }
            }

            public RequestMessage Request
            {
                get { return GetRequest(); }
            }

            public N2Message Response
            {
                get { return GetResponse(); }
            }

            /// <summary>
            /// Waits in milliseconds; returns true once SetResponse has signalled, false on
            /// timeout.
            /// </summary>
            public bool WaitForResponse(ushort timeout)
            {
                return m_responseEvent.WaitOne(timeout, true);
            }
        }
        #endregion

        #region Port Port
        /// <summary>
        /// Applies the stored port name, opens the port, then starts the three threads. The frame
        /// thread begins with a resync, so bytes are discarded until the line has been quiet for
        /// m_rxFrameTimeout.
        /// </summary>
        public void Open()
        {
            m_port.PortName = m_portName;
            m_port.Open();
            StartRxFrameThread();
            StartRxMessageThread();
            StartTxMessageThread();
        }

        /// <summary>
        /// Stores the name without the null or empty checks of the PortName setter.
        /// </summary>
        public void Open(string portName)
        {
            m_portName = portName;
            Open();
        }

        /// <summary>
        /// Queued requests are cancelled through OnRequestCancelled before the port is closed.
        /// </summary>
        public void Close()
        {
            StopRxFrameThread();
            StopRxMessageThread();
            StopTxMessageThread();
            ClearRequests();
            m_port.Close();
        }

        /// <summary>
        /// A new name takes effect at the next Open.
        /// </summary>
        public string PortName
        {
            get { return m_portName; }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException();
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentException();
                m_portName = value;
            }
        }

        public bool IsOpen
        {
            get { return m_port.IsOpen; }
        }

        /// <summary>
        /// Throws InvalidOperationException unless the port's open state equals open.
        /// </summary>
        private void CheckOpen(bool open)
        {
            if (IsOpen != open)
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Empties one priority queue and tells each item's handler, if there is one, that its
        /// request was cancelled.
        /// </summary>
        public void ClearRequests(N2RequestPriority priority)
        {
            TxRequestQueueItem item = null;
            var queue = m_txRequestQueues[priority];
            while (queue.TryDequeue(out item))
            {
                if (item.ResponseHandler != null)
                    item.ResponseHandler.OnRequestCancelled(item.Request, item.RequestData);
            }
        }

        public void ClearRequests()
        {
            foreach (var key in m_txRequestQueues.Keys)
            {
                ClearRequests(key);
            }
        }

        /// <summary>
        /// Counts queued requests only; the one TxMessageThread is sending right now is not
        /// included.
        /// </summary>
        public int PendingRequests
        {
            get
            {
                int count = 0;
                foreach (var queue in m_txRequestQueues.Values)
                {
                    count += queue.Count;
                }
                return count;
            }
        }

        public bool SendAndWait(RequestMessage request, out N2Message response)
        {
            return SendAndWait(request, DefaultResponseTimeout, out response);
        }

        /// <summary>
        /// Blocking call, usable directly or from the transmit thread: writes the request's frame
        /// and waits up to timeout ms for RxMessageThread to deliver a reply. Returns true with the
        /// reply, which may be an ErrorMessage, or false with null on timeout.
        /// </summary>
        public bool SendAndWait(RequestMessage request, ushort timeout, out N2Message response)
        {
            // Locking the transaction serialises all senders, so only one request is outstanding
            // and each reply is matched to the request that is waiting.
            lock (m_transaction)
            {
                response = null;
                if (request == null)
                    throw new ArgumentNullException();
                if (timeout < MinResponseTimeout)
                    timeout = MinResponseTimeout;
                CheckOpen(true);

                byte[] frame = request.GetFrame();
                // The request is registered before the write, because SetResponse ignores replies
                // while no request is set and a quick reply would otherwise be lost.
                m_transaction.SetRequest(request);
                m_port.Write(frame, 0, frame.Length);
                if (m_transaction.WaitForResponse(timeout))
                {
                    response = m_transaction.Response;
                }
                // Clearing the request means replies that arrive after the wait are ignored.
                m_transaction.SetRequest(null);

                return (response != null);
            }
        }

        /// <summary>
        /// Queues the request and returns at once. The outcome arrives later, on the transmit
        /// thread, through responseHandler's OnResponse, OnError or OnTimeout, or through
        /// OnRequestCancelled when the queue is cleared; requestData is passed back unchanged.
        /// </summary>
        public void Send(RequestMessage request, N2RequestPriority priority, ushort timeout, byte retries, object requestData, IN2ResponseHandler responseHandler)
        {
            if (request == null)
                throw new ArgumentNullException();
            if (timeout < MinResponseTimeout)
                timeout = MinResponseTimeout;
            TxRequestQueueItem queueItem = new TxRequestQueueItem(request, timeout, retries, requestData, responseHandler);
            m_txRequestQueues[priority].Enqueue(queueItem);
        }

        /// <summary>
        /// Convenience overloads that fill in Normal priority, DefaultResponseTimeout,
        /// DefaultRequestRetries and null requestData for whatever is not given.
        /// </summary>
        public void Send(RequestMessage request, IN2ResponseHandler responseHandler)
        {
            Send(request, N2RequestPriority.Normal, DefaultResponseTimeout, DefaultRequestRetries, null, responseHandler); 
        }

        public void Send(RequestMessage request, N2RequestPriority priority, IN2ResponseHandler responseHandler)
        {
            Send(request, priority, DefaultResponseTimeout, DefaultRequestRetries, null, responseHandler);
        }

        public void Send(RequestMessage request, object requestData, IN2ResponseHandler responseHandler)
        {
            Send(request, N2RequestPriority.Normal, DefaultResponseTimeout, DefaultRequestRetries, requestData, responseHandler);
        }

        public void Send(RequestMessage request, ushort timeout, byte retries, object requestData, IN2ResponseHandler responseHandler)
        {
            Send(request, N2RequestPriority.Normal, timeout, retries, requestData, responseHandler);
        }
        #endregion
    }
}
