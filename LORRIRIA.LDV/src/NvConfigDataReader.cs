///////////////////////////////////////////////////////////////////////////////
// NvConfigDataReader.cs
//
// QUERY_NVCONFIG_MSG and QUERY_NVCONFIG_RESP reading class.
///////////////////////////////////////////////////////////////////////////////

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using LORRIRIA.LDV.Messages;

namespace LORRIRIA.LDV
{
	/// <summary>
	/// Queries the network-variable configuration of one node, entry by entry, on a background
	/// thread and collects the replies into an NvConfigData. Callers queue index pairs while the
	/// state is Ready, then call Start, which launches the worker loop and arms a one-shot timer.
	/// The worker steps a small state machine: it sends one request, waits until the port callback
	/// hands over the reply through a lock-guarded slot, and repeats until the queue is empty. The
	/// timer tick reads the shared state under the same lock, reports progress, and on Finished,
	/// Error or Cancelled stops the worker and raises the matching event.
	/// </summary>
	public sealed class NvConfigDataReader : IDisposable, ILDVPortSendCallback
	{
		private class MessageData
		{
			public int tag = 0;

			public MessageData(int tag)
			{
				this.tag = tag;
			}
		}

		/// <summary>
		/// One queued query; both values are narrowed to byte when the request message is built.
		/// </summary>
		private class NvIndex
		{
			public ushort nvIndex;
			public ushort primaryIndex;

			public NvIndex(ushort nvIndex, ushort primaryIndex)
			{
				this.nvIndex		= nvIndex;
				this.primaryIndex	= primaryIndex;
			}
		}

		/// <summary>
		/// Ready accepts new indexes. Start, Request and Response are the worker's active steps.
		/// Finished, Cancelled and Error are end states that the worker idles in and the timer
		/// reacts to.
		/// </summary>
		private enum QueryState
		{
			Ready,
			Start,
			Request,
			Response,
			Finished,
			Cancelled,
			Error,
		}

		/// <summary>
		/// Delay in milliseconds before the one-shot progress timer fires; each tick that is not in
		/// an end state re-arms it with the same delay.
		/// </summary>
		private const int TIMER_INTERVAL = 100;

		private bool						m_disposed		= false;
		private LDVPort						m_port			= null;
		private NeuronID					m_neuronID		= null;

		private ThreadSafeQueue<NvIndex>	m_indexes		= null;

		private Thread						m_thread		= null;
		private System.Threading.Timer		m_timer			= null;

		/// <summary>
		/// Last percentage reported, so ProgressChanged fires only when the value changes.
		/// </summary>
		private int							m_progress		= 0;
		/// <summary>
		/// Guards the state, counters, result and response slot, which the worker, the timer
		/// callback and the port callback all touch.
		/// </summary>
		private object						m_sharedDataLock= new object();
		private QueryState					m_queryState	= QueryState.Ready;
		private NvConfigData				m_nvConfigData	= null;
		/// <summary>
		/// Queue length taken at Start; m_position counts the replies stored so far, and their
		/// ratio drives progress.
		/// </summary>
		private int							m_length		= 0;
		private int							m_position		= 0;
		/// <summary>
		/// Filled by the port callback and emptied by GetResponse; null means no reply is waiting.
		/// </summary>
		private AppBuffer					m_response		= null;
		private MessageData					m_responseData	= null;


		public NvConfigDataReader(LDVPort port, NeuronID neuronID)
		{
			Debug.Assert(port != null, "port == null.");
			Debug.Assert(port.IsOpen, "Port not open.");
			Debug.Assert(neuronID != null, "neuronID == null.");

			m_indexes	= new ThreadSafeQueue<NvIndex>(10);
			// Created without a due time, so it does not fire until Start arms it with Change.
			m_timer		= new System.Threading.Timer(OnTimer_Tick);

			m_port		= port;
			m_neuronID	= neuronID;
		}

		~NvConfigDataReader()
		{
			Dispose();
		}

		#region IDisposable Members

		public void Dispose()
		{
			if (m_disposed)
				return;

			StopQueryThread();

			m_timer.Dispose();

			m_disposed = true;
			GC.SuppressFinalize(this);
		}

		void IDisposable.Dispose()
		{
			Dispose();
		}

		#endregion


		#region ILDVPortSendCallback Members

		void ILDVPortSendCallback.OnSucceeded(AppBuffer sent, object data)
		{
		}

		void ILDVPortSendCallback.OnSucceeded(AppBuffer sent, AppBuffer response, object data)
		{
			// Puts the reply into the shared slot; the worker takes it on its next pass in the
			// Response state.
			SetResponse(response, data as MessageData);
		}

		void ILDVPortSendCallback.OnFailed(AppBuffer sent, object data)
		{
			// A failed send ends the run, because the worker's write-back never replaces Error.
			lock (m_sharedDataLock)
				m_queryState = QueryState.Error;
		}

		#endregion


		#region Events

		public event EventHandler				Cancelled;
		public event EventHandler				Error;
		public event EventHandler				Finished;
		public event EventHandler				Started;
		public event ProgressChangedEventHandler	ProgressChanged;


