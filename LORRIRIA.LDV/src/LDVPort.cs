/*
 * Wraps one LDV driver port and moves frames between the driver and the caller. Opening the port
 * registers a wait handle with the driver and starts three worker threads. The event thread
 * empties the driver into a receive queue each time the handle is signalled. The receive thread
 * sorts those buffers into completion events, responses and incoming messages, and raises
 * IncomingMessage for incoming messages. The transmit thread sends queued items one at a time,
 * waits for a matching completion event and response, then calls the sender's callback. Open must
 * come before Send, Close or Dispose stops the threads, and static helpers list ports from the
 * registry and test whether one can be opened.
 */
namespace LORRIRIA.LDV
{
    /// <summary>
    /// Provides basic functionality to open a port on a Network Interface (NI)
    /// and send and receive frames on the the port.
    /// </summary>
    public sealed class LDVPort : LDVLicensedObject, System.IDisposable
    {
        #region Event handlers

        /// <summary>
        /// Represents the method that will handle a incoming event from a port on a Network Interface (NI).
        /// </summary>
        public delegate void MsgEventHandler(object sender, MsgEventArgs e);
        /// <summary>
        /// Event raised when a message has arrived.
        /// </summary>
        public event MsgEventHandler IncomingMessage;
        /// <summary>
        /// Event raised when the port has been opened.
        /// </summary>
        public event System.EventHandler Opened;
        /// <summary>
        /// Event raised when the port has been closed.
        /// </summary>
        public event System.EventHandler Closed;

        #endregion

        #region Event Args

        /// <summary>
        /// Provides data for message event notifications from the NetworkInterface.
        /// </summary>
        public sealed class MsgEventArgs : System.EventArgs
        {
            private AppBuffer m_appBuffer;

            /// <summary>
            /// Created by the receive thread after ProcessMsg has run, so the buffer's MsgData may
            /// already be a typed message class rather than the generic one.
            /// </summary>
            internal MsgEventArgs(AppBuffer appBuffer)
            {
                m_appBuffer = appBuffer;
            }

            /// <summary>
            /// AppBuffer data from the event sender.
            /// </summary>
            public AppBuffer AppBuffer
            {
                get
                {
                    return m_appBuffer;
                }
            }

        }

        #endregion

        #region Private consts

        /// <summary>
        /// Marks that no driver handle is held. IsOpen compares against it, so every close path
        /// must put this value back.
        /// </summary>
        private const short INVALID_HANDLE = -1;
        /// <summary>
        /// Default for ResponseTimeout, in milliseconds, as compared against the transmit thread's
        /// stopwatch.
        /// </summary>
        private const ushort DEFAULT_RESPONSETIMEOUT = 5000;

        // Registry key values
        private const string HKLM_KEY_DRIVERLIST = @"Software\LonWorks\DeviceDrivers";
        /// <summary>
        /// The same driver list seen through the 32-bit registry view on 64-bit Windows.
        /// GetPortNames reads both paths and merges them.
        /// </summary>
        private const string HKLM_KEY_DRIVERLIST_6432 = @"Software\Wow6432Node\LonWorks\DeviceDrivers";
        private const string HKLM_KEY_IPADDRESS = @"ip address";

        #endregion

        #region Private members

        /// <summary>
        /// Read by the transmit thread on every pass, so a new value also applies to the item
        /// already waiting.
        /// </summary>
        private ushort m_responseTimeout = DEFAULT_RESPONSETIMEOUT;

        #endregion

        #region Private types

        /// <summary>
        /// One pending send: the buffer to write, the caller's opaque data, and the callback the
        /// transmit thread calls once the item has finished or timed out.
        /// </summary>
        private class TxQueueItem
        {
            AppBuffer m_appBuffer = null;
            ILDVPortSendCallback m_ihandler = null;
            object m_data = null;
            ushort m_timeoutMS = 1000;

            public TxQueueItem(AppBuffer appBuffer, object data, ILDVPortSendCallback ihandler, ushort timeoutMS)
            {
                m_appBuffer = appBuffer;
                m_ihandler = ihandler;
                m_data = data;
                m_timeoutMS = timeoutMS;
            }

            /// <summary>
            /// The AppBuffer object to send
            /// </summary>
            public AppBuffer AppBuffer
            {
                get
                {
                    return m_appBuffer;
                }
            }

            /// <summary>
            /// The ILDVPortSendCallback interface to call when the send has completed or failed.
            /// </summary>
            public ILDVPortSendCallback IHandler
            {
                get
                {
                    return m_ihandler;
                }
            }

