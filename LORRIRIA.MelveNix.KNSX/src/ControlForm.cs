/*
 * Drives a boiler control panel over Modbus. A 500 ms timer queues reads of the setpoint holding
 * registers and the clock input registers, and the IModbusResponseHandler callbacks copy each
 * reply into a RegisterGroup buffer under m_lock. On each tick the form also loads the setpoints
 * into the knobs and on/off buttons once, updates which controls are enabled, redraws the clock
 * from the last read, and rewrites the setpoints every 30 seconds. Any user change to a knob or
 * button writes the whole nine-register setpoint block. Clock edits stay in the LED indicators
 * until Save or Sync writes them. A failed request only clears timestamps and pending-write flags,
 * so polling resumes on a later tick.
 */
using Dundas.Charting.WinControl;
using LORRIRIA.Controls;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;
using ReadHoldingRegisters = LORRIRIA.Modbus.Packets.ReadHoldingRegisters;
using ReadInputRegisters = LORRIRIA.Modbus.Packets.ReadInputRegisters;
using WriteMultipleRegisters = LORRIRIA.Modbus.Packets.WriteMultipleRegisters;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix.KNSX
{
    internal partial class ControlForm : MelveNixForm, IModbusResponseHandler
    {
        //-------------------------------------------------------------------
        // Static Fields
        //-------------------------------------------------------------------

        private const int TIMER_INTERVAL = 500;     // milliseconds
        /// <summary>
        /// Minimum age of a group's last read before ReadRegisters polls it again. InvalidTime plus
        /// five seconds is still in the past, so a group that was never read, or whose read failed,
        /// is polled at the next free tick.
        /// </summary>
        private const int READ_INTERVAL = 5;        // seconds
        /// <summary>
        /// Spacing between labelled axis values, and the step the axis limits are rounded outward
        /// to in InitializeControls.
        /// </summary>
        private const double CHART_INTERVAL_MAJOR = 50.0;
        private const double CHART_INTERVAL_MINOR = 10.0;
        /// <summary>
        /// Sent as register 1 in every setpoint write. Half of it, 60 / 2 = 30 seconds in integer
        /// arithmetic, is the rewrite period used by RewriteSetpoints.
        /// </summary>
        private const int SETPOINT_TIMER = 60;      // seconds
        /// <summary>
        /// Marks a timestamp as "never" or "failed". As the earliest DateTime, it compares older
        /// than any real read or write time.
        /// </summary>
        private static readonly DateTime InvalidTime = DateTime.MinValue;

        //-------------------------------------------------------------------
        // Private Fields
        //-------------------------------------------------------------------

        private RegisterGroup m_setpointRegs;
        /// <summary>
        /// Seven input registers starting at 8, as read from the device. A successful clock write
        /// also copies the written time in here.
        /// </summary>
        private RegisterGroup m_clockRegs;
        /// <summary>
        /// Eight registers starting at 9 that carry a new clock value. Its Writing flag and
        /// LastWriteTime decide whether the clock display may be refreshed.
        /// </summary>
        private RegisterGroup m_setClockRegs;

        /// <summary>
        /// Links each clock field name to its label, indicator, up/down buttons and allowed range.
        /// </summary>
        private ClockGroupList m_clockGroupList;

        /// <summary>
        /// Becomes true once the first successful setpoint read has been copied into the controls.
        /// Until then the setpoint inputs stay disabled and WriteSetpoints sends nothing. Nothing
        /// in this class sets it back to false.
        /// </summary>
        private bool m_setpointsLoaded = false;
        /// <summary>
        /// Guards the register buffers and flags that both the Modbus callbacks and the timer and
        /// UI methods read and change.
        /// </summary>
        private object m_lock = new object();
        /// <summary>
        /// True while the user has stepped clock fields without saving. It stops UpdateClock from
        /// overwriting the edits and enables Save and Cancel in place of Sync.
        /// </summary>
        private bool m_clockModified = false;

        //-------------------------------------------------------------------
        // Private Types
        //-------------------------------------------------------------------

        private enum RequestType
        {
            ReadSetpoints,
            WriteSetpoints,
            ReadClock,
            WriteClock,
        }

        //-------------------------------------------------------------------

        private class RequestData
        {
            /// <summary>
            /// Attached to each queued request and handed back to the callbacks, which use Type to
            /// pick the register group to update.
            /// </summary>
            private RequestType m_type;

            public RequestData(RequestType type)
            {
                m_type = type;
            }

            public RequestType Type
            {
                get { return m_type; }
            }
        }

        //-------------------------------------------------------------------

        private class RegisterGroup
        {
            /// <summary>
            /// Valid turns false once ReadFailures reaches this count.
            /// </summary>
            private const int MAX_FAILURES = 3;

            private ushort m_address;
            private ushort m_count;
            private ushort[] m_registers;
            /// <summary>
            /// While true, a write request built from this buffer is pending.
            /// </summary>
            private bool m_writing = false;
            private ushort m_readFailures = 0;
            private ushort m_writeFailures = 0;
            private DateTime m_lastReadTime = InvalidTime;
            private DateTime m_lastWriteTime = InvalidTime;

            public RegisterGroup(ushort address, ushort count)
            {
                m_address = address;
                m_count = count;
                m_registers = new ushort[count];
            }

            public DateTime LastReadTime
            {
                get { return m_lastReadTime; }
                set
                {
                    m_lastReadTime = value;
                }
            }

            public DateTime LastWriteTime
            {
                get { return m_lastWriteTime; }
                set
                {
                    m_lastWriteTime = value;
                }
            }

            public ushort this[int index]
            {
                get { return m_registers[index]; }
                // While a write is pending, assignments are dropped, so the buffer keeps the
                // values last sent until a response or error clears Writing.
                set { if (!m_writing) m_registers[index] = value; }
            }

            public ushort Address
            {
                get { return m_address; }
            }

            public ushort Count
            {
                get { return m_count; }
            }

            public bool Valid
            {
                // True only after at least one successful read that has not been cancelled by an
                // error, and with fewer than three recorded read failures.
                get { return m_readFailures < MAX_FAILURES && m_lastReadTime != InvalidTime; }
            }

            public ushort ReadFailures
            {
                get { return m_readFailures; }
                set { m_readFailures = value; }
            }

            public ushort[] Values
            {
                get 
                {
                    // Returns a copy, so a queued request does not share the array that later
                    // updates change.
                    ushort[] values = new ushort[m_registers.Length];
                    m_registers.CopyTo(values, 0);
                    return values;
                }
            }

            public ushort WriteFailures
            {
                get { return m_writeFailures; }
                set { m_writeFailures = value; }
            }

            public bool Writing
            {
                get { return m_writing; }
                set { m_writing = value; }
            }
        }

        //-------------------------------------------------------------------

        private class ClockGroup
        {
            /// <summary>
            /// Public fields. m_min and m_max are both the inclusive range and the wrap points for
            /// the up/down handlers.
            /// </summary>
            public Label m_label;
            public NumericLedIndicator m_indicator;
            public UpDownButtons m_upDown;
            public int m_min;
            public int m_max;

            public ClockGroup(Label label, NumericLedIndicator indicator, UpDownButtons upDown, int min, int max)
            {
                m_label = label;
                m_indicator = indicator;
                m_upDown = upDown;
                m_min = min;
                m_max = max;
            }

            /// <summary>
            /// Disabling blanks the indicator with NaN. Enabling does not restore a value; the next
            /// UpdateClock fills it in.
            /// </summary>
            public void SetEnabled(bool enabled)
            {
                m_label.Enabled = enabled;
                if (!enabled) m_indicator.Value = Double.NaN;
                m_upDown.Enabled = enabled;
            }
        }

        //-------------------------------------------------------------------

        private class ClockGroupList : Dictionary<string, ClockGroup>
        {
            /// <summary>
            /// Capacity six matches the six clock fields added in the constructor.
            /// </summary>
            public ClockGroupList() : base(6)
            {
            }

            /// <summary>
            /// Linear search by reference over the values. It returns null for buttons that are not
            /// in the list.
            /// </summary>
            public ClockGroup Search(UpDownButtons upDown)
            {
                foreach (ClockGroup item in this.Values)
                    if (item.m_upDown == upDown) return item;
                return null;
            }

            public ClockGroup Search(NumericLedIndicator indicator)
            {
                foreach (ClockGroup item in this.Values)
                    if (item.m_indicator == indicator) return item;
                return null;
            }

            public void SetEnabled(bool enabled)
            {
                foreach (ClockGroup item in this.Values)
                    item.SetEnabled(enabled);
            }
        }

        //-------------------------------------------------------------------
        // Constructors and Destructor
        //-------------------------------------------------------------------
        #region Constructors and Destructor

        public ControlForm(MelveNixLibrary deviceLibrary, MelveNixProductID productID, string firmwareVersion)
            : base(deviceLibrary, -1, productID, firmwareVersion)
        {
            // Must run first, because the ClockGroup entries below keep references to the
            // designer-created controls.
            InitializeComponent();

            this.Text = String.Format("{0} Control", "KN Series Boiler");

            // Set product type
            if (productID == MelveNixProductID.KNSX_V3)
                this.Text = String.Format("{0} V3", this.Text);

            // Initialize register addresses and groupings
            m_setpointRegs = new RegisterGroup(0, 9);
            // Setpoints are nine registers from 0, the clock read is seven registers from 8, and
            // the clock write is eight registers from 9.
            m_clockRegs = new RegisterGroup(8, 7);
            m_setClockRegs = new RegisterGroup(9, 8);

            m_clockGroupList = new ClockGroupList();
            // Year holds only two digits (0–99). Day allows 1–31 in every month; WriteClock
            // rejects real-calendar mistakes such as the 31st of a 30-day month.
            m_clockGroupList.Add("hour", new ClockGroup(m_hourLabel, m_hourIndicator, m_hourUpDown, 0, 23));
            m_clockGroupList.Add("minute", new ClockGroup(m_minuteLabel, m_minuteIndicator, m_minuteUpDown, 0, 59));
            m_clockGroupList.Add("second", new ClockGroup(m_secondLabel, m_secondIndicator, m_secondUpDown, 0, 59));
            m_clockGroupList.Add("month", new ClockGroup(m_monthLabel, m_monthIndicator, m_monthUpDown, 1, 12));
            m_clockGroupList.Add("day", new ClockGroup(m_dayLabel, m_dayIndicator, m_dayUpDown, 1, 31));
            m_clockGroupList.Add("year", new ClockGroup(m_yearLabel, m_yearIndicator, m_yearUpDown, 0, 99));

            // Both calls come after the register groups and clock list exist, because
            // UpdateInterface reads them.
            InitializeControls();
            UpdateInterface();
        }

        #endregion

        //-------------------------------------------------------------------
        // Public Methods
        //-------------------------------------------------------------------

        #region IModbusResponseHandler Members

        void IModbusResponseHandler.OnModbusRequestCancelled(RequestPacket request, object requestData)
        {
            // A cancelled request is handled the same way as a failed one.
            ProcessRequestError(requestData as RequestData);
        }

        void IModbusResponseHandler.OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response)
        {
            // Requests not tagged with RequestData are ignored.
            RequestData data = requestData as RequestData;
            if (data == null) return;

            switch (data.Type)
            {
                case RequestType.ReadSetpoints:
                {
                    // Only a read-holding-registers reply is accepted. Any other packet leaves the
                    // buffer and LastReadTime unchanged.
                    ReadHoldingRegisters.Response rspSetpoints = response as ReadHoldingRegisters.Response;
                    if (rspSetpoints != null)
                    {
                        lock (m_lock)
                        {
                            ushort[] setpoints = rspSetpoints.Values;
                            // Copies Count values, so the reply must carry at least Count
                            // registers.
                            for (int i = 0; i < m_setpointRegs.Count; i++)
                                m_setpointRegs[i] = setpoints[i];
                            m_setpointRegs.LastReadTime = DateTime.Now;
                            m_setpointRegs.ReadFailures = 0;
                        }
                    }
                    break;
                }

                case RequestType.WriteSetpoints:
                {
                    lock (m_lock)
                    {
                        DateTime dt = DateTime.Now;
                        // A completed setpoint write also counts as a fresh read, since the device
                        // now holds the values just sent. This reopens the buffer and delays the
                        // next setpoint poll by READ_INTERVAL.
                        m_setpointRegs.Writing = false;
                        m_setpointRegs.LastWriteTime = dt;
                        m_setpointRegs.WriteFailures = 0;
                        m_setpointRegs.LastReadTime = dt;
                        m_setpointRegs.ReadFailures = 0;
                    }
                    break;
                }

                case RequestType.ReadClock:
                {
                    ReadInputRegisters.Response rspClock = response as ReadInputRegisters.Response;
                    if (rspClock != null)
                    {
                        lock (m_lock)
                        {
                            ushort[] clock = rspClock.Values;
                            for (int i = 0; i < m_clockRegs.Count; i++)
                                m_clockRegs[i] = clock[i];
                            m_clockRegs.LastReadTime = DateTime.Now;
                            m_clockRegs.ReadFailures = 0;
                        }
                    }
                    break;
                }

                case RequestType.WriteClock:
                {
                    lock (m_lock)
                    {
                        DateTime dt = DateTime.Now;
                        m_setClockRegs.Writing = false;
                        m_setClockRegs.LastWriteTime = dt;
                        m_setClockRegs.WriteFailures = 0;
                        // Copies the first seven of the eight written values into the read buffer.
                        // UpdateClock then shows the new time at once, counting forward from this
                        // moment, without waiting for a poll.
                        for (int i = 0; i < m_clockRegs.Count; i++)
                            m_clockRegs[i] = m_setClockRegs[i];
                        m_clockRegs.LastReadTime = dt;
                        m_clockRegs.ReadFailures = 0;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Exception replies and timeouts take the same path as cancellation.
        /// </summary>
        void IModbusResponseHandler.OnModbusResponseError(RequestPacket request, object requestData, ModbusError error)
        {
            ProcessRequestError(requestData as RequestData);
        }

        void IModbusResponseHandler.OnModbusResponseTimeout(RequestPacket request, object requestData)
        {
            ProcessRequestError(requestData as RequestData);
        }

        #endregion

        //-------------------------------------------------------------------
        // Protected Methods
        //-------------------------------------------------------------------

        protected override void OnDataChannelChanged()
        {
            base.OnDataChannelChanged();
            // The timer runs only while a data channel is attached.
            m_timer.Enabled = (DataChannel != null);
        }

        //-------------------------------------------------------------------
        // Private Methods
        //-------------------------------------------------------------------

        private void InitializeControls()
        {
            // Restore control settings
            m_heatSetpointTempKnob.Minimum = 40.0;
            m_heatSetpointTempKnob.Maximum = 200.0;
            // These ranges and defaults stay in place until UpdateSetpoints loads the device
            // values.
            m_heatSetpointTempKnob.Value = 160.0;
            m_heatOnCheckBox.Checked = false;
            m_heatOffCheckBox.Checked = true;
            // Colours the pair so that Off shows as the active button.
            UpdateOnOffCheckBoxes(m_heatOnCheckBox, m_heatOffCheckBox);

            m_resetOnCheckBox.Checked = false;
            m_resetOffCheckBox.Checked = true;
            UpdateOnOffCheckBoxes(m_resetOnCheckBox, m_resetOffCheckBox);

            m_oarSetpointTempKnob.Minimum = 40.0;
            m_oarSetpointTempKnob.Maximum = 100.0;
            m_oarSetpointTempKnob.Value = 68.0;

            m_oarWaterAtLowAirTempKnob.Minimum = 70.0;
            m_oarWaterAtLowAirTempKnob.Maximum = 220.0;
            m_oarWaterAtLowAirTempKnob.Value = 180.0;

            // The low outdoor-air limit may go below zero. WriteSetpoints stores such values as
            // 16-bit patterns.
            m_oarLowAirTempKnob.Minimum = -35.0;
            m_oarLowAirTempKnob.Maximum = 40.0;
            m_oarLowAirTempKnob.Value = 10.0;

            m_oarWaterAtHighAirTempKnob.Minimum = 60.0;
            m_oarWaterAtHighAirTempKnob.Maximum = 150.0;
            m_oarWaterAtHighAirTempKnob.Value = 140.0;

            m_oarHighAirTempKnob.Minimum = 50;
            m_oarHighAirTempKnob.Maximum = 90.0;
            m_oarHighAirTempKnob.Value = 70.0;

            // Initialize chart scales
            ChartArea area = m_chart.ChartAreas[0];
            // The axis limits cover every knob range, air −35 to 90 and water 60 to 220, rounded
            // outward to multiples of 50.
            area.AxisX.Minimum = MathTool.RoundDownToInterval(-35.0, CHART_INTERVAL_MAJOR);
            area.AxisX.Maximum = MathTool.RoundUpToInterval(90.0, CHART_INTERVAL_MAJOR);
            area.AxisX.Interval = CHART_INTERVAL_MAJOR;
            area.AxisY.Minimum = MathTool.RoundDownToInterval(60.0, CHART_INTERVAL_MAJOR);
            area.AxisY.Maximum = MathTool.RoundUpToInterval(220.0, CHART_INTERVAL_MAJOR);
            area.AxisY.Interval = CHART_INTERVAL_MAJOR;
            area.AxisY.MinorTickMark.Interval = CHART_INTERVAL_MINOR;
            // The right-hand Y axis copies the left one, so both sides show the same scale.
            area.AxisY2.Minimum = area.AxisY.Minimum;
            area.AxisY2.Maximum = area.AxisY.Maximum;
            area.AxisY2.Interval = area.AxisY.Interval;

            // Activate timer
            m_timer.Interval = TIMER_INTERVAL;
            // The timer is started here even without a channel. Each method it calls first checks
            // DataChannel.
            m_timer.Enabled = true;

            // Update the interface so it all looks nice when first opened
            UpdateResetChart();
            Refresh();
        }

        private void ProcessRequestError(RequestData requestData)
        {
            // Requests not tagged by this form are ignored.
            if (requestData == null) return;

            lock (m_lock)
            {
                switch (requestData.Type)
                {
                    case RequestType.ReadSetpoints:
                    {
                        // An invalid read time makes ReadRegisters poll again. It also stops
                        // UpdateSetpoints and UpdateClock from using the buffer until a new reply
                        // arrives.
                        m_setpointRegs.LastReadTime = InvalidTime;
                        break;
                    }

                    case RequestType.WriteSetpoints:
                    {
                        // Clearing Writing reopens the setpoint buffer.
                        // m_setpointRegs.LastWriteTime stays at its last successful value, so
                        // RewriteSetpoints tries again once 30 s have passed since that success.
                        m_setpointRegs.Writing = false;
                        m_clockRegs.LastWriteTime = InvalidTime;
                        break;
                    }

                    case RequestType.ReadClock:
                    {
                        m_clockRegs.LastReadTime = InvalidTime;
                        break;
                    }

                    case RequestType.WriteClock:
                    {
                        // Resetting LastWriteTime to the earliest time means no real read is older
                        // than it, so UpdateClock can show polled values again.
                        m_setClockRegs.Writing = false;
                        m_setClockRegs.LastWriteTime = InvalidTime;
                        break;
                    }
                }
            }
        }

        private void RewriteSetpoints()
        {
            if (DataChannel == null) return;

            lock (m_lock)
            {
                // Nothing is rewritten before the first load, or while a setpoint write is still
                // pending.
                if (!m_setpointsLoaded) return;
                if (m_setpointRegs.Writing) return;

                // Re-write setpoints every 30 seconds to avoid drift
                TimeSpan tsWrite = DateTime.Now - m_setpointRegs.LastWriteTime;
                // If no write has ever succeeded, LastWriteTime is InvalidTime and the elapsed
                // time is huge, so the first eligible tick writes at once.
                if (tsWrite.TotalSeconds >= SETPOINT_TIMER / 2)
                    WriteSetpoints();
            }
        }

        private void UpdateSetpoints()
        {
            lock (m_lock)
            {
                if (!m_setpointsLoaded)
                {
                    // The buffer is used only after a successful read that is not older than the
                    // last write, and never while a write is pending.
                    if (m_setpointRegs.LastReadTime == InvalidTime) return;
                    if (m_setpointRegs.LastReadTime < m_setpointRegs.LastWriteTime) return;
                    if (m_setpointRegs.Writing) return;

                    // Any nonzero value in register 0 means heat on. Register 1 (the timer value)
                    // is not shown in any control.
                    m_heatOnCheckBox.Checked = (m_setpointRegs[0] != 0);
                    m_heatOffCheckBox.Checked = (m_setpointRegs[0] == 0);
                    UpdateOnOffCheckBoxes(m_heatOnCheckBox, m_heatOffCheckBox);
                    m_heatSetpointTempKnob.Value = m_setpointRegs[2];

                    m_resetOnCheckBox.Checked = (m_setpointRegs[3] != 0);
                    m_resetOffCheckBox.Checked = (m_setpointRegs[3] == 0);
                    UpdateOnOffCheckBoxes(m_resetOnCheckBox, m_resetOffCheckBox);
                    m_oarSetpointTempKnob.Value = m_setpointRegs[4];
                    m_oarWaterAtHighAirTempKnob.Value = m_setpointRegs[5];
                    m_oarHighAirTempKnob.Value = m_setpointRegs[6];
                    m_oarWaterAtLowAirTempKnob.Value = m_setpointRegs[7];
                    m_oarLowAirTempKnob.Value = m_setpointRegs[8];

                    // Set only after every control holds the device value, so the knob assignments
                    // above cannot send a partly loaded block.
                    m_setpointsLoaded = true;
                }
            }
        }

        private void WriteSetpoints()
        {
            // Loading the controls raises their ValueChanged; nothing is sent until all are loaded.
            if (DataChannel == null || !m_setpointsLoaded) return;

            lock (m_lock)
            {
                // Register layout: 0 heat on/off, 1 timer, 2 heat setpoint, 3 reset on/off, 4
                // reset setpoint, 5 water at high air, 6 high air, 7 water at low air, 8 low air.
                m_setpointRegs[0] = m_heatOnCheckBox.Checked ? (ushort)1 : (ushort)0;
                m_setpointRegs[1] = SETPOINT_TIMER;
                // Knob values are truncated toward zero. In an unchecked context a negative value
                // such as −35 becomes the 16-bit pattern 65501.
                m_setpointRegs[2] = (ushort)(int)m_heatSetpointTempKnob.Value;
                m_setpointRegs[3] = m_resetOnCheckBox.Checked ? (ushort)1 : (ushort)0;
                m_setpointRegs[4] = (ushort)(int)m_oarSetpointTempKnob.Value;
                m_setpointRegs[5] = (ushort)(int)m_oarWaterAtHighAirTempKnob.Value;
                m_setpointRegs[6] = (ushort)(int)m_oarHighAirTempKnob.Value;
                m_setpointRegs[7] = (ushort)(int)m_oarWaterAtLowAirTempKnob.Value;
                m_setpointRegs[8] = (ushort)(int)m_oarLowAirTempKnob.Value;

                WriteMultipleRegisters.Request request = new WriteMultipleRegisters.Request(
                    DataChannel.ModbusAddress, m_setpointRegs.Address, m_setpointRegs.Values, m_setpointRegs.Count);
                // The port may retry the request up to twice more before reporting an error or
                // timeout.
                request.MaxRetries = 2;
                DataChannel.Port.AddRequest(request, new RequestData(RequestType.WriteSetpoints), this);
                // From here until the response or error, the buffer ignores assignments and
                // UpdateSetpoints will not reload it.
                m_setpointRegs.Writing = true;
            }
        }

        private void UpdateClock()
        {
            // Unsaved user edits take priority over device data.
            if (m_clockModified) return;

            // Don't update if invalid
            if (m_clockRegs.LastReadTime == InvalidTime) return;

            // Don't update if writing
            if (m_setClockRegs.Writing) return;

            // Don't update if old data has been polled
            if (m_clockRegs.LastReadTime < m_setClockRegs.LastWriteTime) return;

            // Unpack clock registers
            int month = m_clockRegs[0] + 1;
            // Register 0 counts months from zero, as the Month − 1 in WriteClock confirms. The
            // other fields are plain calendar values.
            int day = m_clockRegs[1];
            int year = m_clockRegs[2];
            int hour = m_clockRegs[3];
            int minute = m_clockRegs[4];
            int second = m_clockRegs[5];

            DateTime dt = DateTime.Now;
            // Integer division drops the last two digits of the PC's year, giving the century
            // base.
            int century = (dt.Year / 100) * 100;
            TimeSpan ts = DateTime.Now - m_clockRegs.LastReadTime;

            // The boiler keeps only a two-digit year, so the current PC century is added back.
            // Adding the time since the last read makes the display keep ticking between polls;
            // for example, a register time of 10:15:58 read 3 seconds ago shows 10:16:01. An
            // out-of-range register value makes the DateTime constructor throw; the display then
            // keeps what it shows.
            DateTime clockTime;
            try
            {
                clockTime = new DateTime(century + year, month, day, hour, minute, second);
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            clockTime = clockTime.Add(ts);

            m_hourIndicator.Value = clockTime.Hour;
            m_minuteIndicator.Value = clockTime.Minute;
            m_secondIndicator.Value = clockTime.Second;
            m_monthIndicator.Value = clockTime.Month;
            m_dayIndicator.Value = clockTime.Day;
            // Only the two-digit year is shown, matching the year register and the 0–99 range of
            // its ClockGroup.
            m_yearIndicator.Value = clockTime.Year % 100;
        }

        private void WriteClock()
        {
            if (DataChannel == null) return;

            DateTime dt = DateTime.Now;
            int century = (dt.Year / 100) * 100;
            // The time to send comes from the indicators, so Sync and the up/down handlers must
            // set them before this is called.
            int hour = (int)m_hourIndicator.Value;
            int minute = (int)m_minuteIndicator.Value;
            int second = (int)m_secondIndicator.Value;
            int month = (int)m_monthIndicator.Value;
            int day = (int)m_dayIndicator.Value;
            int year = (int)m_yearIndicator.Value;

            DateTime clockTime;
            try
            {
                // Combinations the calendar rejects throw. The user then sees a message and
                // nothing is queued.
                clockTime = new DateTime(century + year, month, day, hour, minute, second);
            }
            catch
            {
                MessageBox.Show("Invalid Date/Time");
                return;
            }

            lock (m_lock)
            {
                // Month goes back to zero-based, the year is reduced to two digits, register 6
                // gets the DayOfWeek number (Sunday = 0) and register 7 is always set to 1.
                m_setClockRegs[0] = (ushort)(clockTime.Month - 1);
                m_setClockRegs[1] = (ushort)clockTime.Day;
                m_setClockRegs[2] = (ushort)(clockTime.Year % 100);
                m_setClockRegs[3] = (ushort)clockTime.Hour;
                m_setClockRegs[4] = (ushort)clockTime.Minute;
                m_setClockRegs[5] = (ushort)clockTime.Second;
                m_setClockRegs[6] = (ushort)clockTime.DayOfWeek;
                m_setClockRegs[7] = 1;

                WriteMultipleRegisters.Request request = new WriteMultipleRegisters.Request(
                    DataChannel.ModbusAddress, m_setClockRegs.Address, m_setClockRegs.Values, m_setClockRegs.Count);
                DataChannel.Port.AddRequest(request, new RequestData(RequestType.WriteClock), this);
                request.MaxRetries = 2;
                // Writing is set after queuing. It keeps UpdateClock off and disables the clock
                // fields and buttons until a callback clears it.
                m_setClockRegs.Writing = true;
            }
        }

        private void ReadRegisters()
        {
            if (DataChannel == null) return;
            DateTime dt = DateTime.Now;
            // No new reads are queued while any request from this form is outstanding, so
            // duplicate polls never pile up. When both groups are stale, both reads are queued in
            // the same tick.
            if (DataChannel.Port.OutstandingRequestCount(this) != 0) return;

            // Each group is polled once its last read is more than READ_INTERVAL seconds old.
            if (m_setpointRegs.LastReadTime.AddSeconds(READ_INTERVAL) < dt)
            {
                ReadHoldingRegisters.Request request = new ReadHoldingRegisters.Request(
                    DataChannel.ModbusAddress, m_setpointRegs.Address, m_setpointRegs.Count);
                request.MaxRetries = 2;
                DataChannel.Port.AddRequest(request, new RequestData(RequestType.ReadSetpoints), this);
            }

            if (m_clockRegs.LastReadTime.AddSeconds(READ_INTERVAL) < dt)
            {
                // The clock is read as input registers, unlike the setpoints, which are holding
                // registers.
                ReadInputRegisters.Request request = new ReadInputRegisters.Request(
                    DataChannel.ModbusAddress, m_clockRegs.Address, m_clockRegs.Count);
                request.MaxRetries = 2;
                DataChannel.Port.AddRequest(request, new RequestData(RequestType.ReadClock), this);
            }
        }

        private void ToggleOnOffCheckBoxes(CheckBox on, CheckBox off)
        {
            // Off always ends up opposite to On. For example, On unchecked becomes On checked and
            // Off unchecked.
            on.Checked = !on.Checked;
            off.Checked = !on.Checked;

            UpdateOnOffCheckBoxes(on, off);
        }

        private void UpdateOnOffCheckBoxes(CheckBox on, CheckBox off)
        {
            // The active button is filled: maroon when Off is checked, green otherwise.
            if (off.Checked)
            {
                on.BackColor = Color.Transparent;
                on.ForeColor = SystemColors.ControlText;

                off.BackColor = Color.Maroon;
                off.ForeColor = Color.White;
            }
            else
            {
                off.BackColor = Color.Transparent;
                off.ForeColor = SystemColors.ControlText;

                on.BackColor = Color.Green;
                on.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Draws the reset curve. With the defaults (low air 10, water 180; high air 70, water
        /// 140), water stays at 180 up to 10°F, falls in a straight line to 140 at 70°F, then stays
        /// flat.
        /// </summary>
        private void UpdateResetChart()
        {
            Series series = m_chart.Series[0];
            ChartArea area = m_chart.ChartAreas[0];
            double low = m_oarLowAirTempKnob.Value;
            double high = m_oarHighAirTempKnob.Value;
            double max = m_oarWaterAtHighAirTempKnob.Value;
            double min = m_oarWaterAtLowAirTempKnob.Value;

            series.Points.Clear();
            // The first and last points sit on the axis limits, so the flat parts reach both chart
            // edges.
            series.Points.AddXY(area.AxisX.Minimum, min);
            series.Points.AddXY(low, min);
            series.Points.AddXY(high, max);
            series.Points.AddXY(area.AxisX.Maximum, max);

            m_chart.ResetAutoValues();
            m_chart.Update();
        }

        /// <summary>
        /// Enables or disables controls from the load and write state. It runs on every tick and
        /// after each clock action.
        /// </summary>
        private void UpdateInterface()
        {
            lock (m_lock)
            {
                m_heatOnCheckBox.Enabled = m_setpointsLoaded;
                m_heatOffCheckBox.Enabled = m_setpointsLoaded;
                m_heatSetpointTempKnob.InputEnabled = m_setpointsLoaded;
                m_resetOnCheckBox.Enabled = m_setpointsLoaded;
                m_resetOffCheckBox.Enabled = m_setpointsLoaded;
                m_oarSetpointTempKnob.InputEnabled = m_setpointsLoaded;
                m_oarWaterAtHighAirTempKnob.InputEnabled = m_setpointsLoaded;
                m_oarWaterAtLowAirTempKnob.InputEnabled = m_setpointsLoaded;
                m_oarHighAirTempKnob.InputEnabled = m_setpointsLoaded;
                m_oarLowAirTempKnob.InputEnabled = m_setpointsLoaded;

                // The clock fields can be edited only when no clock write is pending and the
                // setpoint group has a valid read. Disabling them blanks each indicator.
                bool clockReady = !m_setClockRegs.Writing && m_setpointRegs.LastReadTime != InvalidTime;
                m_clockGroupList.SetEnabled(clockReady);
                // Sync is offered when there are no unsaved edits. Save and Cancel are offered
                // only when there are, and none of the three while a clock write is pending.
                m_clockSyncButton.Enabled = !m_clockModified && !m_setClockRegs.Writing;
                m_clockSaveButton.Enabled = m_clockModified && !m_setClockRegs.Writing;
                m_clockCancelButton.Enabled = m_clockSaveButton.Enabled;
            }
        }

        //-------------------------------------------------------------------
        // Private Event Handlers
        //-------------------------------------------------------------------

        private void OnClockCancelButton_Click(object sender, EventArgs e)
        {
            // Drops the edits and at once reloads the indicators from the last device read, if
            // UpdateClock's guards allow it.
            m_clockModified = false;
            UpdateClock();
            UpdateInterface();
        }

        private void OnClockSaveButton_Click(object sender, EventArgs e)
        {
            // The flag is cleared even when WriteClock rejected the date or found no channel. The
            // next tick's UpdateClock then replaces the edits with device time.
            WriteClock();
            m_clockModified = false;
            UpdateInterface();
        }

        private void OnClockSyncButton_Click(object sender, EventArgs e)
        {
            // Sets the indicators from the PC clock and writes them at once. The flag ends up
            // false again, so the edit state never stays visible.
            m_clockModified = true;
            DateTime clockTime = DateTime.Now;
            m_hourIndicator.Value = clockTime.Hour;
            m_minuteIndicator.Value = clockTime.Minute;
            m_secondIndicator.Value = clockTime.Second;
            m_monthIndicator.Value = clockTime.Month;
            m_dayIndicator.Value = clockTime.Day;
            m_yearIndicator.Value = clockTime.Year % 100;
            WriteClock();
            m_clockModified = false;
            UpdateInterface();
        }

        private void OnForm_Closed(object sender, FormClosedEventArgs e)
        {

        }

        private void OnForm_Load(object sender, EventArgs e)
        {

        }

        private void OnHeatCheckBox_Click(object sender, EventArgs e)
        {
            // AutoCheck is off, so a click does not change Checked. The pair toggles only when the
            // clicked button is the inactive one; clicking the active one does nothing.
            CheckBox checkBox = sender as CheckBox;
            if (checkBox == null) return;

            if (!checkBox.Checked)
            {
                ToggleOnOffCheckBoxes(m_heatOnCheckBox, m_heatOffCheckBox);
                WriteSetpoints();
            }
        }

        private void OnKnob_ValueChanged(object sender, EventArgs e)
        {
            // Used by the heat and reset setpoint knobs, which need no limit check or chart
            // update.
            WriteSetpoints();
        }

        private void OnMaxAirKnob_ValueChanged(object sender, EventArgs e)
        {
            // The write is queued before the limit check. If the check moves the low-air knob,
            // that knob's own ValueChanged handler queues another write and redraws the chart.
            WriteSetpoints();

            if (m_oarLowAirTempKnob.Value > m_oarHighAirTempKnob.Value)
            {
                m_oarLowAirTempKnob.Value = m_oarHighAirTempKnob.Value;
            }

            UpdateResetChart();
        }

        private void OnMaxWaterKnob_ValueChanged(object sender, EventArgs e)
        {
            // Keeps water at high air no higher than water at low air. For example, with 140 at
            // high air, turning this knob to 120 pulls the other down to 120.
            WriteSetpoints();

            if (m_oarWaterAtHighAirTempKnob.Value > m_oarWaterAtLowAirTempKnob.Value)
            {
                m_oarWaterAtHighAirTempKnob.Value = m_oarWaterAtLowAirTempKnob.Value;
            }

            UpdateResetChart();
        }

        private void OnMinAirKnob_ValueChanged(object sender, EventArgs e)
        {
            // Keeps high air at or above low air by raising the high-air knob when needed.
            WriteSetpoints();

            if (m_oarHighAirTempKnob.Value < m_oarLowAirTempKnob.Value)
            {
                m_oarHighAirTempKnob.Value = m_oarLowAirTempKnob.Value;
            }

            UpdateResetChart();
        }

        private void OnMinWaterKnob_ValueChanged(object sender, EventArgs e)
        {
            // Keeps water at low air at or above water at high air by raising the low-air water
            // knob when needed.
            WriteSetpoints();

            if (m_oarWaterAtLowAirTempKnob.Value < m_oarWaterAtHighAirTempKnob.Value)
            {
                m_oarWaterAtLowAirTempKnob.Value = m_oarWaterAtHighAirTempKnob.Value;
            }

            UpdateResetChart();
        }

        private void OnResetCheckBox_Click(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            if (checkBox == null) return;

            // Works like the heat pair: only clicking the inactive button toggles and writes.
            if (!checkBox.Checked)
            {
                ToggleOnOffCheckBoxes(m_resetOnCheckBox, m_resetOffCheckBox);
                WriteSetpoints();
            }
        }

        private void OnTimer_Tick(object sender, EventArgs e)
        {
            // Reads are queued first. Setpoints are loaded before UpdateInterface, so the controls
            // become enabled on the same tick their values arrive.
            ReadRegisters();
            UpdateSetpoints();
            UpdateInterface();
            UpdateClock();
            RewriteSetpoints();
        }

        private void OnUpDownButtons_Decrement(object sender, UpDownButtons.UpDownEventArgs e)
        {
            ClockGroup clockGroup = m_clockGroupList.Search(sender as UpDownButtons);
            if (clockGroup == null) return;

            double value = clockGroup.m_indicator.Value;
            // Wraps around at the range ends. For example, month 1 decrements to 12 and hour 0 to
            // 23.
            clockGroup.m_indicator.Value = (value == clockGroup.m_min) ? clockGroup.m_max : value - 1;
            m_clockModified = true;
            UpdateInterface();
        }

        private void OnUpDownButtons_Increment(object sender, UpDownButtons.UpDownEventArgs e)
        {
            ClockGroup clockGroup = m_clockGroupList.Search(sender as UpDownButtons);
            if (clockGroup == null) return;

            double value = clockGroup.m_indicator.Value;
            // For example, minute 59 increments to 0 and day 31 to 1. Other fields are not carried
            // over.
            clockGroup.m_indicator.Value = (value == clockGroup.m_max) ? clockGroup.m_min : value + 1;
            m_clockModified = true;
            UpdateInterface();
        }
    }
}