		/// <summary>
		/// Each Fire method swallows exceptions from subscribers, so a failing handler cannot break
		/// the timer callback or the caller.
		/// </summary>
		private void FireCancelled()
		{
			try
			{
				if (Cancelled != null)
					Cancelled(this, new EventArgs());
			}
			catch
			{
			}
		}

		private void FireError()
		{
			try
			{
				if (Error != null)
					Error(this, new EventArgs());
			}
			catch
			{
			}
		}

		private void FireFinished()
		{
			try
			{
				if (Finished != null)
					Finished(this, new EventArgs());
			}
			catch
			{
			}
		}

		private void FireProgressChanged(int progressPercent)
		{
			try
			{
				if (ProgressChanged != null)
					ProgressChanged(this, new ProgressChangedEventArgs(progressPercent, string.Empty));
			}
			catch
			{
			}
		}

		private void FireStarted()
		{
			try
			{
				if (Started != null)
					Started(this, new EventArgs());
			}
			catch
			{
			}
		}


		#endregion


		#region Thread

		private void StartQueryThread()
		{
			if (m_thread != null)
				return;

			m_thread				= new Thread(QueryThread);
			m_thread.Priority		= ThreadPriority.AboveNormal;

			m_thread.Start();
		}

		private void StopQueryThread()
		{
			if (m_thread == null)
				return;

			// Abort raises ThreadAbortException in the worker, which catches it and returns; Join
			// waits at most 200 ms for that.
			m_thread.Abort();
			m_thread.Join(200);
		}


		/// <summary>
		/// Each pass copies the shared state under the lock, advances it one step in local
		/// variables, then writes the result back under the lock. Working on copies keeps the lock
		/// short and lets the port callback store a reply between passes.
		/// </summary>
		private void QueryThread()
		{
			StopWatchTimer		timerThread		= new StopWatchTimer();

			NvIndex				nvIndex			= null;
			AppBuffer			response		= null;
			MessageData			responseData	= null;

			NvConfigData		nvConfigData	= null;


			timerThread.Start();

			while (true)
			{
				try
				{
					QueryState		queryState;
					int				length;
					int				position;


					#region Get Shared Data

					lock (m_sharedDataLock)
					{
						queryState	= m_queryState;
						length		= m_length;
						position	= m_position;
					}

					#endregion


					switch (queryState)
					{
						case QueryState.Ready:
							break;

						#region Start

						case QueryState.Start:

							lock (m_sharedDataLock)
								m_nvConfigData = null;

							nvConfigData		= new NvConfigData();
							length				= m_indexes.Count;
							position			= 0;

							// Clears any leftover reply so it cannot be taken as the answer to the
							// first request.
							SetResponse(null, null);

							// An empty queue finishes at once with an empty result, and progress
							// stays at 0 because length is 0.
							queryState		= (m_indexes.Count > 0 ? QueryState.Request :QueryState.Finished);

							break;

						#endregion

						#region Request

						case QueryState.Request:

							nvIndex				= m_indexes.Dequeue();

							#region Create Request

							AppBuffer			request				= new AppBuffer(NIQueue.TQ, NIQueueCommand.Network);
							request.MsgHeader	= new ExplicitMsgHeader(AddressMode.Explicit, ServiceType.Request);
							request.NetAddress	= new SendNeuronIDAddress(m_neuronID);
							request.MsgData		= new QueryNvConfigMsg((byte)nvIndex.nvIndex, (byte)nvIndex.primaryIndex);

							#endregion


							m_port.Send(request, null, this);


							// The loop then polls every pass until the callback stores an answer.
							// A reply that is not a QueryNvConfigResponse is consumed and ends the
							// run with an error.
							queryState		= QueryState.Response;

							break;

						#endregion

						#region Response

						case QueryState.Response:

							GetResponse(out response, out responseData);

							#region Parse Response

							// With no reply yet the state stays Response and the next pass polls
							// again.
							if (response != null)
							{
								if (response.MsgData is QueryNvConfigResponse)
								{
									QueryNvConfigResponse		config		= response.MsgData as QueryNvConfigResponse;


									// Example: with 4 queued indexes, after the third reply
									// position is 3 and the timer reports 75%.
									position++;
									nvConfigData.Add(nvIndex.nvIndex, nvIndex.primaryIndex, config);

									queryState		= (m_indexes.Count == 0 ? QueryState.Finished : QueryState.Request);
								}
								else
								{
									queryState		= QueryState.Error;
								}
							}

							#endregion

							break;

						#endregion

						case QueryState.Finished:
						case QueryState.Cancelled:
						case QueryState.Error:
							break;
						
						default:
							queryState	= QueryState.Error;
							break;
					}


					#region Set Shared Data

					lock (m_sharedDataLock)
					{
						// Error is sticky: once set here or by OnFailed, later passes cannot
						// replace it.
						if (m_queryState != QueryState.Error)
							m_queryState		= queryState;

						// The collected data becomes visible through NvConfigData only when the
						// run reaches Finished.
						if (m_queryState == QueryState.Finished)
							m_nvConfigData	= nvConfigData;

						m_length			= length;
						m_position			= position;
					}

					#endregion
				}
				catch (ThreadAbortException)
				{
					// ResetAbort stops the abort from being raised again, so the thread ends by
					// returning.
					Thread.ResetAbort();
					return;
				}
				catch (Exception)
				{
					// Eat exceptions because the worker thread must stay alive.
					continue;
				}


				// Let other threads run and preserve cpu.

				if (timerThread.MilliSeconds > 1.0)			// 1 = 1 millisecond
				{
					// After more than 1 ms of busy looping, the thread yields for 1 ms and
					// restarts the measurement.
					Thread.Sleep(1);
					timerThread.Reset();
				}
			}
		}


