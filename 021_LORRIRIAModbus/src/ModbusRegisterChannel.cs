/*
 * Keeps PLC register address ranges refreshed from one Modbus slave over a queued port, and
 * exposes each address as a cached ModbusRegister. AddRange stores a range in RegisterRangeList,
 * which merges and splits ranges into request-sized blocks, and creates register objects in
 * RegisterTable. A 500 ms timer runs ProcessNextRequest, which picks at most one due range by
 * effective priority and queues a read carrying that range as request data. Port callbacks return
 * through ResponseHandler, which stores values or, after repeated failures, clears them. m_lock
 * guards ranges and registers across threads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using LORRIRIA.Modbus.Packets;

namespace LORRIRIA.Modbus
{
    #region ModbusRegisterChannel
    //////////////////////////////////////////////////////////////////////////
    public class ModbusRegisterChannel
    {
        /// <summary>
        /// Period of the timer that drives ProcessNextRequest; each tick queues at most one range
        /// read.
        /// </summary>
        private const int TIMERINTERVAL     = 500; // In msecs.

        /// <summary>
        /// Update intervals are whole seconds, and RegisterRange clamps them to 1 through 86400,
        /// which is one day.
        /// </summary>
        private const int UPDATEINTERVAL_DEFAULT    = 1;
        private const int UPDATEINTERVAL_MIN        = 1;
        private const int UPDATEINTERVAL_MAX        = 24 * 60 * 60;

        private const int EXPIRATIONTIME_MIN = 5;
        private const int EXPIRATIONTIME_DEFAULT = 60;

        // PRIVATE MEMBERS
        //////////////////////////////////////////////////////////////////////////
        private object                  m_lock      = new object();
        /// <summary>
        /// Set only by Open and cleared by Close.
        /// </summary>
        private bool                    m_open      = false;
        private ModbusQueuedPort        m_port      = null;
        /// <summary>
        /// Slave address placed in every read and write request this channel builds.
        /// </summary>
        private byte                    m_modbusAddress = 0;

        private RegisterRangeList       m_ranges = new RegisterRangeList();
        private RegisterTable           m_registers;

        private Timer                   m_timer = null;
        private object                  m_timerLock = new object();

        /// <summary>
        /// Backs LastModified; it is set whenever a range's register values are stored or cleared.
        /// </summary>
        private DateTime                m_lastUpdateTime    = ModbusRegister.InvalidTimeStamp;
        private ResponseHandler         m_responseHandler   = null;
        /// <summary>
        /// Throttle on range reads; a value of zero turns the check in ProcessNextRequest off.
        /// </summary>
        private ushort                  m_maxReadsPerSecond = 10;
        /// <summary>
        /// A range's registers are cleared once its consecutive failures exceed this value, so with
        /// 2 the third failed read in a row blanks them.
        /// </summary>
        private byte                    m_maxReadErrors     = 2;
        /// <summary>
        /// Read times that GetReadsPerSecond averages over, with the oldest at the head.
        /// </summary>
        private Queue<DateTime>         m_readTimes = new Queue<DateTime>( 10 );

        /// <summary>
        /// Counts queued range reads not yet answered. ProcessNextRequest queues a new one only
        /// when this is zero, so range reads go out one at a time.
        /// </summary>
        private ushort                  m_outstandingRangeRequests = 0;
        /// <summary>
        /// Starts at MinValue, so the first pass that reaches the stale check sees more than 10
        /// seconds elapsed and clears this handler's requests from the port.
        /// </summary>
        private DateTime                m_lastRangeRequestTime  = DateTime.MinValue;
        private DateTime                m_lastRangeResponseTime = DateTime.MinValue;

        // CONSTRUCTORS
        //////////////////////////////////////////////////////////////////////////
        public ModbusRegisterChannel()
        {
            // The table and the handler both take this channel, so registers and port callbacks
            // can call back into it.
            m_registers         = new RegisterTable( this );
            m_lastUpdateTime    = ModbusRegister.InvalidTimeStamp;
            m_responseHandler   = new ResponseHandler( this );

            // The timer runs from construction, but its ticks do nothing until Open sets m_open.
            StartTimer();
        }

        // PRIVATE OBJECTS
        //////////////////////////////////////////////////////////////////////////
        #region RegisterRange Class Definition
        //////////////////////////////////////////////////////////////////////////
        private class RegisterRange
        {
            /// <summary>
            /// Lower numbers win selection in ProcessNextRequest, so the default of 16 is the least
            /// urgent level.
            /// </summary>
            private const byte      MIN_PRIORITY     = 0;
            private const byte      MAX_PRIORITY     = 16;
            private const byte      DEFAULT_PRIORITY = MAX_PRIORITY;

            /// <summary>
            /// Cap on the boost a waiting range collects, so its effective priority (priority minus
            /// boost) never drops below -100.
            /// </summary>
            private const byte      MAX_PRIORITYBOOST = 100;

            // PRIVATE MEMBERS
            ///////////////////////////////////////////////////
            private ModbusRegisterType m_registerType;
            /// <summary>
            /// Inclusive PLC addresses; the constructor and Combine keep the minimum no greater
            /// than the maximum.
            /// </summary>
            private ushort          m_minAddress;
            private ushort          m_maxAddress;
            private TimeSpan        m_updateInterval;
            /// <summary>
            /// Time of the last successful response. It starts at DateTime.MinValue, which makes a
            /// new range due on the first tick.
            /// </summary>
            private DateTime        m_lastResponseTime;
            /// <summary>
            /// Consecutive failed reads; a successful response resets it, and it is capped at 255.
            /// </summary>
            private byte            m_readErrors        = 0;
            private byte            m_updatePriority    = DEFAULT_PRIORITY; 
            /// <summary>
            /// Grows by one on each selection pass where the range is due, lowering its effective
            /// priority until a response clears it.
            /// </summary>
            private ushort          m_updatePriorityBoost = 0;

            // CONSTRUCTORS
            ///////////////////////////////////////////////////
            public RegisterRange(ushort minAddress, ushort maxAddress, int updateIntervalSeconds, byte updatePriority)
            {
                // Verify the ranges are the same register type.
                ModbusRegisterType minType = ModbusTool.GetPlcRegisterType(minAddress);
                ModbusRegisterType maxType = ModbusTool.GetPlcRegisterType(maxAddress);
                // Both ends must map to the same register type so that one request code reads the
                // whole block; an Unknown type is rejected as well.
                if( minType != maxType )
                    throw new ArgumentException("Addresses have incompatible Register Types");
                if( minType == ModbusRegisterType.Unknown )
                    throw new ArgumentException("Invalid Register Type");
                if( updateIntervalSeconds <= 0 )
                    throw new ArgumentException( "Update Interval must be >= 0" );

                m_registerType      = minType;
                // Arguments may come in either order: (120, 100) becomes 100 to 120.
                m_minAddress        = Math.Min( minAddress, maxAddress );
                m_maxAddress        = Math.Max( minAddress, maxAddress );
                // Clamps the interval to 1 through 86400 seconds; for example, 100000 becomes
                // 86400.
                updateIntervalSeconds = Math.Max( UPDATEINTERVAL_DEFAULT, updateIntervalSeconds );
                updateIntervalSeconds = Math.Min( UPDATEINTERVAL_MAX, updateIntervalSeconds );
                m_updateInterval    = new TimeSpan( 0, 0, updateIntervalSeconds );
                // Priorities above 16 are cut to 16.
                if( updatePriority > MAX_PRIORITY ) updatePriority = MAX_PRIORITY;
                m_updatePriority    = updatePriority;
                
                m_lastResponseTime  = ModbusRegister.InvalidTimeStamp;
            }

            public RegisterRange(ushort minAddress, ushort maxAddress, int updateIntervalSeconds) : this( minAddress, maxAddress, updateIntervalSeconds, DEFAULT_PRIORITY )
            {
            }

            // INTERNAL
            //////////////////////////////////////////////
            public void ClearPriorityBoost()
            {
                m_updatePriorityBoost = 0;
            }

            /// <summary>
            /// Called for every due range on each selection pass; the boost stops growing at 100.
            /// </summary>
            public void BoostPriority()
            {
                if( m_updatePriorityBoost < MAX_PRIORITYBOOST ) m_updatePriorityBoost++;
            }

            /// <summary>
            /// Two ranges merge only if they touch or overlap and share both update interval and
            /// priority, so merging never changes how often or how urgently any address is read.
            /// Overlap is tested by whether either end of the argument lies inside this range.
            /// </summary>
            public bool CanCombine( RegisterRange range )
            {
                bool yes = false;
                yes |= IsAdjacent( range );
                yes |= IsIntersecting( range );
                yes &= ( m_updateInterval == range.m_updateInterval );
                yes &= ( m_updatePriority == range.m_updatePriority );
                return yes;
            }
            public void ClearReadErrors()
            {
                m_readErrors = 0;
            }
            /// <summary>
            /// Widens this range to cover both, and the caller removes the argument. For example,
            /// 10-19 combined with 20-25 gives 10-25.
            /// </summary>
            public bool Combine( RegisterRange range )
            {
                if( !CanCombine( range ) ) return false;
                m_minAddress = Math.Min( m_minAddress, range.m_minAddress );
                m_maxAddress = Math.Max( m_maxAddress, range.m_maxAddress );
                return true;
            }
            /// <summary>
            /// Orders ranges by MinAddress for sorting, with nulls sorting first.
            /// </summary>
            public static int Compare(RegisterRange r1, RegisterRange r2)
            {
                if( (r1 == null) && (r2 == null) ) return 0;
                else if (r1 == null ) return -1;
                else if( r2 == null ) return 1;

                return r1.MinAddress.CompareTo(r2.MinAddress);
            }
            public bool Contains(RegisterRange range)
            {
                bool contains = ModbusTool.InRange( m_minAddress, m_maxAddress, range.m_minAddress );
                contains &= ModbusTool.InRange( m_minAddress, m_maxAddress, range.m_maxAddress );
                return contains;
            }

            public void IncrementReadErrors()
            {
                if( m_readErrors < byte.MaxValue ) m_readErrors++;
            }
            /// <summary>
            /// Touching means one range ends exactly one address before the other starts: 10-19 and
            /// 20-25 are adjacent, while 10-19 and 21-25 are not. The sums are computed as int, so
            /// a maximum of 65535 gives 65536 and cannot wrap to 0.
            /// </summary>
            public bool IsAdjacent(RegisterRange range)
            {
                bool adjacent = false;
                adjacent |= ( ( range.m_maxAddress + 1 ) == m_minAddress );
                adjacent |= ( ( m_maxAddress + 1 ) == range.m_minAddress );
                return adjacent;
            }
            public bool IsIncluded( RegisterRange range )
            {
                return IsIncluded( range.MinAddress, range.MaxAddress );
            }
            /// <summary>
            /// True when the whole span lies inside this range, ends included.
            /// </summary>
            public bool IsIncluded( ushort minAddress, ushort maxAddress )
            {
                return ( ( minAddress >= m_minAddress ) && ( maxAddress <= m_maxAddress ) );
            }
            /// <summary>
            /// True when either end of the argument falls within this range, ends included.
            /// </summary>
            public bool IsIntersecting( RegisterRange range )
            {
                bool yes = ModbusTool.InRange( m_minAddress, m_maxAddress, range.m_minAddress );
                yes |= ModbusTool.InRange( m_minAddress, m_maxAddress ,range.m_maxAddress );
                return yes;
            }

            // PUBLIC
            ///////////////////////////////////////////////
            public byte             ReadErrors
            { get { return m_readErrors; } }

            public override string ToString()
            {
                return string.Format( "{0}[{1}]: {2}({3}) to {4}({5})", 
                    base.GetType().FullName, Count, 
                    m_minAddress, MinRegister,
                    m_maxAddress, MaxRegister );
            }

            // PUBLIC PROPERTIES
            ///////////////////////////////////////////////
            public ushort Count
            {
                // Inclusive count, so 100 to 119 gives 20; this is the quantity sent in the read
                // request.
                get { return (ushort) ( m_maxAddress - m_minAddress + 1 ); }
            }

            public DateTime LastResponseTime
            {
                get { return m_lastResponseTime; }
                set { m_lastResponseTime    = value; }
            }

            public ushort MaxAddress
            {
                get { return m_maxAddress; }
            }

            public ushort MinAddress
            {
                get { return m_minAddress; }
            }

            public ushort MinRegister
            {
                // Subtracts the PLC address that ModbusTool gives for register 0 of this type,
                // turning the PLC address into the zero-based register number used in the request.
                get { return (ushort)(m_minAddress - ModbusTool.RegisterToPlcAddress( m_registerType, 0 )); }
            }

            public ushort MaxRegister
            {
                get { return (ushort)(m_maxAddress - ModbusTool.RegisterToPlcAddress( m_registerType, 0 )); }
            }

            public ModbusRegisterType RegisterType
            {
                get { return m_registerType; }
            }

            public TimeSpan UpdateInterval
            {
                get { return m_updateInterval; }
            }

            public byte UpdatePriority
            {
                get { return m_updatePriority; }
            }
            internal ushort UpdatePriorityBoost
            {
                get { return m_updatePriorityBoost; }
            }
        }
        #endregion

        #region RegisterRangeList Class Definition
        //////////////////////////////////////////////////////////////////////////
        private class RegisterRangeList : IEnumerable<RegisterRange>
        {
            // PRIVATE CONSTANTS
            //////////////////////////////////////////////////////////
            private const ushort REGISTERSPERRANGE_DEFAULT  = 20;

            // PRIVATE DATA MEMBERS
            //////////////////////////////////////////////////////////
            private List<RegisterRange>     m_ranges;
            /// <summary>
            /// Largest block a range may cover after SplitRanges; the setter clamps it to at least
            /// 1.
            /// </summary>
            private ushort                  m_maxRegistersPerRange;

            /// <summary>
            /// When false, Add only appends, with no merging, splitting or sorting.
            /// </summary>
            private bool                    m_autoSize;

            // CONSTRUCTORS
            //////////////////////////////////////////////////////////
            public RegisterRangeList()
            {
                m_ranges                    = new List<RegisterRange>(10);
                m_maxRegistersPerRange      = REGISTERSPERRANGE_DEFAULT;
                m_autoSize                  = true;
            }

            // PRIVATE FUNCTIONS
            //////////////////////////////////////////////////////////

            private void CombineRanges()
            {
                // Walks from the end so that removing m_ranges[i] does not shift any range still
                // to be visited. Each range is folded into the first earlier range that can take
                // it: [10-19, 20-25, 40-45] with equal interval and priority becomes [10-25,
                // 40-45].
                if( !m_autoSize ) return;

                // This combines the ranges in the list that are adjacent or intersect.
                for( int i = ( m_ranges.Count - 1 ); i >= 0; i-- )
                {
                    RegisterRange range = m_ranges[i];
                    for( int j = 0; j < i; j++ )
                    {
                        RegisterRange compare = m_ranges[j];
                        if( compare.CanCombine( range ) )
                        {
                            compare.Combine( range );
                            m_ranges.Remove( range );
                            break;
                        }
                    }
                }
                // Merging can produce a block larger than the limit, so splitting follows. Sorting
                // comes last to put the new pieces, which are appended at the end, back in address
                // order.
                SplitRanges();
                m_ranges.Sort( RegisterRange.Compare );
            }

            /// <summary>
            /// True only if a single existing range covers the whole span; a span spread across two
            /// ranges counts as not contained.
            /// </summary>
            private bool Contains(ushort minAddress, ushort maxAddress)
            {
                for( int i = 0; i < m_ranges.Count; i++ )
                {
                    RegisterRange range = m_ranges[i];
                    if( range.IsIncluded( minAddress, maxAddress ) ) return true;
                }
                return false;
            }

            private void SplitRanges()
            {
                if( !m_autoSize ) return;

                for( int i = ( m_ranges.Count - 1 ); i >= 0; i-- )
                {
                    RegisterRange range = m_ranges[i];
                    // Replaces an oversized range with pieces of at most m_maxRegistersPerRange
                    // addresses; with a limit of 20, 100-145 becomes 100-119, 120-139 and 140-145.
                    // The pieces keep the interval and priority but start with a fresh response
                    // time and no errors or boost. They are appended past index i, so the downward
                    // loop does not revisit them.
                    if( range.Count > m_maxRegistersPerRange )
                    {
                        m_ranges.Remove( range );
                        ushort currentAddress = range.MinAddress;
                        while( currentAddress <= range.MaxAddress )
                        {
                            ushort newRangeEndAddress = (ushort) ( currentAddress + m_maxRegistersPerRange - 1 );
                            if( newRangeEndAddress > range.MaxAddress )
                                newRangeEndAddress = range.MaxAddress;

                            RegisterRange newRange = new RegisterRange( currentAddress, newRangeEndAddress, 
                                (int) range.UpdateInterval.TotalSeconds,
                                range.UpdatePriority );
                            m_ranges.Add( newRange );
                            currentAddress = (ushort) ( currentAddress + m_maxRegistersPerRange );
                        }
                    }
                }
            }

            // PUBLIC FUNCTIONS AND PROPERTIES
            ///////////////////////////////////////////////////
            public bool Add( RegisterRange range )
            {
                // A span already covered by one range is not added again. The method still returns
                // true, so the caller creates the register objects either way.
                if( Contains( range.MinAddress, range.MaxAddress ) ) return true;

                m_ranges.Add( range );
                CombineRanges();
                return true;
            }

            public void BoostPriorities()
            {
                foreach( RegisterRange range in m_ranges )
                {
                    range.BoostPriority();
                }
            }
            public void Clear()
            {
                m_ranges.Clear();
            }

            public void Dump()
            {
                Debug.WriteLine( "\rREGISTER RANGES:" );
                for( int i = 0; i < m_ranges.Count; i++ )
                {
                    RegisterRange range = m_ranges[i];
                    Debug.WriteLine( range.ToString() );
                }
            }

            public bool AutoSize
            {
                get { return m_autoSize; }
                set { m_autoSize = value; }
            }
            public int Count
            {
                get { return m_ranges.Count; }
            }
            public ushort MaxRegistersPerRange
            {
                get { return m_maxRegistersPerRange; }
                // A new limit affects existing ranges only at the next Add, which reruns combining
                // and splitting.
                set { m_maxRegistersPerRange = Math.Max( (ushort) 1, value); }
            }

            public RegisterRange this[int index]
            {
                get { return m_ranges[index]; }
            }

            IEnumerator<RegisterRange> IEnumerable<RegisterRange>.GetEnumerator()
            {
                return m_ranges.GetEnumerator();
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return m_ranges.GetEnumerator();
            }
        }
        #endregion

        #region RegisterTable Class Definition
        private class RegisterTable
        {
            // PRIVATE MEMBERS
            ///////////////////////////////////////////
            private object                              m_lock      = new object();
            private ModbusRegisterChannel               m_channel   = null;
            /// <summary>
            /// Maps each PLC address to its register object; an object is created once per address
            /// and reused on later adds.
            /// </summary>
            private Dictionary<ushort, ModbusRegister>  m_table;

            // CONSTRUCTORS
            ///////////////////////////////////////////
            public RegisterTable(ModbusRegisterChannel channel)
            {
                m_channel   = channel;
                m_table     = new Dictionary<ushort, ModbusRegister>( 100 );
            }

            // PUBLIC FUNCTIONS AND PROPERTIES
            ///////////////////////////////////////////
            public void Add(ushort address)
            {
                AddRange(address, address);
            }
            public void AddRange(ushort minAddress, ushort maxAddress)
            {
                lock( m_lock )
                {
                    // Creates a register for each missing address and leaves existing ones as they
                    // are, so overlapping calls do not reset values.
                    for( ushort i = minAddress; i <= maxAddress; i++ )
                    {
                        if( !m_table.ContainsKey(i) )
                        {
                            m_table.Add( i, new ModbusRegister( m_channel, i ) );
                        }
                        // Without this break, i would wrap from 65535 to 0 and the loop condition
                        // would stay true forever.
                        if(i == ushort.MaxValue) break;
                    }
                }
            }
            public void Clear()
            {
                m_table.Clear();
            }
            public void ClearValues()
            {
                foreach( ModbusRegister register in m_table.Values ) register.ClearValue();
            }
            public bool Contains( ushort address )
            {
                return m_table.ContainsKey(address);
            }
            public void Dump()
            {
                lock( m_lock )
                {
                    Debug.WriteLine( "\rREGISTER TABLE:" );
                    foreach( ModbusRegister register in m_table.Values )
                    {
                        register.Dump();
                    }
                }
            }

            public ModbusRegister this[ushort address]
            {
                get 
                {
                    lock( m_lock )
                    {
                        // Throws for an address that was never added; the channel's indexer adds
                        // the address first.
                        if( ! m_table.ContainsKey(address ) ) throw new IndexOutOfRangeException();
                        return m_table[address];
                    }
                }
            }
        }
        #endregion

        #region ResponseHandler Class Definition
        /// <summary>
        /// Forwards the port's four callbacks to the channel's private handlers. This lets the
        /// channel hand the port a handler object without implementing IModbusResponseHandler
        /// itself.
        /// </summary>
        private class ResponseHandler : IModbusResponseHandler
        {
            private ModbusRegisterChannel m_channel = null;

            public ResponseHandler(ModbusRegisterChannel channel)
            {
                if( channel == null ) throw new ArgumentNullException();
                m_channel = channel;
            }

            #region IModbusResponseHandler Members

            public void OnModbusRequestCancelled(RequestPacket request, object requestData)
            {
                m_channel.OnModbusRequestCancelled( request, requestData );
            }

            public void OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response)
            {
                m_channel.OnModbusResponse( request, requestData, response );
            }

            public void OnModbusResponseError(RequestPacket request, object requestData, ModbusError error)
            {
                m_channel.OnModbusResponseError( request, requestData, error );
            }

            public void OnModbusResponseTimeout(RequestPacket request, object requestData)
            {
                m_channel.OnModbusResponseTimeout( request, requestData );
            }

            #endregion
        }
        #endregion

        // PRIVATE FUNCTIONS
        //////////////////////////////////////////////////////////////////////////
        private void ClearRangeValues(RegisterRange range)
        {
            // Blanks every register in the range and marks the channel as modified.
            ushort modbusAddress;
            lock( m_lock )
            {
                m_lastUpdateTime    = DateTime.Now;

                modbusAddress       = 0;
                for(ushort plcAddress = range.MinAddress; plcAddress <= range.MaxAddress; plcAddress++, modbusAddress++)
                {
                    m_registers[plcAddress].ClearValue();
                }
            }
        }
        /// <summary>
        /// Divides the number of recorded reads by the seconds since the oldest one, so 5 reads
        /// over 2.5 seconds gives 2.0. An empty queue gives 0, so the throttle never blocks in that
        /// case.
        /// </summary>
        private double GetReadsPerSecond()
        {
            if( m_readTimes.Count == 0 ) return 0.0d;

            DateTime now        = DateTime.Now;
            TimeSpan totalSpan  = ( now - m_readTimes.Peek() );
            return m_readTimes.Count / totalSpan.TotalSeconds;
        }
        private void OnModbusRequestCancelled(RequestPacket request, object requestData)
        {
            // A cancelled request frees the one-at-a-time slot and counts as activity, but changes
            // no register or error count.
            m_lastRangeResponseTime = DateTime.Now;

            if( m_outstandingRangeRequests > 0) m_outstandingRangeRequests--;
        }

        private void OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response)
        {
            if( m_outstandingRangeRequests > 0 ) m_outstandingRangeRequests--;

            // Write requests carry null request data, so for them the method stops here after
            // freeing the slot.
            RegisterRange range = requestData as RegisterRange;
            if( range == null ) return;

            m_lastRangeResponseTime = DateTime.Now;

            // A success resets the failure count and the boost, and restarts the range's interval
            // from now.
            range.ClearReadErrors();
            range.ClearPriorityBoost();
            range.LastResponseTime = DateTime.Now;

            // Get the Register Values
            ushort[] values = null;
            // The response is cast to the type that matches the range, because ReadRegisterRange
            // sends only input or holding reads. values stays null for coils and discrete inputs,
            // so no register changes.
            switch( range.RegisterType )
            {
                case ModbusRegisterType.InputRegister:
                    ReadInputRegisters.Response inputResponse = (ReadInputRegisters.Response) response;
                    values = inputResponse.Values;
                    break;
                case ModbusRegisterType.HoldingRegister:
                    ReadHoldingRegisters.Response holdingResponse = (ReadHoldingRegisters.Response) response;
                    values = holdingResponse.Values;
                    break;

                // This function should never be called in response to these requests.
                case ModbusRegisterType.Coil:
                    ReadCoils.Response coilResponse = (ReadCoils.Response) response;
                    break;
                case ModbusRegisterType.DiscreteInput:
                    ReadDiscreteInputs.Response discreteResponse = (ReadDiscreteInputs.Response) response;
                    break;
            }

            // Update the Registers
            if( values != null ) UpdateRangeValues(range, values );
        }

        private void OnModbusResponseError(RequestPacket request, object requestData, ModbusError error)
        {
            if( m_outstandingRangeRequests > 0) m_outstandingRangeRequests--;

            RegisterRange range = requestData as RegisterRange;
            if( range == null ) return;

            m_lastRangeResponseTime     = DateTime.Now;

            range.IncrementReadErrors();
            // With m_maxReadErrors at 2, the first two failures keep the last values, and the
            // third clears them so callers see IsValid as false.
            if( range.ReadErrors > m_maxReadErrors )
            {
                range.ClearPriorityBoost();
                // Get stale data out ASAP.
                UpdateRangeValues( range, null );
            }
        }

        private void OnModbusResponseTimeout(RequestPacket request, object requestData)
        {
            if( m_outstandingRangeRequests > 0) m_outstandingRangeRequests--;

            RegisterRange range = (RegisterRange) requestData;
            if( range == null ) return;

            m_lastRangeResponseTime     = DateTime.Now;

            // Unlike an error response, a timeout drops the boost at once, before the failure
            // count is checked.
            range.ClearPriorityBoost();
            range.IncrementReadErrors();
            if( range.ReadErrors > m_maxReadErrors )
            {
                range.ClearPriorityBoost();
                // Get stale data out ASAP.
                UpdateRangeValues( range, null );
            }
        }

        /// <summary>
        /// m_timerLock serializes ticks, so the next tick cannot enter a pass that is still
        /// running.
        /// </summary>
        private void OnTimer_Callback( object stateInfo )
        {
            lock( m_timerLock )
            {
                ProcessNextRequest();
            }
        }

        private void ProcessNextRequest()
        {
            if( !m_open ) return;
            if( m_port == null ) return;

            lock( m_lock )
            {
                // When the port has closed, every cached value is cleared, so no register keeps
                // reporting a value as valid.
                if( !m_port.IsOpen )
                {
                    m_registers.ClearValues();
                    return;
                }

                if( m_ranges.Count == 0 ) return;

                DateTime now = DateTime.Now;
                TimeSpan span = now - m_lastRangeRequestTime;
                // If no range read was queued for over 10 seconds, this channel's requests still
                // on the port are dropped and the counter is reset, so a lost response cannot
                // stall polling indefinitely.
                if( span.TotalSeconds > 10 )
                {
                    m_port.ClearRequests( m_responseHandler );
                    m_outstandingRangeRequests = 0;
                }

                if( m_outstandingRangeRequests > 0 ) return;

                // The throttle compares the measured read rate with the limit; at or above the
                // limit, this tick sends nothing.
                if( m_maxReadsPerSecond != 0 )
                {
                    if( GetReadsPerSecond() >= m_maxReadsPerSecond ) return;
                }

                RegisterRange selectedRange = null;
                // A range is due once its last response time plus its interval has passed. The
                // first due range is taken, and each later due range replaces it if its effective
                // priority (UpdatePriority minus boost) is lower, or equal with an earlier due
                // time. Each due range seen is boosted, so one passed over gains ground: priority
                // 16 with boost 4 (12) beats priority 14 with boost 1 (13).
                foreach( RegisterRange range in m_ranges )
                {
                    // Is this range eligible for an update?
                    DateTime nextUpdateTime = range.LastResponseTime.Add( range.UpdateInterval );

                    // If there is no selected range and this range is eligible, choose it.
                    if( selectedRange == null )
                    {
                        if( nextUpdateTime <= now )
                        {
                            selectedRange = range;
                            selectedRange.BoostPriority();
                        }
                    }
                    else
                    {
                        // Check the current range against the selected range.
                        DateTime selectedNextUpdateTime = selectedRange.LastResponseTime.Add( selectedRange.UpdateInterval );

                        if( nextUpdateTime <= now ) // This range is eligible.
                        {
                            // Bump the priority of this range.
                            range.BoostPriority();

                            // How does it compare to the current selection?
                            int selectedPriority    = selectedRange.UpdatePriority - selectedRange.UpdatePriorityBoost;
                            int currentPriority     = range.UpdatePriority - range.UpdatePriorityBoost;

                            if( currentPriority < selectedPriority )
                            {
                                // This new one is prioritized first.
                                selectedRange = range;
                            }
                            else if( currentPriority == selectedPriority )
                            {
                                // They have the same priority.  Which is older?
                                if( nextUpdateTime < selectedNextUpdateTime )
                                    selectedRange = range;
                            }
                        }
                    }
                }

                // Queue selected range for update.
                if( selectedRange != null )
                {
                    // The range itself goes along as request data, so the response callbacks know
                    // which registers to update.
                    ReadRegisterRange( selectedRange );
                }

            }
        }

        private void StartTimer()
        {
            if( m_timer != null ) return;

            TimerCallback tcb = new TimerCallback( OnTimer_Callback );
            // Both the due time and the period are TIMERINTERVAL, so the first tick comes 500 ms
            // after start.
            m_timer = new Timer( tcb, null, TIMERINTERVAL, TIMERINTERVAL );
        }

        private void StopTimer()
        {
            if( m_timer == null ) return;

            m_timer.Dispose();
            m_timer = null;
        }

        private void UpdateRangeValues(RegisterRange range, ushort[] values)
        {
            // i indexes values from 0 while plcAddress runs from MinAddress, so values[0] belongs
            // to MinAddress, and values must hold at least Count entries. A null array clears the
            // range instead.
            ushort i;

            lock( m_lock )
            {
                m_lastUpdateTime    = DateTime.Now;

                i       = 0;
                for(ushort plcAddress = range.MinAddress; plcAddress <= range.MaxAddress; plcAddress++, i++)
                {
                    if( values == null )
                    {
                        m_registers[plcAddress].ClearValue();
                    }
                    else
                    {
                        m_registers[plcAddress].SetReadValue( values[i] );
                    }
                }
            }
        }

        private void ReadRegisterRange( RegisterRange range )
        {
            ReadRegisterRange( range, ModbusRequestPriority.Normal );
        }
        private void ReadRegisterRange( RegisterRange range, ModbusRequestPriority priority )
        {
            // Records the request time for the 10-second stale check and claims the outstanding
            // slot before queuing.
            m_lastRangeRequestTime  = DateTime.Now;
            if( m_outstandingRangeRequests < ushort.MaxValue ) m_outstandingRangeRequests++;

            // Send a read request for the addresses in the range.
            switch( range.RegisterType )
            {
                case ModbusRegisterType.HoldingRegister:
                    // The request starts at the zero-based register number and asks for Count
                    // registers, for example 20 for a 20-address range.
                    ReadHoldingRegisters.Request holdingRequest = new ReadHoldingRegisters.Request( m_modbusAddress, range.MinRegister, range.Count );
                    m_port.AddRequest( holdingRequest, range, m_responseHandler, priority );
                    break;
                case ModbusRegisterType.InputRegister:
                    ReadInputRegisters.Request inputRequest = new ReadInputRegisters.Request( m_modbusAddress, range.MinRegister, range.Count );
                    m_port.AddRequest( inputRequest, range, m_responseHandler, priority );
                    break;

                // These shouldn't ever be used.
                case ModbusRegisterType.Coil:
                    break;
                case ModbusRegisterType.DiscreteInput:
                    break;
            }
        }

        /// <summary>
        /// Builds a one-address range with a 1-second interval that is never stored in the list. It
        /// takes the same path as polled ranges, so its response updates the register and it
        /// occupies the outstanding slot.
        /// </summary>
        internal void ReadRegister( ushort plcAddress )
        {
            RegisterRange range = new RegisterRange( plcAddress, plcAddress, 1 );
            ReadRegisterRange( range );
        }
        internal void WriteRegister( ushort plcAddress, ushort value )
        {
            // Send a write request for the register - High Priority

            ushort modbusAddress;
            // Writes bypass the range list and are queued at High priority with null request data,
            // one register per request. Register types other than holding register and coil send
            // nothing.
            ModbusRegisterType registerType    = ModbusTool.GetPlcRegisterType( plcAddress );

            switch( registerType )
            {
                case ModbusRegisterType.HoldingRegister:
                    // PlcToRegisterAddress converts the PLC address to the protocol address used
                    // in the request.
                    modbusAddress = ModbusTool.PlcToRegisterAddress( plcAddress );
                    WriteSingleRegister.Request holdingRequest      = new WriteSingleRegister.Request( m_modbusAddress, modbusAddress, value );
                    m_port.AddRequest( holdingRequest, null, m_responseHandler, ModbusRequestPriority.High );
                    break;
                case ModbusRegisterType.Coil:
                    modbusAddress = ModbusTool.PlcToRegisterAddress( plcAddress );
                    WriteSingleCoil.Request coilRequest             = new WriteSingleCoil.Request( m_modbusAddress, modbusAddress, value );
                    m_port.AddRequest( coilRequest, null, m_responseHandler, ModbusRequestPriority.High );
                    break;
            }
        }

        // PUBLIC PROPERTIES AND FUNCTIONS
        //////////////////////////////////////////////////////////////////////////
        public bool Add( ushort plcAddress )
        {
            // A single address becomes a one-register range with a 1-second interval and the
            // default priority.
            return AddRange( plcAddress, plcAddress, UPDATEINTERVAL_DEFAULT );
        }

        public bool AddRange( ushort minPlcAddress, ushort maxPlcAddress)
        {
            return AddRange( minPlcAddress, maxPlcAddress, UPDATEINTERVAL_DEFAULT );
        }

        public bool AddRange( ushort minPlcAddress, ushort maxPlcAddress, int updateIntervalSeconds )
        {
            bool added          = false;
            
            lock( m_lock )
            {
                // The constructor throws ArgumentException for mixed or Unknown register types or
                // a non-positive interval, before anything is stored.
                RegisterRange range = new RegisterRange( minPlcAddress, maxPlcAddress, updateIntervalSeconds );
                added               = m_ranges.Add( range );
                // Registers are created for the span as given, even though the list may merge or
                // split it, so every address any range reads has a register object.
                if( added ) m_registers.AddRange( range.MinAddress, range.MaxAddress );
            }

            return added;
        }

        public bool AddRange(ushort minPlcAddress, ushort maxPlcAddress, int updateIntervalSeconds, byte updatePriority)
        {
            bool added          = false;

            lock( m_lock )
            {
                RegisterRange range = new RegisterRange( minPlcAddress, maxPlcAddress, updateIntervalSeconds, updatePriority );
                added               = m_ranges.Add( range );
                if( added ) m_registers.AddRange( range.MinAddress, range.MaxAddress );
            }

            return added;
        }

        public void Clear()
        {
            // Register objects already handed out are dropped from the table and no longer receive
            // values from polling.
            lock( m_lock )
            {
                m_ranges.Clear();
                m_registers.Clear();
            }
        }

        public void Close()
        {
            // Stops polling; requests already queued on the port are left as they are.
            m_open = false;
            StopTimer();
        }

        public void Dump()
        {
            m_ranges.Dump();
            m_registers.Dump();
        }

        public void Open()
        {
            // Calling Close first disposes any running timer, so a single fresh timer starts and
            // the channel never runs two.
            Close();
            m_open = true;
            StartTimer();
        }

        public bool IsOpen
        {
            get { return m_open; }
        }

        public DateTime LastModified
        {
            get { return m_lastUpdateTime; }
        }

        public byte ModbusAddress
        {
            get { return m_modbusAddress; }
            set { m_modbusAddress = value; }
        }

        /// <summary>
        /// Must be set and open for polling; ProcessNextRequest returns while it is null.
        /// </summary>
        public ModbusQueuedPort ModbusPort
        {
            get { return m_port; }
            set { m_port = value; }
        }

        public ushort MaxReadsPerSecond
        {
            get { return m_maxReadsPerSecond; }
            set { m_maxReadsPerSecond = value; }
        }
        public ushort MaxRegistersPerRange
        {
            get { return m_ranges.MaxRegistersPerRange; }
            set { m_ranges.MaxRegistersPerRange = value; }
        }

        public ModbusRegister this[ushort address]
        {
            get 
            {
                lock( m_lock )
                {
                    // Reading an unknown address adds a register object but no range, so the
                    // address is never polled on its own. Its value arrives only through Refresh
                    // or through a range that covers it.
                    if( !m_registers.Contains(address) ) m_registers.Add(address);
                    return m_registers[address];
                }
            }
        }
    }
    #endregion
}
