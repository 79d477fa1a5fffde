/*
 * Reads a device's SI data over an LDVPort in chunks, using a background query thread that steps
 * through a state machine and a one-shot timer that reports progress and outcome. Start launches
 * the thread, sets the state to Start and arms the timer. The thread first asks for the data
 * length, then requests at most 16 bytes at a time and feeds each returned byte to an SIData
 * parser. Port callbacks hand responses and failures to the thread through fields guarded by one
 * lock. Each timer tick raises ProgressChanged, and when the state is Cancelled, Error or Finished
 * it stops the thread and raises the matching event.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;

namespace LORRIRIA.LDV
{
    public sealed class SIDataReader : IDisposable, ILDVPortSendCallback
    {
        /// <summary>
        /// Delay in milliseconds before each one-shot timer tick; OnTimer_Tick re-arms the timer
        /// with this delay only while the query is still in a non-terminal state.
        /// </summary>
        private const int TIMER_INTERVAL = 100;

        /// <summary>
        /// Payload passed as the send callback's data object, so a response can arrive with the tag
        /// of the request it answers.
        /// </summary>
        private class MessageData
        {
            public byte tag = 0;
            
            public MessageData(byte tag)
            {
                this.tag = tag;
            }

        }

        /// <summary>
        /// States of the query thread's state machine; Cancelled, Error and Finished are terminal,
        /// and the thread takes no action in them.
        /// </summary>
        private enum QueryState
        {
            Ready,
            Start,
            LengthRequest,
            LengthResponse,
            DataRequest,
            DataResponse,
            Finished,
            Cancelled,
            Error
        }

        /// <summary>
        /// Total SI data length in bytes; the thread publishes it after each pass so OnTimer_Tick
        /// can compute progress.
        /// </summary>
        private int m_length;

        /// <summary>
        /// Number of SI bytes received so far; together with m_length it gives the progress
        /// percentage.
        /// </summary>
        private int m_position;

        private byte m_tag;

        public event EventHandler Cancelled;

        public event EventHandler Error;

        public event EventHandler Finished;

        public event EventHandler Started;

        public event ProgressChangedEventHandler ProgressChanged;
            #region Private Fields

        private bool m_disposed = false;

        private LDVPort m_port = null;

        private NeuronID m_neuronID = null;

        private Thread m_thread = null;
        private Timer m_timer = null;

        private int m_progress = 0;

        /// <summary>
        /// Guards the query state, the length, position and tag, the pending response and the
        /// finished SIData, all shared by the query thread, the timer callback and the port
        /// callbacks.
        /// </summary>
        private object m_sharedDataLock = new object();

        private QueryState m_queryState = QueryState.Ready;
        /// <summary>
        /// Most recent response stored by the port callback; GetResponse takes it and clears it, so
        /// each response is consumed once.
        /// </summary>
        private AppBuffer m_response = null;
        private MessageData m_responseData = null;

        /// <summary>
        /// Published only when a pass leaves the state Finished, so SIData stays null until a
        /// complete read succeeds.
        /// </summary>
        private SIData m_siData = null;
            #endregion


        #region Construction and Destruction
        /// <summary>
        /// The asserts require an open port and a neuron ID. The timer is created disarmed because
        /// no due time is given, and it first fires after Start arms it.
        /// </summary>
        public SIDataReader(LDVPort port, NeuronID neuronID)
        {
            Debug.Assert(port != null, "port == null.");
            Debug.Assert(port.IsOpen, "Port not open.");
            Debug.Assert(neuronID != null, "neuronID == null.");

            m_timer = new Timer(OnTimer_Tick);

            m_port = port;
            m_neuronID = neuronID;
        }

        /// <summary>
        /// The finalizer runs the same cleanup as Dispose, which stops the query thread and
        /// disposes the timer.
        /// </summary>
        ~SIDataReader()
        {
            Dispose();
        }

        /// <summary>
        /// Repeat calls return at once because of the m_disposed flag. The thread is stopped before
        /// the timer is disposed.
        /// </summary>
        public void Dispose()
        {
            if (m_disposed) return;

            StopQueryThread();

            m_timer.Dispose();

            // We are done.
            m_disposed = true;

            // Don't call the destructor from GC.
            GC.SuppressFinalize(this);
        }
        #endregion
        

        #region IDisposable Members
        void IDisposable.Dispose()
        {
            Dispose();
        }
        #endregion
        

        #region ILDVPortSendCallback Members
        void ILDVPortSendCallback.OnSucceeded(AppBuffer sent, object data)
        {
            // Don't care about this.
        }

        /// <summary>
        /// Called when a response arrives for a sent request. The response is only stored here, and
        /// the query thread picks it up on its next pass through the LengthResponse or DataResponse
        /// state.
        /// </summary>
        void ILDVPortSendCallback.OnSucceeded(AppBuffer sent, AppBuffer response, object data)
        {
            SetResponse(response, data as MessageData);
        }

        /// <summary>
        /// A failed send sets the state to Error under the lock. The query thread's write-back
        /// never overwrites Error, so the failure holds even if the thread was mid-pass.
        /// </summary>
        void ILDVPortSendCallback.OnFailed(AppBuffer sent, object data)
        {
            lock (m_sharedDataLock)
            {
                m_queryState = QueryState.Error;
            }
        }
        #endregion
        

        #region Event Firing
        /// <summary>
        /// Each Fire method swallows exceptions thrown by handlers, so a failing subscriber cannot
        /// break the timer callback or the Start and Cancel calls that raise these events.
        /// </summary>
        private void FireCancelled()
        {
            try
            {
                if (Cancelled != null) Cancelled(this, new EventArgs());
            }
            catch
            {
            }
        }

        private void FireError()
        {
            try
            {
                if (Error != null) Error(this, new EventArgs());
            }
            catch
            {
            }
        }

        private void FireFinished()
        {
            try
            {
                if (Finished != null) Finished(this, new EventArgs());
            }
            catch
            {
            }
        }

        private void FireProgressChanged(int progressPercent)
        {
            try
            {
                if (ProgressChanged != null) ProgressChanged(this, new ProgressChangedEventArgs(progressPercent, string.Empty));
            }
            catch
            {
            }
        }

        private void FireStarted()
        {
            try
            {
                if (Started != null) Started(this, new EventArgs());
            }
            catch
            {
            }
        }
        #endregion
        

            #region Thread
        private void StartQueryThread()
        {
            // Only one query thread per instance. Because m_thread is never set back to null,
            // Start has no effect after the first run.
            if (m_thread != null) return;

            m_thread = new Thread(QueryThread);
            m_thread.Priority = ThreadPriority.AboveNormal;
            m_thread.Start();
        }

        /// <summary>
        /// Aborts the thread, whose loop catches ThreadAbortException, resets it and exits. It then
        /// waits at most 200 ms for the thread to end.
        /// </summary>
        private void StopQueryThread()
        {
            if (m_thread == null) return;

            m_thread.Abort();
            m_thread.Join(200);
        }

        /// <summary>
        /// Each loop pass copies the shared state under the lock and runs one step of the state
        /// machine on the local copies. It then writes the copies back, so other threads never see
        /// a half-done step.
        /// </summary>
        private void QueryThread()
        {
            StopWatchTimer messageTimer = new StopWatchTimer();
            StopWatchTimer sleepTimer = new StopWatchTimer();

            SIData siData = null;

            messageTimer.Start();
            sleepTimer.Start();

            while (true)
            {
                try
                {
                    AppBuffer request = null;
                    AppBuffer response = null;

                    MessageData responseData = null;

                    QueryState queryState;
                    byte tag;
                    int length;
                    int position;

                    lock (m_sharedDataLock)
                    {
                        queryState = m_queryState;
                        tag = m_tag;
                        length = m_length;
                        position = m_position;
                    }

                    switch (queryState)
                    {
                        // Just waiting for someone to say what to do.
                        case QueryState.Ready:
                            {
                                // Do nothing.
                            }

                            break;

                        // Start new SI data query.
                        case QueryState.Start:
                            {
                                // Each new query starts with a fresh parser and zeroed counters,
                                // and the message timer restarts so the 10 second timeout counts
                                // from here.
                                siData = new SIData();

                                tag = 0;
                                length = 0;
                                position = 0;

                                messageTimer.Start();

                                queryState = QueryState.LengthRequest;
                            }

                            break;

                        // Send a message to get the SI data length.
                        case QueryState.LengthRequest:
                            {
                                // Create request.
                                request = new AppBuffer(NIQueue.TQ, NIQueueCommand.Network);

                                request.MsgHeader = new ExplicitMsgHeader(AddressMode.Explicit, ServiceType.Request);
                                request.NetAddress = new SendNeuronIDAddress(m_neuronID);
                                // First asks for 6 bytes at offset 0; the length is then read from
                                // the first two bytes of the reply.
                                request.MsgData = new LDV.Messages.QuerySIMsg(0, 6);

                                // Send request.
                                m_port.Send(request, new MessageData(++tag), this);

                                // We are waiting for the response.
                                messageTimer.Reset();

                                queryState = QueryState.LengthResponse;
                            }

                            break;

                        // Process the SI data length.
                        case QueryState.LengthResponse:
                            {
                                // If no response has arrived yet, or it is not an
                                // ExplicitResponse, the state stays LengthResponse and the thread
                                // keeps polling until a valid reply or the timeout.
                                GetResponse(out response, out responseData);

                                if (response != null)
                                {
                                    if (response.MsgData is Messages.ExplicitResponse)
                                    {
                                        Messages.QuerySIResponse message = new LDV.Messages.QuerySIResponse(response.MsgData as Messages.ExplicitMsg);
                                        // Position resets to 0 so the data requests start from
                                        // offset 0 of the SI data.
                                        length = message.Data.GetUInt16(0);
                                        position = 0;

                                        queryState = QueryState.DataRequest;
                                    }
                                }
                            }

                            break;

                        // Send a message to query for the SI data.
                        case QueryState.DataRequest:
                            {
                                // Create request.
                                request = new AppBuffer(NIQueue.TQ, NIQueueCommand.Network);

                                request.MsgHeader = new ExplicitMsgHeader(AddressMode.Explicit, ServiceType.Request);
                                request.NetAddress = new SendNeuronIDAddress(m_neuronID);

                                // Data length.
                                int count = length - position;
                                // Caps each request at 16 bytes. For example, with length 40 and
                                // position 32 the next request asks for 8 bytes at offset 32.
                                if (count > 16)
                                {
                                    count = 16 ;
                                }

                                request.MsgData = new Messages.QuerySIMsg((ushort)position, (byte)count);

                                // Send request.
                                m_port.Send(request, null, this);

                                // We are waiting for the response.
                                messageTimer.Reset();

                                queryState = QueryState.DataResponse;
                            }

                            break;

                        // Process the SI data.
                        case QueryState.DataResponse:
                            {
                                GetResponse(out response, out responseData);

                                if (response != null)
                                {
                                    if (response.MsgData is Messages.ExplicitResponse)
                                    {
                                        Messages.QuerySIResponse message = new LDV.Messages.QuerySIResponse(response.MsgData as Messages.ExplicitMsg);

                                        // Parse the returned buffer.
                                        for (int index = 0; index < message.Data.Length; index++)
                                        {
                                            siData.Parse(message.Data[index]);
                                        }

                                        // Advances by the number of bytes actually returned rather
                                        // than the number requested, so a short reply leads to a
                                        // follow-up request for the rest.
                                        position += message.Data.Length;

                                        if (position < length)
                                        {
                                            queryState = QueryState.DataRequest;
                                        }
                                        else
                                        {
                                            // Once all bytes are received, the read succeeds only
                                            // if the parser reports the SI data as complete;
                                            // otherwise the query ends in Error.
                                            queryState = siData.IsComplete ? QueryState.Finished : QueryState.Error;
                                        }
                                    }
                                }
                            }

                            break;

                        case QueryState.Finished:
                            {
                                // Do nothing.
                            }

                            break;

                        case QueryState.Cancelled:
                            {
                                // Do nothing.
                            }

                            break;

                        case QueryState.Error:
                            {
                                // Do nothing.
                            }

                            break;

                        default:
                            {
                                // Any state not listed above is treated as an error.
                                queryState = QueryState.Error;
                            }

                            break;
                    }

                    lock (m_sharedDataLock)
                    {
                        // Error set by OnFailed or by the timeout below wins over the thread's
                        // local result, so Error is never cleared by a later pass.
                        if (m_queryState != QueryState.Error)
                            m_queryState = queryState;
                        // Publishes the parsed data only on success. The caller reads it through
                        // the SIData property after Finished is raised.
                        if (m_queryState == QueryState.Finished) m_siData = siData;

                        m_tag = tag;
                        m_length = length;
                        m_position = position;
                    }
                }
                catch (ThreadAbortException)
                {
                    // We quit.
                    Thread.ResetAbort();

                    // Resetting the abort stops the exception from rethrowing, and the break then
                    // ends the loop so the thread exits normally.
                    break;
                }
                catch (Exception)
                {
                    // Ignore it and continue on; the time out check below still ends a query
                    // whose passes keep failing.
                }

                // Sleep a little if necessary.
                if (sleepTimer.MilliSeconds > 10)
                {
                    // Sleeping freely can screw up the timing when the message queue is abused.
                    Thread.Sleep(1);

                    // The thread spins freely and yields for 1 ms only after more than 10 ms of
                    // work since the last sleep.
                    sleepTimer.Reset();
                }

                // Checking for query time out. In the event of time out, the controling thread
                // will know about it after the query thread exits.
                if (messageTimer.Seconds > 10)
                {
                    // The message timer is reset at each request, so the query fails if no state
                    // change sends a new request for more than 10 seconds.
                    lock (m_sharedDataLock)
                    {
                        m_queryState = QueryState.Error;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the pending response and clears the slot in one locked step, so a reply cannot be
        /// lost between being read and being cleared.
        /// </summary>
        private void GetResponse(out AppBuffer response, out MessageData responseData)
        {
            lock (m_sharedDataLock)
            {
                response = m_response;
                responseData = m_responseData;

                m_response = null;
                m_responseData = null;
            }
        }

        /// <summary>
        /// A newer response replaces any that has not yet been taken.
        /// </summary>
        private void SetResponse(AppBuffer response, MessageData responseData)
        {
            lock (m_sharedDataLock)
            {
                m_response = response;
                m_responseData = responseData;
            }
        }
            #endregion


                #region Timer Callback
        /// <summary>
        /// The timer is one-shot, so the callback re-arms it only in non-terminal states. As a
        /// result, a terminal event is raised once and the timer then stays idle.
        /// </summary>
        private void OnTimer_Tick(object data)
        {
            if (!m_thread.IsAlive) return;

            QueryState queryState;
            double length, position;

            lock (m_sharedDataLock)
            {
                queryState = m_queryState;

                length = m_length;
                position = m_position;
            }

            // Update progress.
            int progress = (length <= 0) ? 0 : (int)((100d * position) / length);
            // ProgressChanged fires only when the percentage changes, not on every tick.
            if (m_progress != progress)
            {
                m_progress = progress;
                FireProgressChanged(m_progress);
            }

            switch (queryState)
            {
                case QueryState.Cancelled:
                    {
                        // Your story is over.
                        StopQueryThread();

                        // Inform client.
                        FireCancelled();
                    }

                    break;

                case QueryState.Error:
                    {
                        // Your story is over.
                        StopQueryThread();

                        // Inform client.
                        FireError();
                    }

                    break;

                case QueryState.Finished:
                    {
                        // Your story is over.
                        StopQueryThread();

                        // Inform client.
                        FireFinished();
                    }

                    break;

                default:
                    {
                        if (!m_disposed)
                        {
                            // Re-arms for one more tick; the m_disposed check avoids calling
                            // Change on a disposed timer.
                            m_timer.Change(TIMER_INTERVAL, Timeout.Infinite);
                        }
                    }

                    break;
            }
        }
            #endregion


        /// <summary>
        /// The thread starts before the state is set to Start; until then it sees Ready and idles.
        /// The timer is armed after the state is set, so the first tick sees the new query.
        /// </summary>
        public void Start()
        {
            if (m_thread != null) return;

            StartQueryThread();

            lock (m_sharedDataLock)
            {
                m_progress = 0;

                m_queryState = QueryState.Start;
            }
            m_timer.Change(TIMER_INTERVAL, Timeout.Infinite);

            FireStarted();
        }

        /// <summary>
        /// The thread is stopped first so that no later pass can overwrite the Cancelled state. The
        /// timer is then disabled, and Cancelled is raised directly here rather than from a timer
        /// tick.
        /// </summary>
        public void Cancel()
        {
            if (m_thread == null) return;

            StopQueryThread();

            lock (m_sharedDataLock)
            {
                m_queryState = QueryState.Cancelled;
            }
            m_timer.Change(Timeout.Infinite, Timeout.Infinite);

            FireCancelled();
        }


        /// <summary>
        /// These flags read the state without the lock. They reflect the last value written by the
        /// thread, a callback, or Start and Cancel.
        /// </summary>
        public bool HasError
        {
            get { return (m_queryState == QueryState.Error); }
        }

        public bool IsFinished
        {
            get { return (m_queryState == QueryState.Finished); }
        }

        public bool WasCancelled
        {
            get { return (m_queryState == QueryState.Cancelled); }
        }

        /// <summary>
        /// Stays null until a query finishes successfully, as set by the query thread's write-back.
        /// </summary>
        public SIData SIData
        {
            get { return m_siData; }
        }
    }
}
