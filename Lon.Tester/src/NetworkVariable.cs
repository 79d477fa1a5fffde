using System;
using System.Windows.Forms;
using LORRIRIA.LDV;
using LORRIRIA.LDV.Messages;

namespace Lon.Tester
{
	/// <summary>
	/// Maintains the network variable state information
	/// </summary>
	class NetworkVariable : ILDVPortSendCallback
	{
		/// <summary>
		/// None has an empty description, so it is shown as a blank.
		/// </summary>
		public enum MonitorMode
		{
			[System.ComponentModel.Description("")]
			None,
			Fetch,
			Poll
		}

		/// <summary>
		/// Initialize from connection specific network variable configuration
		/// </summary>
		/// <param name="descriptor">NV descriptor</param>
		/// <param name="nvconfig">NV connection specific configuration</param>
		public NetworkVariable(LORRIRIA.LDV.SIData.DescriptorRecord descriptor, LORRIRIA.LDV.NvConfigData.NvConfigRecord nvconfig)
		{
			this.m_index = descriptor.Index;
			this.m_name = descriptor.Name;
			this.m_snvtType = descriptor.SNVTType;
			this.m_direction = nvconfig.Direction;
			this.m_selector = nvconfig.Selector;
		}

		/// <summary>
		/// Clears the internal value state
		/// </summary>
		public void ClearValue()
		{
			// The failure count is not reset, so the value can be cleared again after one more
			// failure.
			lock (this.m_lock)
			{
				this.m_value = null;
				this.m_valueChanged = false;
				this.m_lastRequestTime = DateTime.MinValue;
				this.m_lastUpdateTime = DateTime.MinValue;
				this.m_pendingRequests = 0;
			}
		}

		/// <summary>
		/// Triggers an NvFetch message to refresh this value.
		/// </summary>
		/// <param name="port">LDV Port</param>
		/// <param name="neuronID">Target Neuron ID</param>
		public void FetchValue(LDVPort port, NeuronID neuronID)
		{
			lock (this.m_lock)
			{
				// Only one request is kept in flight at a time, and a value updated within the
				// last second is not asked for again.
				if (this.m_pendingRequests == 0)
				{
					// While m_lastUpdateTime is DateTime.MinValue, this interval is very large, so
					// a point with no value is asked for at once.
					TimeSpan time = DateTime.Now - this.m_lastUpdateTime;
					if (time.TotalSeconds > 1.0)
					{
						AppBuffer buffer = new AppBuffer(NIQueue.TQ, NIQueueCommand.Network);
						buffer.MsgHeader = new ExplicitMsgHeader(AddressMode.Explicit, ServiceType.Request);
						buffer.NetAddress = new SendNeuronIDAddress(neuronID);
						// The fetch addresses the point by its index, cast to a byte, so only the
						// low 8 bits of an index above 255 are sent.
						buffer.MsgData = new NvFetchMsg((byte)this.Index);

						port.Send(buffer, null, this);
						// The count rises after Send returns, while the lock is still held, so a
						// callback that takes the same lock sees the raised count.
						this.m_pendingRequests++;
						this.m_lastRequestTime = DateTime.Now;
					}
				}
				else
				{
					// A request with no callback after 10 seconds is dropped from the count, so
					// the next call can send a new one.
					TimeSpan time = DateTime.Now - this.m_lastRequestTime;
					if (time.TotalSeconds > 10.0)
					{
						this.m_pendingRequests = 0;
					}
				}
			}
		}

		/// <summary>
		/// Triggers an LDV Preprocessed poll for the value of this NV
		/// </summary>
		/// <param name="port">LDV Port</param>
		/// <param name="neuronID">Target Neuron ID</param>
		public void PollValue(LDVPort port, NeuronID neuronID)
		{
			lock (this.m_lock)
			{
				if (this.m_pendingRequests == 0)
				{
					TimeSpan time = DateTime.Now - this.m_lastUpdateTime;
					if (time.TotalSeconds > 1.0)
					{
						AppBuffer buffer = new AppBuffer(NIQueue.TQ, NIQueueCommand.Network);
						buffer.MsgHeader = new ExplicitMsgHeader(AddressMode.Explicit, ServiceType.Request);
						buffer.NetAddress = new SendNeuronIDAddress(neuronID);
						// Unlike a fetch, the poll addresses the point by its selector and
						// direction.
						buffer.MsgData = new UnprocessedNvMsg(this.m_selector, this.m_direction);

						port.Send(buffer, null, this);
						this.m_pendingRequests++;
						this.m_lastRequestTime = DateTime.Now;
					}
				}
				else
				{
					TimeSpan time = DateTime.Now - this.m_lastRequestTime;
					if (time.TotalSeconds > 10.0)
					{
						this.m_pendingRequests = 0;
					}
				}				
			}
		}

		/// <summary>
		/// Gets the direction of this NV (input/output)
		/// </summary>
		public LORRIRIA.LDV.Direction Direction
		{
			get { return this.m_direction; }
		}

		/// <summary>
		/// Gets the index of this NV
		/// </summary>
		public ushort Index
		{
			get { return this.m_index; }
		}