            /// <summary>
            /// User specified data to be passed to the ILDVPortSendCallback during OnSent or OnFailed.
            /// </summary>
            public object Data
            {
                get
                {
                    return m_data;
                }
            }
        }

        /// <summary>
        /// Phases of the transmit state machine, visited in declaration order. Completion and
        /// Response hand over at once when the item needs no completion event or no response.
        /// </summary>
        private enum TxThreadState
        {
            Ready,
            Send,
            Completion,
            Response,
            Indication
        }

        #endregion

        #region LDVPort

        /// <summary>
        /// Constructs a new LDVPort object.
        /// </summary>
        public LDVPort()
        {
            // Manual-reset, so a signal stays set until the event thread resets it. Its native
            // handle is what InternalOpen registers with the driver.
            m_ldvEvent = new System.Threading.ManualResetEvent(false);
            // Completion events and responses are parked apart so the transmit thread can match
            // them against the item in flight, while incoming messages go straight to listeners.
            m_completionQueue = new ThreadSafeQueue<AppBuffer>(10);
            m_responseQueue = new ThreadSafeQueue<AppBuffer>(10);
            // Filled by the event thread and drained by the receive thread.
            m_rxQueue = new ThreadSafeQueue<AppBuffer>(10);
            // Filled by Send on caller threads and drained, one item at a time, only by the
            // transmit thread.
            m_txQueue = new ThreadSafeQueue<TxQueueItem>(10);
            m_responseTimeout = DEFAULT_RESPONSETIMEOUT;
        }

        /// <summary>
        /// finalizer
        /// </summary>
        ~LDVPort()
        {
            // Runs Dispose, which closes the port if it is still open. A later call does nothing
            // because m_disposed is already set.
            this.Dispose();
        }

        void System.IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Set once Dispose has run, so repeat calls return early.
        /// </summary>
        private bool m_disposed = false;
        private object m_lock = new object();
        /// <summary>
        /// Name of the port last opened. PortName hides it while no handle is held.
        /// </summary>
        private string m_portName = "";
        /// <summary>
        /// Driver handle, or INVALID_HANDLE when closed. All three worker threads read it.
        /// </summary>
        private short m_handle = INVALID_HANDLE;
        /// <summary>
        /// Null while stopped. The Start methods check these fields so a second thread is never
        /// started for the same role.
        /// </summary>
        private System.Threading.Thread m_ldvEventThread = null;
        private System.Threading.Thread m_rxThread = null;
        private System.Threading.Thread m_txThread = null;

        private System.Threading.ManualResetEvent m_ldvEvent = null;
        private ThreadSafeQueue<AppBuffer> m_completionQueue = null;
        private ThreadSafeQueue<AppBuffer> m_responseQueue = null;
        private ThreadSafeQueue<AppBuffer> m_rxQueue = null;
        private ThreadSafeQueue<TxQueueItem> m_txQueue = null;


        #region PrivateMethods

        /// <summary>
        /// Runs for as long as the port is open and turns driver signals into parsed AppBuffers on
        /// m_rxQueue.
        /// </summary>
        private void LdvEventThread()
        {
            byte[] buffer = new byte[LDV32.MAX_APPBUFFER_LENGTH];

            // Events from the LDV32 dll are not guaranteed to only indicate one event.
            // If user code posts two consecutive messages to the driver fast enough,
            // then the the driver will only fire one event for both messages
            // Rather than relay on management load code to call LORRIRIALdvReadLow
            // in a while loop, use a separate thread to handle the events
            // and help with event throttling.
            m_ldvEvent.Reset();

            while (true)
            {
                try
                {
                    // Blocks until the driver signals. Resetting straight after means a signal
                    // that arrives during the drain below stays set for the next pass and is not
                    // lost.
                    m_ldvEvent.WaitOne();
                    m_ldvEvent.Reset();

                    LDVCode lc;
                    // Reads until the driver returns anything but LDV_OK, so every message behind
                    // one signal is collected. Example: two frames and one signal give two
                    // enqueued buffers, and a third read ends the loop.
                    do
                    {
                        // Zeroes the buffer so bytes from a longer earlier frame cannot reach the
                        // parse of a shorter one.
                        System.Array.Clear(buffer, 0, buffer.Length);
                        lc = LDV32.Read(m_handle, buffer);
                        if (lc == LDVCode.LDV_OK)
                        {
                            AppBuffer ab;
                            // Buffers that fail to parse are dropped without notice.
                            if (AppBuffer.TryParse(buffer, out ab))
                            {
                                m_rxQueue.Enqueue(ab);
                            }
                        }
                    } while (lc == LDVCode.LDV_OK);
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // Cancels the abort so the thread ends by returning. Any other exception is
                    // swallowed and the loop goes back to waiting.
                    System.Threading.Thread.ResetAbort();
                    return;
                }
                catch
                {
                }
            }
        }