		#endregion


		#region Methods

		/// <summary>
		/// Taking the reply also clears the slot, so each reply is handled only once.
		/// </summary>
		private void GetResponse(out AppBuffer response, out MessageData responseData)
		{
			lock (m_sharedDataLock)
			{
				response		= m_response;
				responseData	= m_responseData;

				m_response		= null;
				m_responseData	= null;
			}
		}

		private void SetResponse(AppBuffer response, MessageData responseData)
		{
			lock (m_sharedDataLock)
			{
				m_response		= response;
				m_responseData	= responseData;
			}
		}

		private void OnTimer_Tick(object data)
		{
			QueryState		queryState;
			double			length;
			double			position;
			int				progress;


			// Once the worker has ended, the tick does nothing and the timer is not re-armed.
			if (!m_thread.IsAlive)
				return;


			#region Get Shared Data

			lock (m_sharedDataLock)
			{
				queryState	= m_queryState;
				length		= m_length;
				position	= m_position;
			}

			#endregion


			// Example: position 1 of length 3 gives (int)33.33, which is 33.
			progress	= (length <= 0 ? 0 : (int)(100.0 * position / length));
			if (m_progress != progress)
			{
				m_progress	= progress;
				FireProgressChanged(m_progress);
			}


			// In an end state the worker is stopped before the event is raised, and the timer is
			// not re-armed, so ticking ends.
			switch (queryState)
			{
				case QueryState.Cancelled:
					StopQueryThread();			// Stop communication thread.

					FireCancelled();
					break;

				case QueryState.Error:
					StopQueryThread();			// Stop communication thread.

					FireError();
					break;

				case QueryState.Finished:
					StopQueryThread();			// Stop communication thread.

					FireFinished();
					break;


				// A period of -1 keeps the timer one-shot, so each tick schedules the next one
				// itself.
				default:
					// Continue to run.

					m_timer.Change(TIMER_INTERVAL, -1);
					break;
			}
		}


		public void Start()
		{
			if (m_thread != null)
				return;


			// The worker is started before the state becomes Start; until then it idles in Ready.
			StartQueryThread();

			lock (m_sharedDataLock)
			{
				m_progress			= 0;
				m_queryState		= QueryState.Start;
			}


			// Startup update timer.

			m_timer.Change(TIMER_INTERVAL, -1);

			FireStarted();
		}

		public void Cancel()
		{
			if (m_thread == null)
				return;


			// The worker is stopped first, so its write-back cannot replace Cancelled afterwards.
			StopQueryThread();


			lock (m_sharedDataLock)
				m_queryState		= QueryState.Cancelled;


			// Stop update timer.

			m_timer.Change(-1, -1);

			FireCancelled();
		}

		public bool HasError
		{
			get { return m_queryState == QueryState.Error; }
		}

		public bool IsFinished
		{
			get { return m_queryState == QueryState.Finished; }
		}

		public bool WasCancelled
		{
			get { return m_queryState == QueryState.Cancelled; }
		}


		public void AddNvIndex(ushort nvIndex)
		{
			// Indexes can only be queued before Start; later calls are ignored without an error.
			if (m_queryState != QueryState.Ready)
				return;

			AddNvIndex(nvIndex, 0);
		}

		public void AddNvIndex(ushort nvIndex, ushort primaryIndex)
		{
			if (m_queryState != QueryState.Ready)
				return;

			m_indexes.Enqueue(new NvIndex(nvIndex, primaryIndex));
		}

		public void AddNvIndexes(SIData sidata)
		{
			// The Ready check comes first, so outside Ready even a null argument returns without
			// throwing.
			if (m_queryState != QueryState.Ready)
				return;

			if (sidata == null)
				throw new ArgumentNullException();

			// An incomplete SIData is rejected; otherwise each descriptor's Index is queued with
			// primary index 0.
			if (!sidata.IsComplete)
				throw new LDVException(ErrorMessage.InvalidData);


			foreach (SIData.DescriptorRecord descriptor in sidata.Descriptors)
				AddNvIndex(descriptor.Index, 0);
		}


		/// <summary>
		/// Null until a run finishes; a run that ends in Error or Cancelled leaves it null.
		/// </summary>
		public NvConfigData NvConfigData
		{
			get { return m_nvConfigData; }
		}


		#endregion
	}
}
