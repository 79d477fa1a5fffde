/*
 * Polls ranges of Modbus addresses from one device through a queued port and keeps the latest
 * value of each address in a table of ModbusRegister objects. Callers add address ranges to a
 * nested list. The list merges ranges that touch or overlap and share interval and priority, cuts
 * large ones into chunks of at most MaxRegistersPerRange, and keeps them sorted by start address.
 * A 500 ms timer sends a read for one due range at a time, once Open has been called and the port
 * is open, and picks the range by its priority number minus a growing boost. The port reports back
 * through a nested handler that forwards to the channel, which either writes the returned values
 * into the table or, after repeated errors, clears them. Single holding-register and coil writes
 * are queued at high priority, and the file also defines a locked response queue and an exception
 * whose message comes from an error code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using LORRIRIA.Modbus.Packets;
using LORRIRIA.Modbus.Packets.ReadCoils;
using LORRIRIA.Modbus.Packets.ReadDiscreteInputs;
using LORRIRIA.Modbus.Packets.ReadHoldingRegisters;
using LORRIRIA.Modbus.Packets.ReadInputRegisters;
using LORRIRIA.Modbus.Packets.WriteSingleCoil;
using LORRIRIA.Modbus.Packets.WriteSingleRegister;

#pragma warning disable 1591			// disable warning for missing XML comment

namespace LORRIRIA.Modbus
{
    /// <summary>
    /// Owns the range list, the register table and the polling timer; m_lock guards ranges and
    /// registers, while m_timerLock keeps timer passes from overlapping.
    /// </summary>
    public class ModbusRegisterChannel
    {
		// ***************************************************************************************
        #region - [RegisterRange] class definition		-
		// ***************************************************************************************

		class RegisterRange
        {
			/// <summary>
			/// Lower numbers win in ProcessNextRequest, so 0 is most urgent and the default 16 is
			/// least urgent. The boost is subtracted from this number and stops at 100, so the
			/// effective priority runs from -100 to 16.
			/// </summary>
			const byte MIN_PRIORITY     = 0;
			const byte MAX_PRIORITY     = 16;
			const byte DEFAULT_PRIORITY = 16;
			const byte MAX_PRIORITYBOOST= 100;
			
			// member variables
			ModbusRegisterType      m_registerType;
            ushort                  m_minAddress;
            ushort                  m_maxAddress;
            TimeSpan                m_updateInterval;
			DateTime				m_lastResponseTime;

			/// <summary>
			/// Counts consecutive failed reads; it saturates at 255 and is reset by a successful
			/// response.
			/// </summary>
			byte					m_readErrors        = 0;
			byte					m_updatePriority    = DEFAULT_PRIORITY;
			
			/// <summary>
			/// Grows by one on each timer pass in which the range is due; it is cleared on a
			/// response, on a timeout, and when errors pass the limit.
			/// </summary>
			ushort					m_updatePriorityBoost = 0;

			// ======================================== RegisterRange.constructor ===========
			public RegisterRange(ushort minAddress, 
								 ushort maxAddress, 
							     int	updateIntervalSeconds,
								 byte	updatePriority)
			{
				// Both ends must map to the same register type so one read request can cover the
				// range; ranges of type Unknown are rejected as well.
				ModbusRegisterType regTypeMin = ModbusTool.GetPlcRegisterType(minAddress);
				ModbusRegisterType regTypeMax = ModbusTool.GetPlcRegisterType(maxAddress);
				if (regTypeMin != regTypeMax)
				{
					throw new ArgumentException("Addresses have incompatible Register Types");
				}
				if (regTypeMin == ModbusRegisterType.Unknown)
				{
					throw new ArgumentException("Invalid Register Type");
				}
				// Zero or negative intervals throw; valid ones are then clamped to 1..86400
				// seconds, so 100000 becomes 86400.
				if (updateIntervalSeconds <= 0)
				{
					throw new ArgumentException("Update Interval must be >= 0");
				}

				m_registerType	  = regTypeMin;
				// The ends may be passed in either order: giving 20 and then 10 stores the range
				// 10..20.
				m_minAddress      = Math.Min(minAddress, maxAddress);
				m_maxAddress      = Math.Max(minAddress, maxAddress);
				updateIntervalSeconds = Math.Max(UPDATEINTERVAL_MIN, updateIntervalSeconds);
				updateIntervalSeconds = Math.Min(UPDATEINTERVAL_MAX, updateIntervalSeconds);
				m_updateInterval  = new TimeSpan(0,0,updateIntervalSeconds);

				// Priorities above 16 are capped, so 200 becomes 16, the least urgent value.
				if (updatePriority > MAX_PRIORITY)
				{
					updatePriority = MAX_PRIORITY;
				}
				m_updatePriority  = updatePriority;

				// The scheduler adds UpdateInterval to this stamp to decide when the range is
				// first due.
				m_lastResponseTime = ModbusRegister.InvalidTimeStamp;
			}
			public RegisterRange(ushort minAddress, 
								 ushort maxAddress, 
							     int    updateIntervalSeconds)
				: this(minAddress, maxAddress, updateIntervalSeconds, DEFAULT_PRIORITY)
			{
			}
			// ======================================== ClearPriorityBoost (void) ===========
			public void ClearPriorityBoost()
			{
				m_updatePriorityBoost = 0;
			}
			// ======================================== BoostPriority (void) ================
			public void BoostPriority()
			{
				if (m_updatePriorityBoost < MAX_PRIORITYBOOST)
				{
					m_updatePriorityBoost ++;
				}
			}
			// ======================================== CanCombine (bool) ==================
			public bool CanCombine(RegisterRange range)
			{
				bool ret = false;
				// Ranges can merge when they touch or overlap and share both interval and
				// priority. For example, 10..19 and 20..29 at 1 s and priority 16 can merge, but
				// they cannot if one of them polls every 5 s.
				ret |= IsAdjacent(range);
				ret |= IsIntersecting(range);
				ret &= (m_updateInterval == range.m_updateInterval);
				ret &= (m_updatePriority == range.m_updatePriority);
				return ret;
			}
			// ======================================== ClearReadErrors (void) =============
			public void ClearReadErrors()
			{
				m_readErrors = 0;
			}
			// ======================================== Combine (bool) =====================
			public bool Combine(RegisterRange range)
			{	
				// When the ranges are incompatible, this returns false and leaves this range
				// unchanged. Otherwise this range grows to span both, so 10..19 and 15..30 give
				// 10..30, and the caller must drop the other range.
				if (!CanCombine(range))
				{	
					return false;
				}

				// calc min address
				m_minAddress = Math.Min(m_minAddress, range.m_minAddress);
				m_maxAddress = Math.Max(m_maxAddress, range.m_maxAddress);
				return true;
			}

			// ======================================== Compare (int) ==================
			public static int Compare(RegisterRange r1, RegisterRange r2)
			{
				// Orders ranges by start address for List.Sort; null sorts first.
				if (r1 == null && r2 == null)
				{
					return 0;
				}
				if (r1 == null)
				{
					return -1;
				}
				if (r2 == null)
				{
					return 1;
				}
				return r1.MinAddress.CompareTo(r2.MinAddress);
			}
			// ======================================== Contains (bool) ====================
			public bool Contains(RegisterRange range)
			{
				// True only when both ends of the other range fall inside this one, as judged by
				// ModbusTool.InRange.
				bool ret = ModbusTool.InRange(m_minAddress, m_maxAddress, range.m_minAddress);
				ret &= ModbusTool.InRange(m_minAddress, m_maxAddress, range.m_maxAddress);
				return ret;
			}
			// ======================================== IncrementReadErrors (void) =========
			public void IncrementReadErrors()
			{
				if (m_readErrors < 255)
				{
					m_readErrors ++;		// increment with saturation
				}
			}
			// ======================================== IsAdjacent (bool) ==================
			public bool IsAdjacent(RegisterRange range)
			{
				bool ret = false;
				// The ranges touch when one ends one address before the other begins, e.g. 10..19
				// and 20..25 in either order. The sums are computed as int, so 65535 + 1 does not
				// wrap to 0.
				ret |= (range.m_maxAddress + 1) == m_minAddress;
				ret |= (m_maxAddress + 1) == range.m_minAddress;
				return ret;
			}
			// ======================================== IsIncluded (bool) ==================
			public bool IsIncluded(RegisterRange	range)
			{
				return IsIncluded(range.MinAddress, range.MaxAddress);
			}
			// ======================================== IsIncluded (bool) ==================
			public bool IsIncluded(ushort minAddress, ushort maxAddress)
			{
				if (minAddress < m_minAddress)
					return false;
				if (maxAddress > m_maxAddress)
					return false;
				return true;
			}
			// ======================================== IsIntersecting (bool) ==============
			public bool IsIntersecting(RegisterRange	range)
			{
				bool ret = false;
				// Checks only whether either end of the other range lies inside this one.
				ret |= ModbusTool.InRange(m_minAddress, m_maxAddress, range.m_minAddress);
				ret |= ModbusTool.InRange(m_minAddress, m_maxAddress, range.m_maxAddress);
				return ret;
			}
			// ======================================== ReadErrors (byte) -------
            public byte ReadErrors
			{
				get { return m_readErrors; } 
			}
			// ======================================== ToString (string) ---------
			public override string ToString()
			{
				return String.Format("{0}[{1}]: {2}({3}) to {4}({5})",
							this.GetType().FullName, 
							Count, 
							m_minAddress, 
							MinRegister, 
							m_maxAddress, 
							MaxRegister);
			}

			//	------------------{ properties }-------------------------

			// ======================================== Count (ushort) ------------
            public ushort Count
            {
                get
                {
                    // Inclusive size, so 10..19 gives 10; read requests use it as the register
                    // count.
                    return (ushort)(m_maxAddress - m_minAddress + 1);
                }
            }

			public DateTime LastResponseTime
			{
				set { m_lastResponseTime = value; }
				get { return m_lastResponseTime; }
			}

			// ======================================== MaxAddress (ushort) -------
			public ushort MaxAddress
			{
				get { return m_maxAddress; }
			}

			// ======================================== MinAddress (ushort) -------
			public ushort MinAddress
			{
				get { return m_minAddress; }
			}

			// ======================================== MinRegister (ushort) -------
			public ushort MinRegister
			{
				// The offset of the address from the PLC address that register 0 of this type maps
				// to; read requests use it as the starting register.
				get { return (ushort)(m_minAddress - ModbusTool.RegisterToPlcAddress(m_registerType, 0)); }
			}

			// ======================================== MaxRegister (ushort) -------
			public ushort MaxRegister
			{
				get { return (ushort)(m_maxAddress - ModbusTool.RegisterToPlcAddress(m_registerType, 0)); }
			}
			// ======================================== RegisterType (ModbusRegisterType) -------
			public ModbusRegisterType RegisterType
			{
				get { return m_registerType; }
			}

			// ======================================== UpdateInterval (TimeSpan) -------
			public TimeSpan UpdateInterval
			{
				get { return m_updateInterval; }
			}

			// ======================================== UpdatePriority (byte) -------
			public byte UpdatePriority
			{
				get { return m_updatePriority; }
			}

			// ======================================== UpdatePriorityBoost (ushort) -------
			internal ushort UpdatePriorityBoost
			{
				get { return m_updatePriorityBoost; }
			}
        }
		#endregion - [RegisterRange] class definition -

		// ***************************************************************************************
        #region - [RegisterRangeList] class definition	-
		// ***************************************************************************************

		class RegisterRangeList : IEnumerable<RegisterRange>
        {
			/// <summary>
			/// Default chunk size; while auto-sizing is on, SplitRanges keeps every range at or
			/// below m_maxRegistersPerRange.
			/// </summary>
			const ushort REGISTERSPERRANGE_DEFAULT = 20;

            List<RegisterRange> m_ranges;
			ushort				m_maxRegistersPerRange;

			/// <summary>
			/// When false, Add only appends: no merging, splitting or sorting happens.
			/// </summary>
			bool				m_autoSize;

			// ======================================== RegisterRangeList.constructor ---
			public RegisterRangeList()
			{
				m_ranges				= new List<RegisterRange>(10);
				m_maxRegistersPerRange	= REGISTERSPERRANGE_DEFAULT;
				m_autoSize				= true;
			}
			// ======================================== CombineRanges (void) -----------
			void CombineRanges()
			{
				if (!m_autoSize)
				{
					return;
				}
				// search for adjacent ranges
                for (int i = m_ranges.Count - 1; i >= 0; i--)		// walk the items in reverse
				{
					// Walking from the end lets a later range be removed after it merges into an
					// earlier one, without shifting the indices still to be visited. Each range
					// merges into the first earlier compatible range found.
					RegisterRange thisRange = m_ranges[i];
					for (int j = 0; j < i; j++)
					{
						RegisterRange otherRange = m_ranges[j];
						if (otherRange.CanCombine(thisRange))
						{
							otherRange.Combine(thisRange);
							m_ranges.Remove(thisRange);
							break;
						}
					}
				}
				// split ranges that are too large
				SplitRanges();
				// Sorting comes after splitting because the split pieces are appended at the end
				// of the list.
				m_ranges.Sort(RegisterRange.Compare);
			}
			// ======================================== Contains (bool) -----------------
			bool Contains(ushort minAddress, ushort maxAddress)
			{
				// A request counts as covered only when one stored range holds it whole; a request
				// that spans two adjacent stored ranges does not count.
				for (int i = 0; i < m_ranges.Count - 1; i++)
				{
					RegisterRange	range = m_ranges[i];
					if (range.IsIncluded(minAddress, maxAddress))
					{
						return true;
					}
				}
				return false;
			}
			// ======================================== SplitRanges (void) -----------
			void SplitRanges()
			{
				// split ranges that are too large
				if (!m_autoSize)
				{
					return;
				}
				for (int i = m_ranges.Count - 1; i>=0; i--)		// walk the items in reverse
				{
					RegisterRange srcRange = m_ranges[i];
					// An oversized range is replaced by pieces of at most the limit, each keeping
					// the interval and priority. With limit 20, a range of 45 addresses starting
					// at a yields a..a+19, a+20..a+39 and a+40..a+44, the last piece capped at the
					// old end.
					if (srcRange.Count > m_maxRegistersPerRange)
					{
						m_ranges.Remove(srcRange);
						for (ushort addr = srcRange.MinAddress; addr <= srcRange.MaxAddress; addr += m_maxRegistersPerRange)
						{
							ushort maxAddr = (ushort)(addr + m_maxRegistersPerRange - 1);
							if (maxAddr > srcRange.MaxAddress)
							{
								maxAddr = srcRange.MaxAddress;	// capping off
							}
							m_ranges.Add(new RegisterRange(addr, maxAddr, (int)srcRange.UpdateInterval.TotalSeconds, srcRange.UpdatePriority));
						}
					}
				}
			}
			// ======================================== Add (bool) -----------------
			public bool Add(RegisterRange range)
			{
				// Returns true in both cases; a range that is already covered is not added again.
				if (Contains(range.MinAddress, range.MaxAddress))
				{
					return true;	// no-op
				}
                m_ranges.Add(range);
                // Merging, splitting and sorting redo the whole list on every add, so a
                // RegisterRange held elsewhere may since have been absorbed or replaced.
                CombineRanges();
				return true;
			}

			// ======================================== BoostPriorities (void) ---------
			public void BoostPriorities()
			{
				foreach(RegisterRange range in m_ranges)
				{
					range.BoostPriority();
				}
			}
			// ======================================== Clear (void) -------------------
			public void Clear()
			{
                m_ranges.Clear();
			}
			// ======================================== Dump (void) ---------------
			public void Dump()
			{
				Debug.WriteLine("\rREGISTER RANGES:");
				for (int i = 0; i < m_ranges.Count; i++)
				{
					RegisterRange range = m_ranges[i];
					Debug.WriteLine(range.ToString());
				}
			}

			// ---------------------------------------INTERFACE------------

			// ======================================== AutoSize (bool) ------------
			public bool AutoSize
			{
				set 
				{ 
					m_autoSize = value; 
				}
				get { return m_autoSize; }
			}

			// ======================================== Count (int) ------------
			public int Count
			{
				get { return m_ranges.Count; }
			}

			// ======================================== MaxRegistersPerRange (ushort) --
			public ushort MaxRegistersPerRange
			{
				set 
				{ 
					// Values below 1 become 1 so that splitting always moves forward. A new limit
					// takes effect on the next Add, which re-splits the whole list.
					m_maxRegistersPerRange = Math.Max((ushort)1, value); 
				}
				get { return m_maxRegistersPerRange; }
			}
			// ======================================== Range (RegisterRange) ------------
			public RegisterRange this[int index]
			{
				get	{ return m_ranges[index]; }
			}
			// ======================================== GetEnumerator (IEnumerator) ---------
			IEnumerator<RegisterRange> IEnumerable<RegisterRange>.GetEnumerator()
			{
				return m_ranges.GetEnumerator();
			}
			IEnumerator IEnumerable.GetEnumerator()
			{
				return m_ranges.GetEnumerator();
			}
		}
		#endregion - [RegisterRangeList] class definition -

		// ***************************************************************************************
        #region - [RegisterTable] class definition		-
		// ***************************************************************************************

		class RegisterTable
		{
			// member variables
			object m_lock;                                          // synchronization
			/// <summary>
			/// Handed to each new ModbusRegister as its channel.
			/// </summary>
			ModbusRegisterChannel m_channel;                        // parent container
			System.Collections.Generic.Dictionary<ushort, ModbusRegister> m_table;	// registers

			// ======================================== RegisterTable.constructor ---
			public RegisterTable(ModbusRegisterChannel channel)
			{
				m_lock      = new object();					    // initialize lock
				m_channel   = channel;
				m_table     = new System.Collections.Generic.Dictionary<ushort, ModbusRegister>(100);
			}
			// ======================================== Add (void) ----------
			public void Add(ushort address)
			{
				AddRange(address, address);
			}
			// ======================================== AddRange (void) -----
			public void AddRange(ushort minAddress, ushort maxAddress)
			{
				lock (m_lock)
				{
					// Creates a register for each address not yet present and keeps existing
					// registers with their values.
					for (ushort plcAddress = minAddress; plcAddress <= maxAddress; plcAddress++)
					{
						if (!m_table.ContainsKey(plcAddress))
						{
							m_table.Add(plcAddress, new ModbusRegister(m_channel, plcAddress));
						}
                        // At 65535 the ushort increment would wrap to 0 and the loop would never
                        // end, so it stops here.
                        if (plcAddress == ushort.MaxValue)
                        {
                            break;                          // guard against wrap-around
                        }
                    }
                }
			}
			// ======================================== Clear (void) --------
			public void Clear()
			{
				// Clear, ClearValues and Contains do not take this table's lock; the channel calls
				// them while holding its own m_lock.
				m_table.Clear();
			}
			// ======================================== ClearValues (void) --------
			public void ClearValues()
			{
				foreach (ModbusRegister value in m_table.Values)
					value.ClearValue();
			}
			// ======================================== Contains (bool) -----
			public bool Contains(ushort address)
			{
				return m_table.ContainsKey(address);
			}
			// ======================================== Dump (void) ---------
			public void Dump()
			{
				lock (m_lock)
				{
					Debug.WriteLine("\rREGISTER TABLE:");
					foreach (ModbusRegister value in m_table.Values)
					{
						value.Dump();
					}
				}
			}

			// ---------------------------------------INTERFACE------
			
			// ======================================== item (ModbusRegister) ---------
			// NOTE: this property NEVER returns null!
			public ModbusRegister this[ushort address]
			{
				get 
				{
					lock (m_lock)
					{
						// A missing address throws IndexOutOfRangeException; the channel's indexer
						// adds the address first to avoid this.
						if (!m_table.ContainsKey(address))
						{
							throw new IndexOutOfRangeException();	// no register existed at this address
						}
						return m_table[address];
					}
				}
			}
		}
		#endregion - [RegisterTable] class definition -

		// ***************************************************************************************
        #region - [ResponseHandler] class definition		-
		// ***************************************************************************************

		class ResponseHandler : IModbusResponseHandler
		{
			ModbusRegisterChannel m_channel;                        // parent container

			// ======================================== ResponseHandler.constructor ---
			public ResponseHandler(ModbusRegisterChannel channel)
			{
				// Each callback below passes its arguments unchanged to the matching private
				// method of the channel.
				if (channel == null)
				{
					throw new ArgumentNullException();
				}
				m_channel = channel;
			}
			// ======================================== OnModbusRequestCancelled (void) -------
			public void OnModbusRequestCancelled(RequestPacket request, object requestData)
			{
				m_channel.OnModbusRequestCancelled(request, requestData);
			}
			// ======================================== OnModbusResponse (void) -------
			public void OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response)
			{
				m_channel.OnModbusResponse(request, requestData, response);
			}
			// ======================================== OnModbusResponseError (void) -------
			public void OnModbusResponseError(RequestPacket request, object requestData, ModbusError error)
			{
				m_channel.OnModbusResponseError(request, requestData, error);
			}
			// ======================================== OnModbusResponseTimeout (void) -------
			public void OnModbusResponseTimeout(RequestPacket request, object requestData)
			{
				m_channel.OnModbusResponseTimeout(request, requestData);
			}
		}
		#endregion - [ResponseHandler] class definition -

        /// <summary>
        /// The timer ticks every 500 ms, and each tick sends at most one range read.
        /// </summary>
        private const int TIMERINTERVAL         = 500;
		private const int UPDATEINTERVAL_DEFAULT= 1;
        private const int UPDATEINTERVAL_MIN    = 1;
        private const int UPDATEINTERVAL_MAX    = 24 * 60 * 60;		// 24 hours
        private const int EXPIRATIONTIME_MIN    = 5;
		private const int EXPIRATIONTIME_DEFAULT= 60;


		// member variables
		object			            m_lock;                 // for member access synchronization
		bool			            m_open;
		ModbusQueuedPort            m_port;					// port to use for reads and writes
		/// <summary>
		/// Device address placed in every read and write request.
		/// </summary>
		byte			            m_modbusAddress;

		/// <summary>
		/// Zero turns off the rate check in ProcessNextRequest.
		/// </summary>
		ushort			            m_maxReadsPerSecond = 10;
		/// <summary>
		/// A range's registers are cleared once its consecutive errors exceed this value, which
		/// with the default of 2 means on the third failure.
		/// </summary>
		byte			            m_maxReadErrors = 2;
        /// <summary>
        /// GetReadsPerSecond divides the number of entries by the age of the oldest one.
        /// </summary>
        Queue<DateTime>	            m_readTimes = new Queue<DateTime>(10);	// markers for times when records were read

		RegisterRangeList           m_ranges;								// collection of address ranges
        RegisterTable               m_registers;
        Timer                       m_timer;
        object                      m_timerLock;							// for timer synchronization
		/// <summary>
		/// Stamped whenever UpdateRangeValues or ClearRangeValues writes or clears a range; exposed
		/// as LastModified.
		/// </summary>
		DateTime			        m_lastUpdateTime;			    // last time we were able to update ALL registers

		ResponseHandler             m_responseHandler;
		/// <summary>
		/// ProcessNextRequest sends nothing while this is above zero, so at most one range read is
		/// outstanding at a time; each response, error, timeout or cancellation lowers it.
		/// </summary>
		ushort						m_outstandingRangeRequests = 0;
		/// <summary>
		/// Starts at MinValue, so the first pass sees more than 10 seconds elapsed and clears this
		/// handler's queued requests before reading.
		/// </summary>
		DateTime					m_lastRangeRequestTime   = DateTime.MinValue;
		DateTime					m_lastRangeResponseTime  = DateTime.MinValue;

		// ======================================== Constructor -----------------
		public ModbusRegisterChannel()
		{
			m_lock				= new object();					    // initialize lock
			m_open				= false;
			m_port				= null;
			m_modbusAddress		= (byte)0;
            m_ranges            = new RegisterRangeList();
			m_registers			= new RegisterTable(this);

            m_timerLock		    = new object();					    // initialize lock
			m_lastUpdateTime    = ModbusRegister.InvalidTimeStamp;
			m_responseHandler   = new ResponseHandler(this);

            // The timer runs from construction, but ProcessNextRequest returns early until Open
            // sets m_open.
            StartTimer();
		}
		// ======================================== ClearRangeValues (void) ---------
		void ClearRangeValues(RegisterRange	range)
		{
			lock (m_lock)
			{
				// Clears each register in the range and stamps the change time; every address must
				// already exist in the table, because its indexer throws otherwise.
				m_lastUpdateTime = DateTime.Now;
				ushort j = 0;
				for (ushort i = range.MinAddress; i <= range.MaxAddress; i++, j++)
				{
                    m_registers[i].ClearValue();
				}
			}
		}
		// ======================================== GetReadsPerSecond (double) ---------
		double GetReadsPerSecond()
		{
			if (m_readTimes.Count == 0)
			{
				return 0;		// no values yet
			}

			// determine elapsed time for the sample queue
			DateTime now = DateTime.Now;
			// The rate is measured from the oldest mark to now: 10 marks with the oldest 2 s old
			// gives 5 reads per second.
			TimeSpan elapsed = now - m_readTimes.Peek();
			return (double)m_readTimes.Count / elapsed.TotalSeconds;
		}
		// ======================================== OnModbusRequestCancelled (void) -------
		void OnModbusRequestCancelled(RequestPacket  request, object requestData)
		{
			// A cancellation lowers the outstanding count without touching range state or register
			// values.
			m_lastRangeResponseTime = DateTime.Now;
			if (m_outstandingRangeRequests > 0)
			{
				m_outstandingRangeRequests --;
			}
		}
		// ======================================== OnModbusResponse (void) -------
		void OnModbusResponse(RequestPacket  request, object requestData, ResponsePacket response)
		{
			// The count drops before the range check, so replies to writes, which carry null
			// request data, also lower it.
			if (m_outstandingRangeRequests > 0)
			{
				m_outstandingRangeRequests --;
			}
			// requestData is the RegisterRange that ReadRegisterRange passed to AddRequest.
			RegisterRange range = requestData as RegisterRange;
			if (range == null)
			{
				return;									// nothing to do
			}
			// update last response time
			m_lastRangeResponseTime = DateTime.Now;

			// ok to ignore this range now
			range.ClearReadErrors();
			// A successful read resets errors and boost and restarts the interval, so the range is
			// next due at LastResponseTime plus UpdateInterval.
			range.ClearPriorityBoost();
			range.LastResponseTime = DateTime.Now;

			ushort[]	values = null;

			// The response is cast to the packet type that matches the range's register type. No
			// values are taken for coils or discrete inputs, so their registers are not updated
			// here.
			switch (range.RegisterType)
			{
				case ModbusRegisterType.InputRegister:
					{
						LORRIRIA.Modbus.Packets.ReadInputRegisters.Response resp = (LORRIRIA.Modbus.Packets.ReadInputRegisters.Response)response;
						values = resp.Values;
						break;
					}
				case ModbusRegisterType.HoldingRegister:
					{
						LORRIRIA.Modbus.Packets.ReadHoldingRegisters.Response resp = (LORRIRIA.Modbus.Packets.ReadHoldingRegisters.Response)response;
						values = resp.Values;
						break;
					}
				case ModbusRegisterType.Coil:
					{
						LORRIRIA.Modbus.Packets.ReadCoils.Response resp = (LORRIRIA.Modbus.Packets.ReadCoils.Response)response;
						break;
					}
				case ModbusRegisterType.DiscreteInput:
					{
                        LORRIRIA.Modbus.Packets.ReadDiscreteInputs.Response resp = (LORRIRIA.Modbus.Packets.ReadDiscreteInputs.Response)response;
						break;
					}
			}
			if (values != null)
			{
				// Values map by position: values[0] goes to MinAddress and values[1] to MinAddress
				// + 1, so the array must hold at least Count entries.
				UpdateRangeValues(range, values);
			}
		}
		// ======================================== OnModbusResponseError (void) -------
		void OnModbusResponseError(RequestPacket request, object requestData, ModbusError	error)
		{
			if (m_outstandingRangeRequests > 0)
			{
				m_outstandingRangeRequests --;
			}
			RegisterRange range = requestData as RegisterRange;
			if (range == null)
			{
				return;									// nothing to do
			}
			// update last response time
			m_lastRangeResponseTime = DateTime.Now;

			// LastResponseTime is not updated on an error, so the range stays due and is retried
			// on later ticks. Its old values are kept until the error count passes
			// m_maxReadErrors.
			range.IncrementReadErrors();
            if (range.ReadErrors > m_maxReadErrors)
            {
				range.ClearPriorityBoost();
                UpdateRangeValues(range, null);					// set all values to null
            }
			return;
		}
		// ======================================== OnModbusResponseTimeout (void) -------
		void OnModbusResponseTimeout(RequestPacket request, object requestData)
		{
			if (m_outstandingRangeRequests > 0)
			{
				m_outstandingRangeRequests --;
			}
			RegisterRange range = (RegisterRange)requestData;
			if (range == null)
			{
				return;									// nothing to do
			}
			// update last response time
			m_lastRangeResponseTime = DateTime.Now;

			// A timeout works like an error, except that the boost is cleared on every timeout, so
			// the range competes again from its base priority.
			range.ClearPriorityBoost();
			range.IncrementReadErrors();
            if (range.ReadErrors > m_maxReadErrors)
            {
				range.ClearPriorityBoost();
                UpdateRangeValues(range, null);					// set all values to null
            }
		}
		// ======================================== OnTimer_Callback (void) -------
		void OnTimer_Callback(Object stateInfo)
		{
			// m_timerLock keeps a slow pass from overlapping the next callback of the
			// System.Threading.Timer, which runs on a thread-pool thread.
			lock (m_timerLock)			// one thread at a time
			{
				ProcessNextRequest();       // issue next read request if we can
			}
		}
		// ======================================== ProcessNextRequest (void) -------
		void ProcessNextRequest()
		{
			// Nothing is read until Open has been called and a port has been assigned.
			if (!m_open)
			{
				return;
			}
			if (m_port == null)
			{
				return;
			}
			lock (m_lock)
			{
				// don't issue request if the port is closed
				if (!m_port.IsOpen)
				{
					// A closed port clears every register value, so no old readings remain while
					// the port is closed.
					m_registers.ClearValues();
					return;
				}
				// nothing to do if no requests
				if (m_ranges.Count == 0)
				{
					return;
				}
				// determine if it has been >10 seconds since last request;
				// in this case any outstanding requests are dropped so we
				// get back on track
				DateTime now = DateTime.Now;
				TimeSpan elapsedSinceLastRequest = now - m_lastRangeRequestTime;
				// If no request has been sent for over 10 seconds, this handler's queued requests
				// are dropped and the count is reset, so a lost reply cannot stop polling for
				// good.
				if (elapsedSinceLastRequest.TotalSeconds > 10)
				{
					m_port.ClearRequests(m_responseHandler);
					m_outstandingRangeRequests = 0;
				}
				// see if we can send a request now; depends on how many
				// outstanding range requests we have
				if (m_outstandingRangeRequests > 0)
				{
					return;
				}
				// don't send if already >= MaxReadsPerSecond; this
				// occurs if response times are very fast
				if (m_maxReadsPerSecond != 0 && GetReadsPerSecond() >= m_maxReadsPerSecond)
				{
					return;
				}

                // look for a request range that we can process
                RegisterRange bestRange = null;
                foreach(RegisterRange thisRange in m_ranges)
                {
					// give a time-based priority boost to the items
					DateTime goalResponseTime = thisRange.LastResponseTime.Add(thisRange.UpdateInterval);

					// now see if we can boost priority in this manner
					if (bestRange == null)
					{
						// The first due range becomes the candidate and gets its boost here,
						// because the comparison branch below only boosts later ranges.
						if (goalResponseTime <= now)
						{
							bestRange = thisRange;	// first item
							bestRange.BoostPriority();
						}
						continue;			// no further processing to do
					}

					// try to find the next range in priority order
					DateTime bestGoalResponseTime = bestRange.LastResponseTime.Add(bestRange.UpdateInterval);

					// every due range gets a priority boost; the range with the highest
					// effective priority wins, ties go to the range that is most overdue
					if (goalResponseTime <= now)
					{
						thisRange.BoostPriority();

						// Effective priority is base minus boost, and the lower value wins. For
						// example, base 16 with boost 3 gives 13, which beats base 14 with boost
						// 0; on a tie, the range with the earlier due time wins.
						int bestPriority = bestRange.UpdatePriority - bestRange.UpdatePriorityBoost;
						int thisPriority = thisRange.UpdatePriority - thisRange.UpdatePriorityBoost;
				
						if (thisPriority < bestPriority)
						{
							// this range has higher priority
							bestRange = thisRange;
						}
						else if (thisPriority == bestPriority)
						{
							if (goalResponseTime < bestGoalResponseTime)
								bestRange = thisRange;
						}
					}
                }
				// If a proper range was found, then read it
				if (bestRange != null)
				{
					// At most one read is sent per pass.
					ReadRegisterRange(bestRange);
				}
			}
		}
		// ======================================== StartTimer (void) -------
		void StartTimer()
		{
			if (m_timer != null)
			{
				return;
			}
            // create and start a timer to process our work queue
            System.Threading.TimerCallback tcb = new TimerCallback(OnTimer_Callback);
            // Both the first delay and the period are TIMERINTERVAL.
            m_timer = new System.Threading.Timer(tcb, null, TIMERINTERVAL, TIMERINTERVAL);
		}
		// ======================================== StopTimer (void) -------
		void StopTimer()
		{
			if (m_timer == null)
			{
				return;
			}
			m_timer.Dispose();
			m_timer = null;
		}
		// ======================================== UpdateRangeValues (void) -------
		void UpdateRangeValues(	RegisterRange	range, 
								ushort []	values)
		{
			lock (m_lock)
			{
				// Every write to the range, including a clear after errors, refreshes
				// LastModified.
				m_lastUpdateTime = DateTime.Now;
				ushort j = 0;
				for (ushort i = range.MinAddress; i <= range.MaxAddress; i++, j++)
				{
					if (values == null)
					{
                        // A null array marks the whole range as unknown by clearing each of its
                        // registers.
                        m_registers[i].ClearValue();
					}
					else
					{
                        m_registers[i].SetReadValue(values[j]);
					}
				}
			}
		}

	
		// ======================================== ReadRegisterRange (void) --------
		void ReadRegisterRange(RegisterRange range)
        {
            // Polling reads use Low priority, while WriteRegister queues writes at High.
            ReadRegisterRange(range, ModbusRequestPriority.Low);
        }
		// ======================================== ReadRegisterRange (void) --------
		void ReadRegisterRange(RegisterRange range, ModbusRequestPriority priority)
		{
			// Counts the request as outstanding and stamps the time that the 10-second check in
			// ProcessNextRequest uses; the count saturates at 65535.
			m_lastRangeRequestTime = DateTime.Now;
			if (m_outstandingRangeRequests < ushort.MaxValue)
			{
				m_outstandingRangeRequests ++;
			}
			switch (range.RegisterType)
			{
				case ModbusRegisterType.HoldingRegister:
				{
					LORRIRIA.Modbus.Packets.ReadHoldingRegisters.Request reqPacket = new LORRIRIA.Modbus.Packets.ReadHoldingRegisters.Request(
						m_modbusAddress, 
						range.MinRegister, 	// starting register of the range
						range.Count);		// number of registers in the range
                    // The range itself goes along as request data, so the response handlers get it
                    // back and know which registers to update.
                    m_port.AddRequest(reqPacket, range, m_responseHandler, priority);
					break;
				}
				case ModbusRegisterType.InputRegister:
				{
					LORRIRIA.Modbus.Packets.ReadInputRegisters.Request reqPacket = new LORRIRIA.Modbus.Packets.ReadInputRegisters.Request(
						m_modbusAddress, 
						range.MinRegister,  // starting register of the range
						range.Count);		// number of registers in the range
                    m_port.AddRequest(reqPacket, range, m_responseHandler, priority);
					break;
				}
				case ModbusRegisterType.Coil:
				{
					break;
				}
				case ModbusRegisterType.DiscreteInput:
				{
					break;
				}
			}
		}

        // ======================================== IsOpen (bool) ---------------
		public bool IsOpen
		{
			get { return m_open; }
		}
		// ======================================== LastModified (DateTime) ------
		public DateTime LastModified
		{
			get { return m_lastUpdateTime; }
		}
		// ======================================== ModbusAddress (byte) ------
		public byte ModbusAddress
		{
			set	{ m_modbusAddress = value; }
			get { return m_modbusAddress; }
		}
		// ======================================== ModbusPort (ModbusQueuedPort) -------
		public ModbusQueuedPort ModbusPort
		{
			set { m_port = value; }
			get { return m_port; }
		}
		// ======================================== MaxReadsPerSecond (ushort) ---------
		public ushort MaxReadsPerSecond
		{
			set { m_maxReadsPerSecond = value; }
			get { return m_maxReadsPerSecond; }
		}

		// ======================================== MaxRegistersPerRange (ushort) ---------
		public ushort MaxRegistersPerRange
		{
			set { m_ranges.MaxRegistersPerRange = value; }
			get { return m_ranges.MaxRegistersPerRange; }
		}

		// ======================================== ModbusRegister (ModbusRegister) ---------
		public ModbusRegister this[ushort address]
		{
			get	
			{ 
				// An unknown address gets a register created on demand but no polled range, so the
				// timer does not read it unless a range added with Add or AddRange covers it.
				lock (m_lock)
				{
					if (!m_registers.Contains(address))
						m_registers.Add(address);
				return m_registers[address];
				}
			}
		}
		// ======================================== Add (bool) ------------------
		// plcAddress = registerAddress (ie 40001-49999 etc)
		public bool Add(ushort plcAddress)
		{
			// A single-address range with the 1-second default interval and the default priority
			// of 16.
			return AddRange(plcAddress, plcAddress, UPDATEINTERVAL_DEFAULT);
		}
		// ======================================== AddRange (bool) ------------------
		// minPlcAddress = starting registerAddress (ie 40001-49999 etc)
		// maxPlcAddress = ending registerAddress (>minAddress, <=49999);
		public bool AddRange(ushort minPlcAddress, ushort maxPlcAddress)
		{
			return AddRange(minPlcAddress, maxPlcAddress, UPDATEINTERVAL_DEFAULT);
		}
		// ======================================== AddRange (bool) ------------------
		// plcRegisterAddress = address to register in the form of 40001-49999 etc
		// updateInterval (in seconds) = the interval between refreshes of this registerAddress
		public bool AddRange(ushort minPlcAddress, ushort maxPlcAddress, int updateIntervalSeconds)
        {
			bool ret = false;
			lock (m_lock)
			{
				// The RegisterRange constructor throws ArgumentException for mixed or unknown
				// types and for non-positive intervals, and that exception leaves this method. The
				// list may merge or split the range, but the table gets exactly the requested
				// addresses.
				RegisterRange range = new RegisterRange(minPlcAddress, maxPlcAddress, updateIntervalSeconds);
				ret = m_ranges.Add(range);
				if (ret)
				{
					m_registers.AddRange(range.MinAddress, range.MaxAddress);
				}
			}
			return ret;

        }
		// ======================================== AddRange (bool) ------------------
		// plcRegisterAddress = address to register in the form of 40001-49999 etc
		// updateInterval (in seconds) = the interval between refreshes of this registerAddress
		public bool AddRange(ushort minPlcAddress, ushort maxPlcAddress, int updateIntervalSeconds, byte updatePriority)
        {
			bool ret = false;
			lock (m_lock)
			{
				// Same as above, but with an explicit priority capped at 16; ranges with different
				// priorities never merge.
				RegisterRange range = new RegisterRange(minPlcAddress, maxPlcAddress, updateIntervalSeconds, updatePriority);
				ret = m_ranges.Add(range);
				if (ret)
				{
					m_registers.AddRange(range.MinAddress, range.MaxAddress);
				}
			}
			return ret;

        }
		// ========================================= Clear (void) -------------
		public void Clear()
		{
			lock (m_lock)
			{
				// Drops all ranges and registers; ModbusRegister objects obtained earlier are no
				// longer in the table, so they stop being updated.
				m_ranges.Clear();
				m_registers.Clear();
			}
		}

		// ========================================= Close (void) -------------
		public void Close()
		{
			// Stops polling; registers keep their last values.
			m_open = false;
			StopTimer();
		}
        // ========================================= Dump (void) -------------
		public void Dump()
		{
			m_ranges.Dump();
			m_registers.Dump();
		}
		// ========================================= Open (void) -------------
		public void Open()
		{
			// StartTimer does nothing while a timer exists, so Close must dispose the old timer
			// before a new one can start.
			Close();                    // close/stop timer
			m_open = true;
			StartTimer();	
		}
		// ======================================== ReadRegister (void) --------
		internal void ReadRegister(ushort plcAddress)
		{
			// A one-off range with a 1-second interval that is not stored in the list; it travels
			// as request data, so its reply still updates the register.
			RegisterRange range = new RegisterRange(plcAddress, plcAddress, 1);
			ReadRegisterRange(range);
		}
		// ======================================== WriteRegister (void) --------
		internal void WriteRegister(ushort plcAddress, ushort value)
		{
			// need to find out which type of register first
			switch (ModbusTool.GetPlcRegisterType(plcAddress))
			{
				// Only holding registers and coils are written, and other types queue nothing. The
				// PLC address becomes a register number and the write is queued at High priority
				// with null request data, so its reply changes no register values.
				case ModbusRegisterType.HoldingRegister:
				{
					ushort	registerAddress = ModbusTool.PlcToRegisterAddress(plcAddress);
                    LORRIRIA.Modbus.Packets.WriteSingleRegister.Request reqPacket = new LORRIRIA.Modbus.Packets.WriteSingleRegister.Request(m_modbusAddress, registerAddress, value);
                    m_port.AddRequest(reqPacket, null, m_responseHandler, ModbusRequestPriority.High);
					break;
				}
				case ModbusRegisterType.Coil:
				{
					ushort	registerAddress = ModbusTool.PlcToRegisterAddress(plcAddress);
                    LORRIRIA.Modbus.Packets.WriteSingleCoil.Request reqPacket = new LORRIRIA.Modbus.Packets.WriteSingleCoil.Request(m_modbusAddress, registerAddress, value);
					m_port.AddRequest(reqPacket, null, m_responseHandler, ModbusRequestPriority.High);
					break;
				}
			}
		}
	}
    #region - [ResponseQueue] class definition -

    /// <summary>
    /// A FIFO of request and response pairs in which every operation takes m_lock, so threads can
    /// enqueue and dequeue at the same time.
    /// </summary>
    public class ResponseQueue
    {
        public class Item
        {
            RequestPacket   m_request;
            object          m_requestData;
            ResponsePacket  m_response;

            public Item(RequestPacket request, object requestData, ResponsePacket response)
            {
                m_request = request;
                m_requestData = requestData;
                m_response = response;
            }
            /// <summary>
            /// Request stays null for callers that have only the request data.
            /// </summary>
            public Item(object requestData, ResponsePacket response)
				: this(null, requestData, response)
			{
			}

            // properties
            public RequestPacket Request
            {
                get { return m_request; }
            }
            public object RequestData
            {
                get { return m_requestData; }
            }

            public ResponsePacket Response
            {
                get { return m_response; }
            }
        }

        // constructors
        public ResponseQueue()
			: this(10)
        {
        }
        // member variables
        object m_lock = null;
        Queue<Item> m_queue = null;

        public ResponseQueue(int initialCapacity)
        {
            m_lock = new object();
            m_queue = new Queue<Item>(initialCapacity);
        }

        // methods
        public void Clear()
        {
            lock (m_lock)
            {
                m_queue.Clear();
            }
        }
        /// <summary>
        /// Throws InvalidOperationException when the queue is empty, as Queue&lt;T&gt; does; Peek
        /// behaves the same way.
        /// </summary>
        public Item Dequeue()
        {
            lock (m_lock)
            {
                return m_queue.Dequeue();
            }

        }
        public void Enqueue(Item item)
        {
            lock (m_lock)
            {
                m_queue.Enqueue(item);
            }
        }
        public void Enqueue(object requestData, ResponsePacket response)
        {
            Item item = new Item(requestData, response);
			Enqueue(item);
        }
        public void Enqueue(RequestPacket request, object requestData, ResponsePacket response)
        {
            Item item = new Item(request, requestData, response);
			Enqueue(item);
		}
        public Item Peek()
        {
            lock (m_lock)
            {
                return m_queue.Peek();
            }
        }

        // interface
        public int Count
        {
            get { lock (m_lock) { return m_queue.Count; } }
        }
    }
#endregion - [ResponseQueue] class definition -

    #region - [ModbusException] class definition -

    /// <summary>
    /// The message text is looked up from the ModbusError code; the parameterless form uses
    /// ModbusError.Unknown.
    /// </summary>
    public class ModbusException : ApplicationException
	{
		public ModbusException()
			: base(ModbusTool.GetErrorMessage(ModbusError.Unknown))
		{
		}
		public ModbusException(ModbusError error)
			: base(ModbusTool.GetErrorMessage(error))
		{
		}
		public ModbusException(ModbusError error, Exception innerException)
			: base(ModbusTool.GetErrorMessage(error), innerException)
		{
		}
	}

#endregion - [ModbusException] class definition -

}
#pragma warning restore 1591