        private void StartLdvEventThread()
        {
            if (m_ldvEventThread != null)
                return;

            m_ldvEventThread = new System.Threading.Thread(LdvEventThread);
            // Runs above the receive and transmit threads, which use AboveNormal.
            m_ldvEventThread.Priority = System.Threading.ThreadPriority.Highest;
            m_ldvEventThread.Start();
        }

        private void StopLdvEventThread()
        {
            // Requests the abort first, then sets the event so a thread blocked in WaitOne is
            // released. Join gives it up to 500 ms, and the reference is dropped whether or not it
            // has ended.
            m_ldvEventThread.Abort();
            m_ldvEvent.Set();
            m_ldvEventThread.Join(500);
            m_ldvEventThread = null;
        }

        /// <summary>
        /// Polls m_rxQueue and routes each buffer by kind. Completion events and response messages
        /// go to the transmit thread's queues. Incoming messages go through ProcessMsg and then to
        /// IncomingMessage subscribers, which run on this thread. Buffers of any other kind are
        /// dropped.
        /// </summary>
        private void RxThread()
        {
            StopWatchTimer sleepTimer = new StopWatchTimer();
            sleepTimer.Start();

            while (true)
            {
                try
                {
                    // Processing an incoming event queue list at a fixed length
                    // will ensure that the app buffer data is not allowed to 
                    // queue up indefinately.

                    AppBuffer appbuffer = null;
                    // Takes at most one buffer per pass.
                    if (m_rxQueue.Count > 0)
                    {
                        appbuffer = m_rxQueue.Dequeue();
                        if (appbuffer.IsCompletionEvent)
                        {
                            // Cannot process the completion events in this thread.
                            // The sent thread needs to process it
                            m_completionQueue.Enqueue(appbuffer);
                        }
                        else if (appbuffer.IsResponseMsg)
                        {
                            m_responseQueue.Enqueue(appbuffer);
                        }
                        else if (appbuffer.IsIncomingMsg)
                        {
                            // ProcessMsg can replace MsgData with a typed message before listeners
                            // see the buffer.
                            ProcessMsg(appbuffer);
                            FireIncomingMessage(appbuffer);
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    System.Threading.Thread.ResetAbort();
                    return;
                }
                catch
                {
                }

                // Yields for 1 ms once more than 1 ms has passed since the last yield. The loop
                // therefore spins briefly between sleeps instead of sleeping on every pass.
                if (sleepTimer.MilliSeconds > 1)
                {
                    System.Threading.Thread.Sleep(1);
                    sleepTimer.Reset();
                }
            }
        }


        private void StartRxThread()
        {
            if (m_rxThread != null)
                return;

            m_rxThread = new System.Threading.Thread(RxThread);
            m_rxThread.Priority = System.Threading.ThreadPriority.AboveNormal;
            m_rxThread.Start();
        }

        private void StopRxThread()
        {
            // Join waits at most 500 ms. The field is cleared either way, so a later open starts a
            // fresh thread.
            m_rxThread.Abort();
            m_rxThread.Join(500);
            m_rxThread = null;
        }

        private void StartTxThread()
        {
            if (m_txThread != null)
                return;

            m_txThread = new System.Threading.Thread(TxThread);
            m_txThread.Priority = System.Threading.ThreadPriority.AboveNormal;
            m_txThread.Start();
        }

        private void StopTxThread()
        {
            m_txThread.Abort();
            m_txThread.Join(500);
            m_txThread = null;
        }

        /// <summary>
        /// State machine that sends one queued item at a time. Send writes it, Completion waits for
        /// the driver's completion event for network commands, Response waits for the reply to a
        /// request message, and Indication decides success and calls the item's callback. Each loop
        /// pass handles one state, and no new item is taken until the previous one has passed
        /// through Indication.
        /// </summary>
        private void TxThread()
        {
            TxThreadState state = TxThreadState.Ready;
            bool isNetworkCommand = false;
            bool isRequestMessage = false;
            TxQueueItem txQueueItem = null;
            AppBuffer completionEvent = null;
            AppBuffer responseEvent = null;

            StopWatchTimer sleepTimer = new StopWatchTimer();
            // Time since the last write. One ResponseTimeout budget covers the completion wait and
            // the response wait together.
            StopWatchTimer timesincetransmit = new StopWatchTimer();
            timesincetransmit.Start();
            sleepTimer.Start();

            while (true)
            {
                try
                {
                    switch (state)
                    {
                        case TxThreadState.Ready:
                            completionEvent = null;
                            responseEvent = null;
                            if (m_txQueue.Count > 0)
                                state = TxThreadState.Send;
                            break;
                        case TxThreadState.Send:
                            // Items leave the transmit queue only here.
                            txQueueItem = m_txQueue.Dequeue();
                            isRequestMessage = txQueueItem.AppBuffer.IsRequestMsg;
                            // Only items queued as network commands wait for a completion event.
                            isNetworkCommand = txQueueItem.AppBuffer.NIHeader.QueueCommand == NIQueueCommand.Network;

                            // Discards events left over from earlier sends so they cannot be
                            // matched to this item.
                            m_completionQueue.Clear();
                            m_responseQueue.Clear();

                            LDV32.Write(m_handle, txQueueItem.AppBuffer.ToBytes);
                            // The timer restarts right after the write, so the wait is measured
                            // from the moment the frame reaches the driver.
                            timesincetransmit.Reset();
                            state = TxThreadState.Completion;
                            break;
                        case TxThreadState.Completion:
                            if (!isNetworkCommand)
                                state = TxThreadState.Response;
                            else
                            {
                                AppBuffer ab = txQueueItem.AppBuffer;

                                // Takes at most one queued completion per pass. A rejected one is
                                // discarded below, and the next pass tries the next one.
                                if (m_completionQueue.Count > 0)
                                    completionEvent = m_completionQueue.Dequeue();

                                if (completionEvent != null)
                                {
                                    CommonMsgHeader cmd = ab.MsgHeader as CommonMsgHeader;
                                    CommonMsgHeader ce = completionEvent.MsgHeader as CommonMsgHeader;

                                    // The tag check applies only when both headers are
                                    // CommonMsgHeader. Otherwise only the function code below
                                    // decides.
                                    if (cmd != null && ce != null)
                                    {
                                        if (cmd.Tag != ce.Tag)
                                            completionEvent = null;
                                    }
                                }

                                // A completion matches when its first data byte equals the first
                                // byte of the sent data. Example: a send whose data starts 0x22
                                // matches a completion starting 0x22, and a completion starting
                                // 0x23 is discarded.
                                if (completionEvent != null)
                                {
                                    // Compare the function code. if not the same then then this is not the data we expect
                                    if (completionEvent.MsgData.Bytes[0] == txQueueItem.AppBuffer.MsgData.Bytes[0])
                                    {
                                        // Completion Events only have on byte of data that state the status of the command
                                        if (completionEvent.CompletionCode == CompletionCode.Succeeded)
                                        {
                                            // Success moves on to the response wait. Failure skips
                                            // that wait and reports straight away.
                                            state = TxThreadState.Response;
                                        }
                                        else
                                        {
                                            state = TxThreadState.Indication;
                                        }
                                    }
                                    else
                                        completionEvent = null;
                                }
                                else
                                {
                                    // With no match yet, gives up once the shared budget is spent.
                                    // Example: with the default 5000 ms, a completion still
                                    // missing 5001 ms after the write ends the wait.
                                    if (timesincetransmit.MilliSeconds > m_responseTimeout)
                                    {
                                        state = TxThreadState.Indication;
                                    }
                                }
                            }
                            break;
                        case TxThreadState.Response:
                            // Items that are not requests do not wait for a reply.
                            if (!isRequestMessage)
                                state = TxThreadState.Indication;
                            else
                            {
                                AppBuffer ab = txQueueItem.AppBuffer;

                                if (m_responseQueue.Count > 0)
                                    responseEvent = m_responseQueue.Dequeue();

                                // A response matches when its header type equals the request's
                                // and, if both headers are CommonMsgHeader, their tags agree. A
                                // mismatch is dropped, and the next pass tries the next queued
                                // response.
                                if (responseEvent != null)
                                {
                                    // Message Response is in different order than request message
                                    if (ab.MsgHeader.HeaderType != responseEvent.MsgHeader.HeaderType)
                                        responseEvent = null;
                                    else
                                    {
                                        CommonMsgHeader cmd = ab.MsgHeader as CommonMsgHeader;
                                        CommonMsgHeader re = responseEvent.MsgHeader as CommonMsgHeader;

                                        if (cmd != null && re != null)
                                        {
                                            if (cmd.Tag != re.Tag)
                                                responseEvent = null;
                                        }
                                    }
                                }

                                if (responseEvent != null)
                                {
                                    state = TxThreadState.Indication;
                                }
                                else
                                {
                                    // Shares the timer with the completion wait. Example: with
                                    // ResponseTimeout 5000 and a completion after 1200 ms, the
                                    // response has about 3800 ms left.
                                    if (timesincetransmit.MilliSeconds > m_responseTimeout)
                                    {
                                        state = TxThreadState.Indication;
                                    }
                                }
                            }
                            break;
                        case TxThreadState.Indication:
                            // Set first so the machine returns to Ready even if the code below
                            // throws.
                            state = TxThreadState.Ready;

                            // Starts true and is cleared by each required result that is missing.
                            // A network command needs a completion reporting Succeeded, and a
                            // request needs a matched response. An item with neither flag always
                            // counts as a success.
                            bool isSuccessfull = true;
                            if (isNetworkCommand)
                            {
                                isSuccessfull &= (completionEvent != null);
                                if (completionEvent != null)
                                {
                                    isSuccessfull &= (completionEvent.CompletionCode == CompletionCode.Succeeded);
                                }
                            }

                            if (isRequestMessage)
                            {
                                isSuccessfull &= (responseEvent != null);
                            }

                            // When both the request and the response carry explicit data, re-wraps
                            // the response in the class for the request's explicit message type.
                            // Otherwise the response keeps its data as received.
                            if (responseEvent != null)
                            {
                                AppBuffer ab = txQueueItem.AppBuffer;

                                // If message is explicit, then replace the msg data with a specific message
                                if (ab.MsgData.MsgDataType == MsgDataType.Explicit && responseEvent.MsgData.MsgDataType == MsgDataType.Explicit)
                                {
                                    Messages.ExplicitMsg em = ab.MsgData as Messages.ExplicitMsg;

                                    switch (em.MsgType)
                                    {
                                        case Messages.ExplicitMsgType.NetManagement:
                                            responseEvent.MsgData = new Messages.NetManagementResponse(responseEvent.MsgData as Messages.ExplicitMsg);
                                            break;
                                        case Messages.ExplicitMsgType.NetDiagnostic:
                                            responseEvent.MsgData = new Messages.NetDiagnosticResponse(responseEvent.MsgData as Messages.ExplicitMsg);
                                            break;
                                        default:
                                            responseEvent.MsgData = new Messages.ExplicitResponse(responseEvent.MsgData as Messages.ExplicitMsg);
                                            break;
                                    }
                                }
                            }

                            // ProcessMsg may then replace MsgData again, this time by command
                            // code.
                            if (responseEvent != null)
                                ProcessMsg(responseEvent);

                            // Callbacks run on the transmit thread. A successful request passes
                            // the response, and other successes pass only the sent buffer and
                            // data. Exceptions thrown by a callback end up in the catch below.
                            if (txQueueItem.IHandler != null)
                            {
                                if (isSuccessfull)
                                {
                                    if (isRequestMessage)
                                    {
                                        txQueueItem.IHandler.OnSucceeded(txQueueItem.AppBuffer, responseEvent, txQueueItem.Data);
                                    }
                                    else
                                    {
                                        txQueueItem.IHandler.OnSucceeded(txQueueItem.AppBuffer, txQueueItem.Data);
                                    }

                                }
                                else
                                {
                                    txQueueItem.IHandler.OnFailed(txQueueItem.AppBuffer, txQueueItem.Data);
                                }
                            }
                            break;
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    System.Threading.Thread.ResetAbort();
                    return;
                }
                catch
                {
                    // Any other exception abandons the item in flight and returns to Ready. If it
                    // happens before the callback runs, the sender gets no callback at all.
                    state = TxThreadState.Ready;
                }

                if (sleepTimer.MilliSeconds > 1)
                {
                    System.Threading.Thread.Sleep(1);
                    sleepTimer.Reset();
                }
            }
        }


        /// <summary>
        /// Exceptions from Closed subscribers are swallowed, so InternalClose still goes on to
        /// report any driver error.
        /// </summary>
        private void FireClosed()
        {
            try
            {
                if (Closed != null)
                    Closed.Invoke(this, new System.EventArgs());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Raised on the thread that called Open, after the worker threads have started. Subscriber
        /// exceptions are swallowed.
        /// </summary>
        private void FireOpened()
        {
            try
            {
                if (Opened != null)
                    Opened.Invoke(this, new System.EventArgs());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Raised on the receive thread. Handler exceptions are swallowed so the receive loop keeps
        /// running.
        /// </summary>
        private void FireIncomingMessage(AppBuffer msg)
        {
            try
            {
                if (IncomingMessage != null)
                    IncomingMessage(this, new MsgEventArgs(msg));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Throws LDVException with LDV_NOT_OPEN when no handle is held.
        /// </summary>
        private void CheckOpen()
        {
            if (!IsOpen)
                throw new LDVException(LDVCode.LDV_NOT_OPEN);
        }

        /// <summary>
        /// Unregisters the wait handle before closing so the driver stops signalling it, then marks
        /// the port closed and stops the three threads. A driver close error is thrown only after
        /// this cleanup and the Closed event, so the port counts as closed even then. Does nothing
        /// when the port is not open.
        /// </summary>
        public void InternalClose()
        {
            if (!IsOpen)
                return;

            LDV32.RegisterEvent(m_handle, System.IntPtr.Zero);
            LDVCode error = LDV32.Close(m_handle);
            m_handle = INVALID_HANDLE;
            m_portName = string.Empty;

            StopLdvEventThread();
            StopRxThread();
            StopTxThread();

            FireClosed();

            if (error != LDVCode.LDV_OK)
                throw new LDVException(error);
        }

        /// <summary>
        /// Reopening the name already open does nothing. A different name closes the current port
        /// first, which raises Closed.
        /// </summary>
        public void InternalOpen(string portName)
        {
            try
            {
                if (IsOpen)
                {
                    if (m_portName == portName)
                        return;
                    else
                        Close();
                }

                short handle = INVALID_HANDLE;
                m_handle = handle;
                m_portName = string.Empty;

                // The new handle goes into m_handle only after both the open and the event
                // registration succeed, so IsOpen stays false until then.
                LDVCode error = LDV32.Open(portName, out handle);

                if (error != LDVCode.LDV_OK)
                    throw new LDVException(error);

                error = LDV32.RegisterEvent(handle, m_ldvEvent.SafeWaitHandle.DangerousGetHandle());
                if (error != LDVCode.LDV_OK)
                    throw new LDVException(error);


                // Everytime a port is open the driver flushes out the message queue
                // This may or may not be the behavior the users wants.
                m_handle = handle;
                m_portName = portName;

                // Drops buffers left over from a previous session before the threads start.
                m_rxQueue.Clear();

                // Each Start method does nothing if its thread already exists.
                StartLdvEventThread();
                StartRxThread();
                StartTxThread();

                // The disable-echo and router-count commands once queued here are not in the NI
                // command set (NINoQueueCommand), so nothing is sent before Opened is raised.
                FireOpened();
            }
            catch
            {
                // Exceptions from the block above are caught and not rethrown, so a failed driver
                // open leaves IsOpen false rather than throwing. Close runs only when a handle had
                // already been stored.
                if (m_handle != INVALID_HANDLE)
                    Close();
            }
        }

        /// <summary>
        /// Replaces the generic ExplicitMsg in MsgData with a typed class chosen by command code,
        /// using the response class when the buffer is a response. Commands with an empty case, and
        /// any not listed, keep their ExplicitMsg. ServicePin always becomes a ServicePinMsg, and
        /// data that is not explicit returns at once.
        /// </summary>
        private void ProcessExplicitMsg(AppBuffer appbuffer)
        {
            Messages.ExplicitMsg msg = appbuffer.MsgData as Messages.ExplicitMsg;

            if (msg == null)
                return;

            // Create specific messages for the explicit message appbuffer data and replace it
            switch (msg.Command)
            {
                case Command.QueryStatus:
                    if (appbuffer.IsResponseMsg)
                    {
                        appbuffer.MsgData = new Messages.QueryStatusResponse(msg);
                    }
                    else
                    {
                        appbuffer.MsgData = new Messages.QueryStatusMsg(msg);
                    }
                    break;
                case Command.QueryProxyStatus:
                    break;
                case Command.ClearStatus:
                    if (appbuffer.IsResponseMsg)
                    {
                        appbuffer.MsgData = new Messages.ClearStatusResponse(msg);
                    }
                    else
                    {
                        appbuffer.MsgData = new Messages.ClearStatusMsg(msg);
                    }
                    break;
                case Command.QueryXcvrStatus:
                    if (appbuffer.IsResponseMsg)
                    {
                        appbuffer.MsgData = new Messages.QueryXcvrStatusResponse(msg);
                    }
                    else
                    {
                        appbuffer.MsgData = new Messages.QueryXcvrStatusMsg(msg);
                    }
                    break;
                case Command.QueryID:
                    if (appbuffer.IsResponseMsg)
                    {
                        appbuffer.MsgData = new Messages.QueryIDResponse(msg);
                    }
                    else
                    {
                        appbuffer.MsgData = new Messages.QueryIDMsg(msg);
                    }
                    break;
                case Command.ResponseToQuery:
                    if (appbuffer.IsResponseMsg)
                    {
                        appbuffer.MsgData = new Messages.RespondToQueryResponse(msg);
                    }
                    else
                    {
                        appbuffer.MsgData = new Messages.RespondToQueryMsg(msg);
                    }
                    break;
                case Command.UpdateDomain:
                    break;
                case Command.LeaveDomain:
                    break;
                case Command.UpdateKey:
                    break;
                case Command.UpdateAddress:
                    break;
                case Command.QueryAddress:
                    break;
                case Command.QueryNvConfig:
                    if (appbuffer.IsResponseMsg)
                    {
                        appbuffer.MsgData = new Messages.QueryNvConfigResponse(msg);
                    }
                    else
                    {
                        appbuffer.MsgData = new Messages.QueryNvConfigMsg(msg);
                    }
                    break;
                case Command.UpdateGroupAddress:
                    break;
                case Command.QueryDomain:
                    break;
                case Command.UpdateNvConfig:
                    break;
                case Command.SetNodeMode:
                    if (appbuffer.IsResponseMsg)
                    {
                        appbuffer.MsgData = new Messages.SetNodeModeResponse(msg);
                    }
                    else
                    {
                        appbuffer.MsgData = new Messages.SetNodeModeMsg(msg);
                    }
                    break;
                case Command.ReadMemory:
                    break;
                case Command.WriteMemory:
                    break;
                case Command.ChecksumRecalc:
                    break;
                case Command.Install:
                    break;
                case Command.MemoryRefresh:
                    break;
                case Command.QuerySI:
                    if (appbuffer.IsResponseMsg)
                    {
                        appbuffer.MsgData = new Messages.QuerySIResponse(msg);
                    }
                    else
                    {
                        appbuffer.MsgData = new Messages.QuerySIMsg(msg);
                    }
                    break;
                case Command.NvFetch:
                    if (appbuffer.IsResponseMsg)
                    {
                        appbuffer.MsgData = new Messages.NvFetchResponse(msg);
                    }
                    else
                    {
                        appbuffer.MsgData = new Messages.NvFetchMsg(msg);
                    }
                    break;
                case Command.NMEscapeCode:
                    break;
                case Command.RouterEscapeCode:
                    break;
                case Command.ServicePin:
                    appbuffer.MsgData = new Messages.ServicePinMsg(msg);
                    break;
            }
        }

        private void ProcessNvMsg(AppBuffer appbuffer)
        {
        }

        /// <summary>
        /// Null buffers are ignored. Data types other than explicit and the two NV kinds are left
        /// unchanged.
        /// </summary>
        private void ProcessMsg(AppBuffer appbuffer)
        {
            if (appbuffer == null)
                return;

            switch (appbuffer.MsgData.MsgDataType)
            {
                case MsgDataType.Explicit:
                    ProcessExplicitMsg(appbuffer);
                    break;
                case MsgDataType.ProcessedNV:
                case MsgDataType.UnprocessedNV:
                    ProcessNvMsg(appbuffer);
                    break;
            }
        }

        #endregion

        #region Public methods

        // Closes the port.
        // Exceptions:
        //  LDVException
        public void Close()
        {
            // Throws LDVException if the driver reports a close error, after the port has already
            // been marked closed.
            InternalClose();
        }

        // Releases all the resources used.
        public void Dispose()
        {
            // Repeat calls return here without doing anything.
            if (m_disposed)
                return;

            if (IsOpen)
                Close();

            // Suppressed only after the port is closed, so the finalizer stays registered if Close
            // throws.
            System.GC.SuppressFinalize(this);
            m_disposed = true;
        }

        /// <summary>
        /// Gets the names of the LDV ports present on the machine.
        /// </summary>
        /// <returns>An array containing the names of the ports.</returns>
        /// <remarks>
        /// This method retrieves the list of port names present on the machine through
        /// the system registry. It is possible that a port appears in the list but it is 
        /// not available for corrent use. Use the method <see cref="IsPortAvailable"/> to
        /// determine such a situation.
        /// </remarks>
        public static string[] GetPortNames()
        {
            // Reads both the native and the 32-bit registry views. A name found in both is listed
            // once.
            string[] ids = new string[] { HKLM_KEY_DRIVERLIST, HKLM_KEY_DRIVERLIST_6432 };

            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>(5);
            foreach (string id in ids)
            {
                // Registry errors on one path are swallowed, so a missing or unreadable path adds
                // no names. With neither path present the result is an empty array.
                try
                {
                    using (Microsoft.Win32.RegistryKey list = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(id))
                    {
                        if (list != null)
                        {
                            string[] drivers = list.GetSubKeyNames();
                            foreach (string driver in drivers)
                            {
                                Microsoft.Win32.RegistryKey key = list.OpenSubKey(driver);
                                if (key != null)
                                {
                                    // Only driver keys without an 'ip address' subkey are listed.
                                    Microsoft.Win32.RegistryKey ipaddy = key.OpenSubKey(HKLM_KEY_IPADDRESS);
                                    if (ipaddy == null)
                                    {
                                        if (!names.Contains(driver))
                                            names.Add(driver);
                                    }
                                    key.Close();
                                }
                            }
                            list.Close();
                        }
                    }
                }
                catch
                {
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// Tells whether a particular LDV port name exists.
        /// </summary>
        /// <param name="portName">The LDV port name to look for.</param>
        /// <returns>True if the LDV port name is found on this machine.</returns>
        /// <see cref="IsPortAvailable"/>
        public static bool PortExists(string portName)
        {
            string[] portNames = GetPortNames();
            // Exact, case-sensitive match against the registry list. It says nothing about whether
            // the port can be opened.
            return System.Array.IndexOf(portNames, portName) >= 0;
        }

        /// <summary>
        /// Lets you determine whether a particular LDV port is available for use.
        /// </summary>
        /// <param name="portName">Name of the port.</param>
        /// <returns>True if this port is available.</returns>
        public static bool IsPortAvailable(string portName)
        {
            short h = INVALID_HANDLE;
            // Tests by actually opening the port and closing it at once. Any code other than
            // LDV_OK gives false.
            LDVCode code = LDV32.Open(portName, out h);
            if (code == LDVCode.LDV_OK)
                LDV32.Close(h);
            return (code == LDVCode.LDV_OK);
        }

        /// <summary>
        /// Opens the port with the given name.
        /// </summary>
        /// <param name="portName">Port name.</param>
        public void Open(string portName)
        {
            InternalOpen(portName);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets whether the LDV port is open.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // Depends only on the handle, so it turns false as soon as InternalClose clears
                // the handle, before the threads have stopped.
                return m_handle != INVALID_HANDLE;
            }
        }

        /// <summary>
        /// Gets the port name of the port.
        /// </summary>
        public string PortName
        {
            get
            {
                return IsOpen ? m_portName : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the amount of time that a blocking
        /// message should wait before timing out, if there is no response 
        /// acknowledgement. 
        /// </summary>
        [System.ComponentModel.DefaultValue(DEFAULT_RESPONSETIMEOUT)]
        public ushort ResponseTimeout
        {
            get
            {
                return m_responseTimeout;
            }
            set
            {
                // No range check is made. With 0, a send that waits for a completion or response
                // gives up as soon as the timer exceeds 0 ms, unless a match has already been
                // dequeued.
                m_responseTimeout = value;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Queues the item and returns at once. The outcome arrives later through ihandler on the
        /// transmit thread, and with a null ihandler it is never reported. Throws LDVException with
        /// LDV_NOT_OPEN if the port is closed.
        /// </summary>
        public void Send(AppBuffer msg, object data, ILDVPortSendCallback ihandler)
        {
            CheckOpen();

            TxQueueItem txQueueItem = new TxQueueItem(msg, data, ihandler, 1000);
            m_txQueue.Enqueue(txQueueItem);

        }

        public void Send(AppBuffer msg, ILDVPortSendCallback ihandler)
        {
            // Passes null as data, so the callback receives null as its data argument.
            Send(msg, null, ihandler);
        }


        #endregion

        #endregion
    }
}
