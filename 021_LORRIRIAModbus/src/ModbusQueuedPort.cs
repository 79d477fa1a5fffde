/*
 * Queues Modbus requests and runs them on one background thread, so callers are notified through
 * IModbusResponseHandler instead of blocking. AddRequest puts items into one of three priority
 * queues under m_lock. RequestThread takes one item at a time, runs the inherited Transact, then
 * calls the handler's response, error or timeout callback on the worker thread, retrying failures
 * until maxattempts. A high-priority arrival displaces a lower item into the hold queue, which is
 * served before normal work once no high items wait. Opening the port starts the thread; closing
 * or disposing cancels queued items and stops it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using LORRIRIA.Modbus.Packets;

namespace LORRIRIA.Modbus
{
	public class ModbusQueuedPort : ModbusPort, IDisposable
	{
		/// <summary>
		/// Per-priority cap checked by AddRequest; the 51st item for one priority is refused.
		/// </summary>
		private const int		MAX_REQUESTQUEUESIZE		= 50;
		/// <summary>
		/// Used only as the initial list capacity of each ItemQueue; nothing limits the hold queue
		/// to this size.
		/// </summary>
		private const int		MAX_HOLDQUEUESIZE			= 5;
		/// <summary>
		/// Per-handler cap counted across the three priority queues; held and in-flight items are
		/// not counted.
		/// </summary>
		private const uint		MAX_OUTSTANDINGREQUESTS		= 10;
		/// <summary>
		/// Pause in milliseconds after every worker step; twice this is the Join wait when
		/// stopping.
		/// </summary>
		private const int		THREAD_SLEEP				= 50;
		/// <summary>
		/// Indexes into m_queues; the worker treats index 2 as the queue whose items may displace
		/// others.
		/// </summary>
		private const byte		PRIORITY_LOW				= 0;
		private const byte		PRIORITY_MEDIUM				= 1;
		private const byte		PRIORITY_HIGH				= 2;
		/// <summary>
		/// Guards all queues. It is taken by callers adding or clearing requests and by the worker
		/// when picking or displacing an item, but not held during Transact.
		/// </summary>
		private object			m_lock;
		private ItemQueue[]		m_queues;
		private ItemQueue		m_holdQueue;
		private Thread			m_requestThread;

		/// <summary>
		/// Each worker loop iteration handles one state and then sleeps. A successful request
		/// passes Ready, Transact, ProcessResponse and Loop: four iterations, so at least 200 ms of
		/// sleep on top of the exchange itself.
		/// </summary>
		private enum StateMachine : byte
		{
			Ready				= 1,
			Transact			= 2,
			ProcessResponse		= 3,
			Timeout				= 4,
			Error				= 5,
			Loop				= 6
		};
		private class Item
		{
			public RequestPacket			request;
			public object					requestData			= null;
			public IModbusResponseHandler	iresponsehandler;
			public byte						attempts;
			public byte						maxattempts;
			public ModbusRequestPriority	priority;
			public ModbusError				error;

			public Item(RequestPacket request, object requestData, IModbusResponseHandler iresponsehandler, ModbusRequestPriority priority)
			{
				if(request == null)
					throw new ArgumentException();
				if(iresponsehandler == null)
					throw new ArgumentException();

				this.request				= request;
				this.requestData			= requestData;
				this.iresponsehandler		= iresponsehandler;
				this.attempts				= 0;
				// One more than MaxRetries. Since the inherited Transact also tries MaxRetries + 1
				// times per call, MaxRetries 2 can mean up to 3 × 3 = 9 sends before the handler
				// is told of a timeout.
				this.maxattempts			= (byte)(request.MaxRetries+1);
				this.priority				= priority;
				this.error					= ModbusError.NoError;
			}
		}
		/// <summary>
		/// FIFO list of items; Dequeue removes from the front, so its cost grows with the number
		/// queued.
		/// </summary>
		private class ItemQueue
		{
			private List<Item>		m_list;

			public ItemQueue()
			{
				m_list						= new List<Item>(MAX_HOLDQUEUESIZE);
			}
			public void Enqueue(Item item)
			{
				m_list.Add(item);
			}
			public Item Dequeue()
			{
				if(m_list.Count == 0)
					throw new InvalidOperationException("The Queue is Empty");

				Item item					= m_list[0];
				m_list.RemoveAt(0);
				return item;
			}
			public int Count
			{
				get
				{
					return m_list.Count;
				}
			}
			/// <summary>
			/// Matches handlers by reference, as == on an interface type does.
			/// </summary>
			public uint GetCount(IModbusResponseHandler iresponsehandler)
			{
				uint count					= 0;
				for(int index=0 ; index<m_list.Count ; index++)
				{
					if(m_list[index].iresponsehandler == iresponsehandler)
						count++;
				}

				return count;
			}
			/// <summary>
			/// Each removed item is reported as cancelled; a handler that throws stops the loop,
			/// leaving later items queued.
			/// </summary>
			public void Clear()
			{
				while(m_list.Count > 0)
				{
					Item item				= m_list[0];
					m_list.RemoveAt(0);

					if(item.iresponsehandler != null)
					{
						item.iresponsehandler.OnModbusRequestCancelled(item.request, item.requestData);
					}
				}
			}
			public void Clear(IModbusResponseHandler iresponsehandler)
			{
				// Walks backwards so RemoveAt doesn't shift items not yet visited.
				for(int index=m_list.Count-1 ; index>=0 ; index--)
				{
					Item item				= m_list[index];
					if(item.iresponsehandler == iresponsehandler)
					{
						m_list.RemoveAt(index);

						if(item.iresponsehandler != null)
						{
							item.iresponsehandler.OnModbusRequestCancelled(item.request, item.requestData);
						}
					}
				}
			}
			public bool Contains(Item item)
			{
				return m_list.Contains(item);
			}
		}

		/// <summary>
		/// Only builds empty queues; the worker thread starts from OnOpened when the port opens.
		/// </summary>
		public ModbusQueuedPort()
		{
			m_lock					    = new object();
			m_queues				    = new ItemQueue[3];
			m_holdQueue				    = new ItemQueue();
			for(byte index=0 ; index<3 ; index++)
			{
				m_queues[index]		    = new ItemQueue();
			}
		}
		~ModbusQueuedPort()
		{
			StopRequestThread();
		}

		#region Interface IDisposable

		public void Dispose()
		{
			// Cancels queued items before stopping the worker; the serial port itself is left as
			// it is.
			ClearRequests();
			StopRequestThread();
		}

		#endregion

		#region Private Methods

		private void ClearRequests()
		{
			lock(m_lock)
			{
				m_holdQueue.Clear();
				for(byte index=0 ; index<3 ; index++)
				{
					m_queues[index].Clear();
				}
			}
		}
		private void ClearRequests(ModbusRequestPriority priority)
		{
			lock(m_lock)
			{
				m_queues[(byte)priority].Clear();
			}
		}
		/// <summary>
		/// Re-entering m_lock from AddRequest is allowed because Monitor locks are re-entrant on
		/// the same thread.
		/// </summary>
		private uint GetOutstandingRequestCount(IModbusResponseHandler iresponsehandler)
		{
			uint count				    = 0;

			lock(m_lock)
			{
				for(byte index=0 ; index<3 ; index++)
				{
					count			    += m_queues[index].GetCount(iresponsehandler);
				}
			}

			return count;
		}
		private void StartRequestThread()
		{
			m_requestThread				= new Thread(RequestThread);
			// Background thread, so it does not keep the process alive on exit.
			m_requestThread.IsBackground	= true;
			m_requestThread.Start();
		}
		private void StopRequestThread()
		{
			if(m_requestThread == null)
				return;

			// Abort raises ThreadAbortException in the worker, which its loop catches to exit;
			// Join then waits at most 100 ms before the reference is dropped.
			m_requestThread.Abort();
			m_requestThread.Join(THREAD_SLEEP*2);
			m_requestThread				= null;
		}
		/// <summary>
		/// These wrappers swallow handler exceptions so a failing callback can't end the worker
		/// loop; callers ignore the returned flag.
		/// </summary>
		private bool TryOnModbusRequestCancelled(IModbusResponseHandler iresponsehandler, RequestPacket request, object requestData)
		{
			try
			{
				iresponsehandler.OnModbusRequestCancelled(request, requestData);
				return true;
			}
			catch(Exception)
			{
			}
			return false;
		}
		private bool TryOnModbusResponse(IModbusResponseHandler iresponsehandler, RequestPacket request, object requestData, ResponsePacket response)
		{
			try
			{
				iresponsehandler.OnModbusResponse(request, requestData, response);
				return true;
			}
			catch(Exception)
			{
			}
			return false;
		}
		private bool TryOnModbusResponseError(IModbusResponseHandler iresponsehandler, RequestPacket request, object requestData, ModbusError error)
		{
			try
			{
				iresponsehandler.OnModbusResponseError(request, requestData, error);
				return true;
			}
			catch(Exception)
			{
			}
			return false;
		}
		private bool TryOnModbusResponseTimeout(IModbusResponseHandler iresponsehandler, RequestPacket request, object requestData)
		{
			try
			{
				iresponsehandler.OnModbusResponseTimeout(request, requestData);
				return true;
			}
			catch(Exception)
			{
			}
			return false;
		}

		#endregion

		#region Thread Methods

		private void RequestThread()
		{
			uint					errorcount			    = 0;
			StateMachine			state				    = StateMachine.Ready;
			Item					item			        = null;
			ResponsePacket			responsepacket		    = null;

			while(true)
			{
				try
				{
					// A missing item forces Ready, so later states can assume item is set.
					if(item == null)
						state						= StateMachine.Ready;

					switch(state)
					{
					case StateMachine.Ready:
						item						= null;
						responsepacket				= null;
						
						lock(m_lock)
						{
							ItemQueue queue			= null;
							// A displaced item resumes only while no high-priority item is
							// waiting. Otherwise the priority queues are scanned from index 2 down
							// to 0.
							if(m_holdQueue.Count > 0 && m_queues[2].Count == 0)
							{
								queue				= m_holdQueue;
							}
							else
							{
								for(short index=2 ; index>=0 ; index--)
								{
									queue			= m_queues[index];
									// With the port closed, each scanned queue is emptied with
									// cancel callbacks, so none stays non-empty and all three get
									// cleared; the hold queue is not.
									if(!IsOpen)
										queue.Clear();
									if(queue.Count > 0)
										break;
								}
							}
							// If everything is empty, queue ends as m_queues[0] with no items, and
							// the state stays Ready for the next poll.
							if(queue.Count > 0)
							{
								item				= queue.Dequeue();
								responsepacket		= item.request.CreateResponsePacket();
								// Each picked item gets a fresh response with the timeout from the
								// current Settings.
								responsepacket.ResponseTimeout  = Settings.ResponseTimeout;
								state				= StateMachine.Transact;
							}
						}

						break;

					case StateMachine.Transact:
						try
						{
							lock(m_lock)
							{
								// Checked before every send, retries included. A waiting high item
								// pushes the current one to the back of the hold queue, keeping
								// its attempt count, and is sent instead.
								if(m_queues[2].Count > 0 && item.priority != ModbusRequestPriority.High)
								{
									m_holdQueue.Enqueue(item);
									item			= m_queues[2].Dequeue();
									responsepacket = item.request.CreateResponsePacket();
									responsepacket.ResponseTimeout = Settings.ResponseTimeout;
								}
							}
							// Runs outside m_lock, so AddRequest and ClearRequests aren't blocked
							// during the exchange.
							Transact(item.request, responsepacket);

							item.error					= responsepacket.Error;
							if(item.error != ModbusError.NoError)
							{
								if(item.error == ModbusError.ResponseTimeout)
									state			= StateMachine.Timeout;
								else
									state			= StateMachine.Error;
							}
							else
							{
								state				= StateMachine.ProcessResponse;
							}
						}
						catch(Exception)
						{
							// An exception during the exchange is treated as a non-timeout failure
							// and uses the same attempt count.
							item.error				= ModbusError.Unknown;
							state					= StateMachine.Error;
						}

						break;

					case StateMachine.ProcessResponse:
						TryOnModbusResponse(item.iresponsehandler, item.request, item.requestData, responsepacket);
						state						= StateMachine.Loop;

						break;
					case StateMachine.Timeout:
					case StateMachine.Error:
						item.attempts++;

						// Example: maxattempts 1 notifies after the first failure, while
						// maxattempts 3 goes back to Transact twice first.
						if(item.attempts >= item.maxattempts)
						{
							if(state == StateMachine.Timeout)
							{
								TryOnModbusResponseTimeout(item.iresponsehandler, item.request, item.requestData);
							}
							else
							{
								TryOnModbusResponseError(item.iresponsehandler, item.request, item.requestData, responsepacket.Error);
							}
							state					= StateMachine.Loop;
						}
						else
						{
							state					= StateMachine.Transact;
						}
						break;
					case StateMachine.Loop:
						state						= StateMachine.Ready;

						break;
					}

					errorcount						= 0;
				}
				catch(ThreadAbortException)
				{
					// Abort ends the loop; any other exception is counted, and the loop continues
					// after the sleep.
					break;
				}
				catch(Exception)
				{
					errorcount++;
				}

				// This is also the idle poll interval when all queues are empty.
				Thread.Sleep(THREAD_SLEEP);
			}
		}

		#endregion

		#region Protected Methods

		protected override void OnOpened()
		{
			StartRequestThread();
		}
		/// <summary>
		/// Runs from Close and from Open before the port is touched, so pending items are cancelled
		/// and the worker stops before the port closes.
		/// </summary>
		protected override void OnClosing()
		{
			ClearRequests();
			StopRequestThread();
		}

		#endregion

		#region Public Methods

		public void AddRequest(RequestPacket request, object requestData, IModbusResponseHandler iresponsehandler)
		{
			// Uses low priority and discards the accepted flag.
			AddRequest(request, requestData, iresponsehandler, (ModbusRequestPriority)PRIORITY_LOW);
		}
		/// <summary>
		/// Returns false when the port is closed, when this handler already has 10 items queued, or
		/// when the chosen priority queue holds 50. A null request or handler throws
		/// ArgumentException from Item.
		/// </summary>
		public bool AddRequest(RequestPacket request, object requestData, IModbusResponseHandler iresponsehandler, ModbusRequestPriority priority)
		{
			if(!IsOpen)
				return false;

			lock(m_lock)
			{
				if(GetOutstandingRequestCount(iresponsehandler) >= MAX_OUTSTANDINGREQUESTS)
					return false;

				ItemQueue queue				    = m_queues[(byte)priority];
				if(queue.Count >= MAX_REQUESTQUEUESIZE)
					return false;

				Item item					    = new Item(request, requestData, iresponsehandler, priority);
				queue.Enqueue(item);
				return true;
			}
		}

		/// <summary>
		/// Cancels this handler's items in the hold and priority queues; an item already taken by
		/// the worker still gets its result callback.
		/// </summary>
		public void ClearRequests(IModbusResponseHandler iresponsehandler)
		{
			lock(m_lock)
			{
				m_holdQueue.Clear(iresponsehandler);
				for(byte index=0 ; index<3 ; index++)
				{
					m_queues[index].Clear(iresponsehandler);
				}
			}
		}
		public uint OutstandingRequestCount(IModbusResponseHandler iresponsehandler)
		{
			return GetOutstandingRequestCount(iresponsehandler);
		}

		#endregion
	}
}