		/// <summary>
		/// Gets the last update time (valid only for monitored NVs)
		/// </summary>
		public DateTime LastUpdate
		{
			get { return this.m_lastUpdateTime; }
		}

		/// <summary>
		/// Gets or sets the NV monitor mode
		/// </summary>
		public MonitorMode Monitor
		{
			get { return this.m_monitorMode; }
			set
			{
				lock (this.m_lock)
				{
					m_monitorMode = value;
				}
			}
		}

		/// <summary>
		/// Gets the name of this NV
		/// </summary>
		public string Name
		{
			get { return this.m_name; }
		}

		/// <summary>
		/// Gets or sets the row object that represents this NV
		/// </summary>
		public DataGridViewRow Row
		{
			get { return this.m_row; }
			set
			{
				lock (this.m_lock)
				{
					this.m_row = value;
				}
			}
		}

		/// <summary>
		/// Gets the selector of this NV
		/// </summary>
		public ushort Selector
		{
			get { return this.m_selector; }
		}

		/// <summary>
		/// Gets the SNVT type of this NV
		/// </summary>
		public LORRIRIA.LDV.SNVTType SNVTType
		{
			get { return this.m_snvtType; }
		}

		/// <summary>
		/// Gets the current value of this NV
		/// </summary>
		public SNVT Value
		{
			get { return this.m_value; }
		}

		/// <summary>
		/// Gets whether the value changed with the last update
		/// </summary>
		public bool ValueChanged
		{
			get { return this.m_valueChanged; }
		}

		/// <summary>
		/// A completion that carries no response still frees the pending slot but leaves the
		/// failure count and the value alone.
		/// </summary>
		void LORRIRIA.LDV.ILDVPortSendCallback.OnSucceeded(LORRIRIA.LDV.AppBuffer sent, object data)
		{
			lock (this.m_lock)
			{
				// The count never drops below zero, even if a callback arrives after ClearValue or
				// a timeout has already reset it.
				if (this.m_pendingRequests > 0)
					this.m_pendingRequests--;
			}
		}

		void LORRIRIA.LDV.ILDVPortSendCallback.OnSucceeded(LORRIRIA.LDV.AppBuffer sent, LORRIRIA.LDV.AppBuffer response, object data)
		{
			lock (this.m_lock)
			{
				if (this.m_pendingRequests > 0)
					this.m_pendingRequests--;

				this.m_requestFailures = 0;

				if (response.MsgData is NvFetchResponse)
				{
					NvFetchResponse nvfetch = response.MsgData as NvFetchResponse;
					SNVT value = SNVTFactory.Create(this.m_snvtType, nvfetch.NvData);

					if (this.m_value == null)
					{
						this.m_valueChanged = true;
					}
					else
					{
						// A change is judged by the formatted text, so two readings that format
						// the same are treated as unchanged.
						this.m_valueChanged = ((this.m_value.FormattedValue == value.FormattedValue) == false);
					}

					// A first reply after ClearValue or after clearing on failures sets a value
					// without marking it changed, so the first value seen never counts as a
					// change.
					if (this.m_lastUpdateTime == DateTime.MinValue)
						this.m_valueChanged = false;

					this.m_value = value;
					this.m_lastUpdateTime = DateTime.Now;
				}
				else if (response.MsgData is UnprocessedNvMsg)
				{
					UnprocessedNvMsg nvfetch = response.MsgData as UnprocessedNvMsg;
					SNVT value = SNVTFactory.Create(this.m_snvtType, nvfetch.NvData);

					if (this.m_value == null)
					{
						this.m_valueChanged = true;
					}
					else
					{
						this.m_valueChanged = ((this.m_value.FormattedValue == value.FormattedValue) == false);
					}

					if (this.m_lastUpdateTime == DateTime.MinValue)
						this.m_valueChanged = false;

					this.m_value = value;
					this.m_lastUpdateTime = DateTime.Now;
				}
			}
		}

		void LORRIRIA.LDV.ILDVPortSendCallback.OnFailed(LORRIRIA.LDV.AppBuffer sent, object data)
		{
			lock (this.m_lock)
			{
				if (this.m_pendingRequests > 0)
					this.m_pendingRequests--;

				// The count stops at int.MaxValue so that a long run of failures cannot overflow
				// it into a negative number.
				if (this.m_requestFailures < int.MaxValue)
					this.m_requestFailures++;

				// more than three timeouts in a row - clear the value
				if (this.m_requestFailures > 3)
				{
					this.m_value = null;
					this.m_valueChanged = false;
					this.m_lastUpdateTime = DateTime.MinValue;
				}
			}
		}

		private object m_lock = new object();
		private string m_name = null;
		private ushort m_index = 0;
		private SNVTType m_snvtType = SNVTType.Invalid;
		private SNVT m_value;
		private Direction m_direction;
		private ushort m_selector = 0;
		private DataGridViewRow m_row;
		private DateTime m_lastRequestTime = DateTime.MinValue;
		private DateTime m_lastUpdateTime = DateTime.MinValue;
		private bool m_valueChanged = false;
		private int m_pendingRequests = 0;
		private int m_requestFailures = 0;
		private MonitorMode m_monitorMode = MonitorMode.None;
	}
}
