using LORRIRIA.SerialPort;
using LORRIRIA.Modbus.Packets;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace LORRIRIA.Modbus
{
    /// <summary>
    /// Serialises requests from many callers onto one port. A single request thread takes items
    /// from three priority queues plus a hold queue, runs each through base.Transact, retries on
    /// timeout or error, and reports the outcome to the item's response handler.
    /// </summary>
    public class ModbusQueuedPort : ModbusPort, IDisposable
    {
        #region internal definitions
        //
        private const int MAX_REQUESTQUEUESIZE = 50;                // Maximum number of items allowed in a queue
        /// <summary>
        /// Also used as the starting capacity of every ItemQueue, so changing it changes the
        /// initial list sizes as well as the hold queue.
        /// </summary>
        private const int MAX_HOLDQUEUESIZE = 5;                    // Size Items Requeued are held
        private const int THREAD_SLEEP = 50;                        // Queue Thread Sleep time when Queue is not busy (20 per second)
        /// <summary>
        /// Checked in AddRequest against the sum over the three priority queues only; an item held
        /// in m_holdQueue or being transacted is not counted.
        /// </summary>
        private const uint DefaultMaxOutstandingRequests = 10;      // Maximum number of active requests for any ResposeHandler
        //
        private const byte PRIORITY_LOW = 0;
        /// <summary>
        /// These values are used directly as indexes into m_queues, so they must stay 0, 1, 2 and
        /// match the byte values of ModbusRequestPriority.
        /// </summary>
        private const byte PRIORITY_MEDIUM = 1;
        private const byte PRIORITY_HIGH = 2;

        // Internal class use to store each item that is put in the queue
        private class Item
        {
            public RequestPacket request;                           // The PortRequest
            public IModbusResponseHandler iresponsehandler;         // The ResponseHandler
            public byte attempts;                                   // The Actual Attempts to try the Request;
            public byte maxattempts;                                // The Maximum Attempts
            public ModbusRequestPriority priority;                  // Each Item has a Priority
            public ModbusError error;                               // In case of an error
            public Object requestData = null;                       // Optional Data associated with the Item

            // Constructor
            public Item(RequestPacket request, Object requestData, IModbusResponseHandler iresponsehandler, ModbusRequestPriority priority)
            {
                // Both checks throw ArgumentException, not ArgumentNullException, so callers
                // cannot tell which argument was null from the type.
                if (request == null) throw new System.ArgumentException();
                if (iresponsehandler == null) throw new System.ArgumentException();

                //
                this.request = request;
                this.requestData = requestData;
                this.iresponsehandler = iresponsehandler;
                this.attempts = 0;
                // MaxRetries counts retries, so the total is one more; for example MaxRetries 2
                // gives 3 transmissions. Because of the byte cast, a MaxRetries of 255 wraps to 0,
                // and the first failure then ends the item.
                this.maxattempts = (byte)(request.MaxRetries + 1);
                this.priority = priority;
                this.error = ModbusError.NoError;
            }
        }

        // Internal class used to provide basic queue operations on a List<> class
        private class ItemQueue
        {
            /// <summary>
            /// A List is used instead of Queue&lt;T&gt; so items can be counted per handler and
            /// removed from the middle by Clear(handler).
            /// </summary>
            private List<Item> m_list;        // The List use to store the items

            // Constructor
            public ItemQueue()
            {
                // By default the lists initial capacity will be 5.
                //
                m_list = new List<Item>(MAX_HOLDQUEUESIZE);
            }

            // Add an Item to the Queue
            //
            public void Enqueue(Item item)
            {
                m_list.Add(item);
            }

            // Remove and return an item from the Queue
            //
            public Item Dequeue()
            {
                if (m_list.Count == 0)
                    throw new InvalidOperationException("The Queue is Empty");

                // Front removal shifts the whole list, which is O(n). This is acceptable because
                // AddRequest caps each priority queue at MAX_REQUESTQUEUESIZE.
                Item item = m_list[0];
                m_list.RemoveAt(0);
                return item;
            }

            // Return the Item Count
            public int Count
            {
                get
                {
                    return m_list.Count;
                }
            }

            // Return the Number of Outstanding Request for a ResponseHandler
            //
            public uint GetCount(IModbusResponseHandler iresponsehandler)
            {
                uint count = 0;

                // Handlers are matched by reference, not with Equals.
                for (int jj = 0; jj < m_list.Count; jj++)
                {
                    if (m_list[jj].iresponsehandler == iresponsehandler)
                        count++;
                }
                return count;
            }

            // Clear the Queue
            //
            public void Clear()
            {
                // Each item is taken off the list before its handler is notified. A handler that
                // throws from OnModbusRequestCancelled stops the loop and leaves the rest queued,
                // but the items already removed stay removed.
                while (m_list.Count > 0)
                {
                    Item item = m_list[0];
                    m_list.RemoveAt(0);
                    if (item.iresponsehandler != null)
                    {
                        item.iresponsehandler.OnModbusRequestCancelled(item.request, item.requestData);
                    }
                }
            }
            
            // Clear the Request assigned to a ResponseHandler
            //
            public void Clear(IModbusResponseHandler iresponsehandler)
            {
                // The loop walks backwards so RemoveAt does not shift items that have not been
                // visited yet.
                for (int jj = m_list.Count-1; jj >= 0; jj--)
                {
                    Item item = m_list[jj];
                    if (item.iresponsehandler == iresponsehandler)
                    {
                        m_list.RemoveAt(jj);
                        if (item.iresponsehandler != null)
                        {
                            item.iresponsehandler.OnModbusRequestCancelled(item.request, item.requestData);
                        }
                    }
                }
            }

            // Return true if the queue contain the spcified request
            //
            public bool Contains(Item item)
            {
                return m_list.Contains(item);
            }

        }    // End-Class ItemQueue

        // The request handling function is implemented with a state machine.  The following
        // state type is defined to implement the state machine.
        //
        private enum StateMachine : byte
        {
            Ready = 1,              // Select next request
            Transact = 2,           // Send request and wait for a response
            ProcessResponse = 3,    // Call back application to process the response data
            Timeout = 4,            // Recover from Timeout
            Error = 5,              // Recover from Error
            Loop = 6,               // Completion State to return to the Ready State
        }

        //
        #endregion

        // locked private variables
        private Object m_lock;                  // Locking Object use to protect the Critical Sections but using a monitor
        /// <summary>
        /// Indexed by PRIORITY_LOW through PRIORITY_HIGH. All access goes through m_lock because
        /// AddRequest runs on caller threads while RequestThread dequeues.
        /// </summary>
        private ItemQueue[] m_queues;           // The Request Priority Queues
        /// <summary>
        /// Holds non-high items that were pre-empted in the Transact state. Ready drains it only
        /// while the high queue is empty. ClearRequests() and ClearRequests(handler) clear it too,
        /// so held items are cancelled on close.
        /// </summary>
        private ItemQueue m_holdQueue;          // The Request Hold Queue
        private Thread m_requestThread = null;  // The Request Thread

        // controlled by the Request Thread
        private System.Threading.CancellationTokenSource m_requestThreadCancel = new System.Threading.CancellationTokenSource();   // Cancel the Request Thread

        // controlled from the Main thread
        private uint m_maxOutstandingRequests = DefaultMaxOutstandingRequests;      // The Maximum number of outstanding request per ResponseHandler

        // Constructor
        public ModbusQueuedPort()
        {
            m_lock = new Object();

            // Create the queue where they will be stored and initialize them
            // The Queues are creates as an array of queues
            //
            m_queues = new ItemQueue[3];
            m_holdQueue = new ItemQueue();
            for (byte ii = PRIORITY_LOW; ii <= PRIORITY_HIGH; ii++)
            {
                m_queues[ii] = new ItemQueue();
            }
        }

        // Desctructor
        ~ModbusQueuedPort()
        {
            // make sure the thread is stopped
            StopRequestThread();
        }

        // Dispose
        public void Dispose()
        {
            // Clear the Queue
            ClearRequests();

            // make sure the thread is stopped
            StopRequestThread();
        }

        #region Queue Management private methods

        // Clear All Items from the queue
        //
        private void ClearRequests()
        {
            // The lock is re-entrant, so AddRequest can call GetOutstandingRequestCount while it
            // already holds m_lock.
            lock (m_lock)
            {
                for (byte ii = PRIORITY_LOW; ii <= PRIORITY_HIGH; ii++)
                {
                    m_queues[ii].Clear();
                }
                m_holdQueue.Clear();
            }
        }
        
        // Clear All Items for a Specifc Priority
        //
        private void ClearRequests(ModbusRequestPriority priority)
        {
            lock (m_lock)
            {
                m_queues[(byte)priority].Clear();
            }
        }

        // Get the Queue Count for a ResponseHandler
        //
        private uint GetOutstandingRequestCount(IModbusResponseHandler iresponsehandler)
        {
            uint count = 0;
            lock (m_lock)
            {
                for (byte jj = PRIORITY_LOW; jj <= PRIORITY_HIGH; jj++)
                {
                    count += m_queues[jj].GetCount(iresponsehandler);
                }
            }
            return count;
        }

        #endregion

        #region Request Thread and Thread Methods

        // Start the Request Thread
        //
        private void StartRequestThread()
        {
            // A second OnOpened does nothing while a thread reference still exists.
            if (m_requestThread != null) return;

            // A fresh token source is created on every start because a cancelled source cannot be
            // reset. The lambda reads the field, so it must be assigned before Start.
            m_requestThreadCancel = new CancellationTokenSource();
            m_requestThread = new Thread(() => RequestThread(m_requestThreadCancel.Token));
            m_requestThread.Priority = System.Threading.ThreadPriority.AboveNormal;
            m_requestThread.IsBackground = true;
            m_requestThread.Start();
        }

        // Stop the Request Thread
        //
        private void StopRequestThread()
        {
            if (m_requestThread == null) return;

            if (m_requestThread.IsAlive)
            {
                m_requestThreadCancel.Cancel();
                // Waits at most 100 ms. If the thread is still in a Transact or a callback it
                // keeps running, the reference is dropped, and a later start can run two threads
                // against the same queues.
                m_requestThread.Join(100);
            }
            m_requestThread = null;
        }
        
        // Try to OnModbusRequestCancelled to recover from Exceptions
        //
        private bool TryOnModbusRequestCancelled(IModbusResponseHandler iresponsehandler, RequestPacket request, Object requestData)
        {
            // Handler exceptions are swallowed so a faulty callback cannot stall the request
            // thread; the returned bool is ignored by every caller shown.
            try
            {
                iresponsehandler.OnModbusRequestCancelled(request, requestData);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Try to OnModbusResponse to recover from Exceptions
        //
        private bool TryOnModbusResponse(IModbusResponseHandler iresponsehandler, RequestPacket request, Object requestData, ResponsePacket response)
        {
            try
            {
                iresponsehandler.OnModbusResponse(request, requestData, response);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Try to OnModbusResponseError to recover from Exceptions
        //
        private bool TryOnModbusResponseError(IModbusResponseHandler iresponsehandler, RequestPacket request, Object requestData, ModbusError error)
        {
            try
            {
                iresponsehandler.OnModbusResponseError(request, requestData, error);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Try to OnModbusResponseTimeout to recover from Exceptions
        //
        private bool TryOnModbusResponseTimeout(IModbusResponseHandler iresponsehandler, RequestPacket request, Object requestData)
        {
            try
            {
                iresponsehandler.OnModbusResponseTimeout(request, requestData);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Request Thread provides a state machine implementation for:
        // Selecting and Transmitting the Request.
        // Wait for the Response
        // Retry in case of a timeout or error
        // Call back application when complete or failed
        //
        private void RequestThread(System.Threading.CancellationToken token)
        {
            // Incremented on each unexpected exception and reset after each clean pass, but never
            // read.
            UInt32 ThreadErrorCount = 0;
            StateMachine stateMachine = StateMachine.Ready;
            Item itemOutstanding = null;
            ResponsePacket responsePacket = null;
            //
            // Main Thread Loop to be called
            // 
            while (true)
            {
                try
                {
                    // Check for Cancellation Request First
                    //
                    token.ThrowIfCancellationRequested();

                    // Any state that needs an item falls back to Ready when none is outstanding,
                    // so a null item never reaches Transact or the retry states.
                    if (itemOutstanding == null)
                        stateMachine = StateMachine.Ready;

                    switch (stateMachine)
                    {
                        //
                        // When the Ready State is called, the queues are checked for a request to process.
                        // The Hold Queue is processed first when the High Priority Queue is empty, otherwise
                        // the High, Medium and Low queues are processed in that order.  If a request is found,
                        // control is passed to the Transact State.
                        //
                        case StateMachine.Ready:
                            itemOutstanding = null;
                            responsePacket = null;
                            lock (m_lock)
                            {
                                ItemQueue queue = null;
                                // Held items resume only once no high priority work is waiting;
                                // otherwise the high queue, which the loop checks first, is served
                                // before them.
                                if (m_holdQueue.Count > 0 && m_queues[PRIORITY_HIGH].Count == 0)
                                {
                                    queue = m_holdQueue;
                                }
                                else
                                {
                                    // Process the High Priority Queue first, Medium Priority Queue second and Low Priority Queue last
                                    //
                                    for (Int16 ii = PRIORITY_HIGH; ii >= PRIORITY_LOW; ii--)
                                    {
                                        queue = m_queues[ii];
                                        // With the port closed, every priority queue is flushed,
                                        // which sends cancel callbacks, instead of being
                                        // transmitted.
                                        if (!IsOpen)
                                            queue.Clear();
                                        if (queue.Count > 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                                // If every queue is empty, queue is the low queue or the hold
                                // queue with Count 0, so nothing is dequeued and the thread
                                // sleeps.
                                if (queue.Count > 0)
                                {
                                    // Get the Next Available Request from the Queue
                                    //
                                    itemOutstanding = queue.Dequeue();
                                    responsePacket = (ResponsePacket)itemOutstanding.request.CreateResponsePacket();
                                    responsePacket.ResponseTimeout = Settings.ResponseTimeout;

                                    // Change State
                                    //
                                    stateMachine = StateMachine.Transact;
                                }
                            }
                            break;
                        //
                        // When the Transmit State is called, the Request and Response Packets are sent to be process.  
                        // When completed, the state machien is change to the Process Response or to the Error Handling States
                        //
                        case StateMachine.Transact:
                            try
                            {
                                // A pending High Priority request takes over; the current item is put on hold
                                //
                                lock (m_lock)
                                {
                                    // Runs on every Transact, including retries, so a retrying low
                                    // or medium item can be pre-empted. It keeps its attempt count
                                    // while it waits in the hold queue.
                                    if (m_queues[PRIORITY_HIGH].Count > 0 && (itemOutstanding.priority != ModbusRequestPriority.High))
                                    {
                                        m_holdQueue.Enqueue(itemOutstanding);
                                        itemOutstanding = m_queues[PRIORITY_HIGH].Dequeue();
                                        responsePacket = (ResponsePacket)itemOutstanding.request.CreateResponsePacket();
                                        responsePacket.ResponseTimeout = Settings.ResponseTimeout;
                                    }
                                }

                                // Tranmit the Item
                                //
                                base.Transact(itemOutstanding.request, responsePacket);

                                // Check for an Error returned from Tranmit
                                //
                                itemOutstanding.error = responsePacket.Error;
                                if (itemOutstanding.error != ModbusError.NoError)
                                {
                                    //
                                    // Errored Processing
                                    //
                                    if (itemOutstanding.error == ModbusError.ResponseTimeout)
                                    {
                                        stateMachine = StateMachine.Timeout;
                                        if (DebugWindow != null) DebugWindow.AddMessage("QueuedPort: Timeout");
                                    }
                                    else
                                    {
                                        stateMachine = StateMachine.Error;
                                        if (DebugWindow != null) DebugWindow.AddMessage("QueuedPort: Error");
                                    } 
                                }
                                else
                                {
                                    // Good State to go process the Response Data
                                    //
                                    stateMachine = StateMachine.ProcessResponse;
                                    if (DebugWindow != null) DebugWindow.AddMessage("QueuedPort: Response Receieved");
                                }
                            }
                            catch (Exception)
                            {
                                // The item is marked Unknown so the Error state retries it. The
                                // reported error comes from responsePacket.Error, which may still
                                // hold an earlier value.
                                itemOutstanding.error = ModbusError.Unknown;
                                stateMachine = StateMachine.Error;
                            }
                            break;
                        ///
                        /// Handle the Normal Response and Pass the Data to the App
                        /// 
                        case StateMachine.ProcessResponse:

                            // Pass the data to the callee
                            //
                            TryOnModbusResponse(itemOutstanding.iresponsehandler, itemOutstanding.request, itemOutstanding.requestData, responsePacket);
                            stateMachine = StateMachine.Loop;
                            break;

                        // 
                        // State to handle a timeout
                        // 
                        case StateMachine.Timeout:
                        case StateMachine.Error:
                            // Check if maximum retries exceeded
                            itemOutstanding.attempts++;
                            // attempts counts completed failures. For example, with maxattempts 3,
                            // the third failure reports and the first two go back to Transact.
                            if (itemOutstanding.attempts >= itemOutstanding.maxattempts)
                            {
                                if (stateMachine == StateMachine.Timeout)
                                {
                                    TryOnModbusResponseTimeout(itemOutstanding.iresponsehandler, itemOutstanding.request, itemOutstanding.requestData);
                                }
                                else
                                {
                                    TryOnModbusResponseError(itemOutstanding.iresponsehandler, itemOutstanding.request, itemOutstanding.requestData, responsePacket.Error);
                                }
                                stateMachine = StateMachine.Loop;
                            }
                            else
                            {
                                // attempts already incremented - change to transmit
                                // again to processes the request again
                                //
                                stateMachine = StateMachine.Transact;
                            }
                            break;

                        /// 
                        /// complete the request by getting ready for the next request
                        ///
                        case StateMachine.Loop:
                            stateMachine = StateMachine.Ready;
                            break;
                    }
                    // Only reached when the switch finishes without throwing; a thrown exception
                    // leaves the state unchanged and the same state is retried after the sleep.
                    ThreadErrorCount = 0;
                }
                // 
                // Exception handling 
                //
                catch (ThreadAbortException)
                {
                    // Consume the abort exception so the thread 
                    // dosen't cause an application Exception
                    //
                    Thread.ResetAbort();
                    return;          // No need to go back to the start loop so we just return
                }
                catch (OperationCanceledException)
                {
                    // Cancellation requested, exit the thread
                    //
                    return;
                }
                catch (Exception)
                {
                    ThreadErrorCount++;
                }
                // Sleep the thread until next polling
                //
                Thread.Sleep(THREAD_SLEEP);
            }
        }

        #endregion

        #region ModbusPort Override Methods

        // Implement the OnOpened() member of ModbusPort to start the Request Thread
        //
        protected override void OnOpened()
        {
            StartRequestThread();
        }

        // Implement the OnClosing() member of ModbusPort to stop the Request Thread
        //
        protected override void OnClosing()
        {
            // The queues are cleared before the thread stops, so the thread cannot pick up a
            // request that is then cut off by the stop.
            ClearRequests();
            StopRequestThread();
        }
        #endregion
                
        #region Public Access methods

        // Use this form to create the request.
        public void AddRequest(RequestPacket request, Object requestData, IModbusResponseHandler iresponsehandler)
        {
            // The bool result is discarded, so callers of this overload cannot tell that the
            // request was rejected.
            AddRequest(request, requestData, iresponsehandler, ModbusRequestPriority.Low);
        }

        // Use this form to Items from the queue based on the priority parameter. 
        //
        public bool AddRequest(RequestPacket request, Object requestData, IModbusResponseHandler iresponsehandler, ModbusRequestPriority priority)
        {
            // Check if the port is open
            //
            if (!IsOpen)
                return false;

            lock (m_lock)
            {
                // Check if we are within limits
                //
                if (GetOutstandingRequestCount(iresponsehandler) >= m_maxOutstandingRequests )
                    return false;

                // Get the appropriate queue to store the request
                //
                ItemQueue queue = m_queues[(byte)priority];
                // A full queue rejects the request instead of blocking or dropping older items.
                if (queue.Count >= MAX_REQUESTQUEUESIZE)
                    return false;

                // Add the request to the queue
                Item item = new Item(request, requestData, iresponsehandler, priority);
                queue.Enqueue(item);
                return true;
            }
        }

        // Use this form to clear the requests queued for a ResponseHandler
        //
        public void ClearRequests(IModbusResponseHandler iresponsehandler)
        {
            lock (m_lock)
            {
                for (byte ii = PRIORITY_LOW; ii <= PRIORITY_HIGH; ii++)
                {
                    m_queues[(int)ii].Clear(iresponsehandler);
                }
                m_holdQueue.Clear(iresponsehandler);
            }
        }

        // Uses this to get the number of outstanding request for a resposehandler
        public uint OutstandingRequestCount(IModbusResponseHandler iresponsehandler)
        {
            return GetOutstandingRequestCount(iresponsehandler);
        }

        // Use this function change the maximum number of allowed outstanding request
        public uint MaxOutstandingRequests
        {
            get
            {
                return m_maxOutstandingRequests;
            }
            set
            {
                // Not synchronised. A new value only affects later AddRequest calls, and lowering
                // it does not remove items already queued.
                m_maxOutstandingRequests = value;
            }
        }
        #endregion

    }   // End-Class ModbusQueuedPort
}
