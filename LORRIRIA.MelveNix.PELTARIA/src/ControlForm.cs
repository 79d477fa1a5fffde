/*
 * Keeps a boiler controller's settings and clock in step with the form over Modbus. A 500 ms timer
 * tick refreshes control enabling, queues reads of a nine-register setpoint block (holding
 * registers) and a seven-register clock block (input registers) when due, then copies whatever the
 * response callbacks have stored into the knobs, on/off buttons and LED digits. Response callbacks
 * write into RegisterGroup buffers under m_lock. Setpoints fill the controls once; after that
 * every control change sends the whole block back. While the user edits the clock, the display
 * stops following the device until Save, Sync or Cancel.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Dundas.Charting.WinControl;

using LORRIRIA;
using LORRIRIA.Controls;

using LORRIRIA.MelveNix.PELTARIA.Properties;

using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;
using ReadHoldingRegisters = LORRIRIA.Modbus.Packets.ReadHoldingRegisters;
using ReadInputRegisters = LORRIRIA.Modbus.Packets.ReadInputRegisters;
using WriteMultipleRegisters = LORRIRIA.Modbus.Packets.WriteMultipleRegisters;

#endregion

namespace LORRIRIA.MelveNix.PELTARIA
{
	internal partial class ControlForm : MelveNixForm, IModbusResponseHandler
	{
		/// <summary>
		/// Timer period in milliseconds, applied in InitializeControls.
		/// </summary>
		private const int TIMER_INTERVAL = 500;
		/// <summary>
		/// A block is polled again only once its LastReadTime plus this many seconds lies before
		/// now, so InvalidTime makes it due on the next tick.
		/// </summary>
		private const int READ_INTERVAL = 5; // seconds
		/// <summary>
		/// Used as the axis interval and passed to MathTool to set the chart's axis ends.
		/// </summary>
		private const double CHART_INTERVAL_MAJOR = 50;
		private const double CHART_INTERVAL_MINOR = 10;
		/// <summary>
		/// Written into setpoint register 1 on every write; no control reads it back.
		/// </summary>
		private const int SETPOINT_TIMER = 30;

        #region Class RegisterGroup

        /// <summary>
        /// Local copy of one contiguous register range, with the timestamps, failure counts and
        /// pending-write flag that decide when the form may poll it, show it or overwrite it.
        /// </summary>
        private class RegisterGroup
		{
			/// <summary>
			/// Valid turns false once ReadFailures reaches this count.
			/// </summary>
			private const int MAX_FAILURES = 3;

			private ushort m_address;
			private ushort m_count;
			private ushort[] m_registers;
			private bool m_writing;

			/// <summary>
			/// InvalidTime means "never", so a new group is not Valid and is due for reading at
			/// once.
			/// </summary>
			private DateTime m_lastReadTime = ControlForm.InvalidTime;
			private DateTime m_lastWriteTime = ControlForm.InvalidTime;

			private int m_readFailures;
			private int m_writeFailures;

			#region Constructors

			public RegisterGroup(ushort address, ushort count)
			{
				m_address = address;
				m_count = count;

				// The indexer relies on this array's bounds: indexes outside 0..count-1 throw.
				m_registers = new ushort[count];
			}
			#endregion

			#region Properties

			public DateTime LastReadTime
			{
				get { return m_lastReadTime; }
				
				set { m_lastReadTime = value; }
			}

			public DateTime LastWriteTime
			{
				get { return m_lastWriteTime; }
				
				set { m_lastWriteTime = value; }
			}

			public ushort this[int index]
			{
				get { return m_registers[index]; }
				
				set { m_registers[index] = value; }
			}
			
			public ushort Address
			{
				get { return m_address; }
			}

			public ushort Count
			{
				get { return m_count; }
			}

			/// <summary>
			/// True only after at least one successful read. ProcessRequestError resets
			/// LastReadTime on a failed read, so one failure makes this false until the next good
			/// response.
			/// </summary>
			public bool Valid
			{
				get { return (m_readFailures < MAX_FAILURES) && (m_lastReadTime != ControlForm.InvalidTime); }
			}

			public int ReadFailures
			{
				get { return m_readFailures; }
				
				set { m_readFailures = value; }
			}

			/// <summary>
			/// Returns a fresh array, so a queued write request does not change if the buffer is
			/// edited afterwards.
			/// </summary>
			public ushort[] Values
			{
				get
				{
					ushort[] registers = new ushort[m_registers.Length];

					m_registers.CopyTo(registers, 0);

					return registers;
				}
			}

			public int WriteFailures
			{
				get { return m_writeFailures; }
				
				set { m_writeFailures = value; }
			}

			public bool Writing
			{
				get { return m_writing; }
				
				set { m_writing = value; }
			}
			#endregion
		}
		#endregion

        #region Class ClockGroup

        /// <summary>
        /// Links the label, LED indicator and up/down buttons of one date or time field with the
        /// inclusive range that the up/down handlers wrap within.
        /// </summary>
        private class ClockGroup
		{
			public Label m_label;
			public NumericLedIndicator m_indicator;
			public UpDownButtons m_upDown;
			public int m_min;
			public int m_max;

			#region Constructors

			public ClockGroup(Label label, NumericLedIndicator indicator, UpDownButtons upDown, int min, int max)
			{
				m_label = label;
				m_indicator = indicator;
				m_upDown = upDown;

				m_min = min;
				m_max = max;
			}
			#endregion

			#region Methods

			/// <summary>
			/// Disabling sets the indicator to NaN but leaves it enabled. Enabling again restores
			/// nothing; UpdateClock or the user must set a value.
			/// </summary>
			public void SetEnabled(bool enabled)
			{
				m_label.Enabled = enabled;
				if (enabled == false)
					m_indicator.Value = Double.NaN;
				m_upDown.Enabled = enabled;
			}
			#endregion
		}
		#endregion

        #region Class ClockGroupList

        /// <summary>
        /// Keyed by field name; sized for the six clock fields.
        /// </summary>
        private class ClockGroupList : Dictionary<string, ClockGroup>
		{
			#region Constructors

			public ClockGroupList()
				: base(6)
			{
			}
			#endregion

			#region Methods

			/// <summary>
			/// Compares by reference. It returns null for a control that is not in the list, and
			/// the up/down handlers then ignore the event.
			/// </summary>
			public ControlForm.ClockGroup Search(UpDownButtons upDown)
			{
				foreach (ControlForm.ClockGroup cg in this.Values)
					if (cg.m_upDown == upDown)
						return cg;

				return null;
			}

			public ControlForm.ClockGroup Search(NumericLedIndicator indicator)
			{
				foreach (ControlForm.ClockGroup cg in this.Values)
					if (cg.m_indicator == indicator)
						return cg;

				return null;
			}

			public void SetEnabled(bool enabled)
			{
				foreach (ControlForm.ClockGroup cg in this.Values)
					cg.SetEnabled(enabled);
			}
			#endregion
		}
		#endregion

        #region Class RequestData

        /// <summary>
        /// Tag given to each queued request and handed back in the callbacks, so a response or
        /// error can be matched to the block it concerns.
        /// </summary>
        private class RequestData
		{
			private RequestType m_type;

			#region Constructors

			public RequestData(RequestType type)
			{
				m_type = type;
			}
			#endregion

			#region Properties

			public RequestType Type { get { return m_type; } }
			#endregion
		}
		#endregion

        #region enum RequestType

        private enum RequestType
		{
			ReadSetpoints,
			WriteSetpoints,
			ReadClock,
			WriteClock
		}
		#endregion

		/// <summary>
		/// DateTime.MinValue is earlier than any real time, so it also loses every LastReadTime
		/// &lt; LastWriteTime comparison.
		/// </summary>
		private static readonly DateTime InvalidTime = DateTime.MinValue;

		private RegisterGroup m_setpointRegs;
		private RegisterGroup m_clockRegs;
		private RegisterGroup m_setClockRegs;

		private ClockGroupList m_clockGroupList;

		/// <summary>
		/// True while the user's clock edits are pending. It stops UpdateClock from overwriting
		/// them and enables Save and Cancel.
		/// </summary>
		private bool m_clockModified;
		/// <summary>
		/// Stays false until the controls have been filled from the device; WriteSetpoints sends
		/// nothing before then.
		/// </summary>
		private bool m_setpointsLoaded;
		/// <summary>
		/// Shared by the UI-thread writers and the Modbus response callbacks that change the
		/// register groups.
		/// </summary>
		private object m_lock = new object();

		#region Constructors

		/// <summary>
		/// InitializeComponent must run first because the clock groups hold designer controls.
		/// InitializeControls sets the knob values, which raises their ValueChanged handlers;
		/// writes are held back until the setpoints are loaded.
		/// </summary>
		public ControlForm(MelveNixLibrary deviceLibrary, MelveNixProductID productID, String firmwareVersion)
			: base(deviceLibrary, -1, productID, firmwareVersion)
		{
			InitializeComponent();

			this.Text = String.Format("{0} Master Boiler Control", EnumTool.GetDescription(productID));

			// Register Groups
			m_setpointRegs = new ControlForm.RegisterGroup(0, 9);
			// Clock read block: seven input registers starting at 8. UpdateClock uses indexes 0..5
			// as month, day, year, hour, minute and second.
			m_clockRegs = new ControlForm.RegisterGroup(8, 7);
			// Clock write block: eight registers starting at 9, filled by WriteClock.
			m_setClockRegs = new ControlForm.RegisterGroup(9, 8);

			// Clock groups
			m_clockGroupList = new ControlForm.ClockGroupList();
			// Each range bounds the wrap-around in the up/down handlers: hour 0..23, minute and
			// second 0..59, month 1..12, day 1..31, two-digit year 0..99.
			m_clockGroupList.Add("hour", new ControlForm.ClockGroup(m_hourLabel, m_hourIndicator, m_hourUpDown, 0, 23));
			m_clockGroupList.Add("minute", new ControlForm.ClockGroup(m_minuteLabel, m_minuteIndicator, m_minuteUpDown, 0, 59));
			m_clockGroupList.Add("second", new ControlForm.ClockGroup(m_secondLabel, m_secondIndicator, m_secondUpDown, 0, 59));
			m_clockGroupList.Add("month", new ControlForm.ClockGroup(m_monthLabel, m_monthIndicator, m_monthUpDown, 1, 12));
			m_clockGroupList.Add("day", new ControlForm.ClockGroup(m_dayLabel, m_dayIndicator, m_dayUpDown, 1, 31));
			m_clockGroupList.Add("year", new ControlForm.ClockGroup(m_yearLabel, m_yearIndicator, m_yearUpDown, 0, 99));

			InitializeControls();

			UpdateInterface();

		}
		#endregion

		#region Methods

		#region Control Event Handlers

		/// <summary>
		/// Clears the flag before UpdateClock so the indicators can return to the last device time.
		/// If no valid read exists, UpdateClock returns early and the edited values stay until a
		/// read arrives.
		/// </summary>
		private void OnClockCancelButton_Click(object sender, EventArgs e)
		{
			m_clockModified = false;
			UpdateClock();

			UpdateInterface();
		}

		/// <summary>
		/// If WriteClock rejects the date, it shows a message and returns; the flag is still
		/// cleared here, so the next tick replaces the edit with device time.
		/// </summary>
		private void OnClockSaveButton_Click(object sender, EventArgs e)
		{
			WriteClock();
			
			m_clockModified = false;

			UpdateInterface();
		}


		/// <summary>
		/// Fills every field from the PC clock; the year is stored modulo 100 to fit the two-digit
		/// field. The values are written straight away.
		/// </summary>
		private void OnClockSyncButton_Click(object sender, EventArgs e)
		{
			m_clockModified = true;

			DateTime when = DateTime.Now;
			m_hourIndicator.Value = when.Hour;
			m_minuteIndicator.Value = when.Minute;
			m_secondIndicator.Value = when.Second;

			m_monthIndicator.Value = when.Month;
			m_dayIndicator.Value = when.Day;
			m_yearIndicator.Value = when.Year % 100;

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

		/// <summary>
		/// Shared by the heat setpoint knob and the outdoor-reset setpoint knob; neither affects
		/// the chart.
		/// </summary>
		private void OnKnob_ValueChanged(object sender, EventArgs e)
		{
			WriteSetpoints();
		}
		/// <summary>
		/// Keeps low air ≤ high air by lowering the low-air knob. That assignment fires
		/// OnMinAirKnob_ValueChanged, which writes again with the clamped value and redraws.
		/// </summary>
		private void OnMaxAirKnob_ValueChanged(object sender, EventArgs e)
		{
			WriteSetpoints();

			if (m_oarLowAirTempKnob.Value > m_oarHighAirTempKnob.Value)
				m_oarLowAirTempKnob.Value = m_oarHighAirTempKnob.Value;

			UpdateResetChart();
		}

		/// <summary>
		/// The designer wires this to the water-at-low-air knob. It keeps water-at-high-air ≤
		/// water-at-low-air by lowering the water-at-high-air knob, whose handler then writes and
		/// redraws again.
		/// </summary>
		private void OnMaxWaterKnob_ValueChanged(object sender, EventArgs e)
		{
			WriteSetpoints();

			if (m_oarWaterAtHighAirTempKnob.Value > m_oarWaterAtLowAirTempKnob.Value)
				m_oarWaterAtHighAirTempKnob.Value = m_oarWaterAtLowAirTempKnob.Value;

			UpdateResetChart();
		}

		private void OnMinAirKnob_ValueChanged(object sender, EventArgs e)
		{
			WriteSetpoints();

			if (m_oarHighAirTempKnob.Value < m_oarLowAirTempKnob.Value)
				m_oarHighAirTempKnob.Value = m_oarLowAirTempKnob.Value;

			UpdateResetChart();
		}

		/// <summary>
		/// The designer wires this to the water-at-high-air knob. It raises the water-at-low-air
		/// knob when needed so that one stays ≥ this one.
		/// </summary>
		private void OnMinWaterKnob_ValueChanged(object sender, EventArgs e)
		{
			WriteSetpoints();

			if (m_oarWaterAtLowAirTempKnob.Value < m_oarWaterAtHighAirTempKnob.Value)
				m_oarWaterAtLowAirTempKnob.Value = m_oarWaterAtHighAirTempKnob.Value;

			UpdateResetChart();
		}
		/// <summary>
		/// AutoCheck is off, so a click does not change Checked. Only a click on the button that is
		/// not lit flips the pair and writes; clicking the lit one does nothing.
		/// </summary>
		private void OnHeatCheckBox_Click(object sender, EventArgs e)
		{
			CheckBox mySender = sender as CheckBox;
			if (mySender == null)
				return;

			if (mySender.Checked == false)
			{
				ToggleOnOffCheckBoxes(m_heatOnCheckBox, m_heatOffCheckBox);
				WriteSetpoints();
			}
		}

		private void OnResetCheckBox_Click(object sender, EventArgs e)
		{
			CheckBox mySender = sender as CheckBox;
			if (mySender == null)
				return;

			if (mySender.Checked == false)
			{
				ToggleOnOffCheckBoxes(m_resetOnCheckBox, m_resetOffCheckBox);
				WriteSetpoints();
			}
		}

		/// <summary>
		/// Enabling is computed from the previous state first; reads are then queued; and any data
		/// that arrived since the last tick is then shown.
		/// </summary>
		private void OnTimer_Tick(object sender, EventArgs e)
		{
			UpdateInterface();

			ReadRegisters();

			UpdateSetpoints();

			UpdateClock();
		}

		/// <summary>
		/// Wraps at the bottom: hour 0 becomes 23, month 1 becomes 12.
		/// </summary>
		private void OnUpDownButtons_Decrement(object sender, LORRIRIA.Controls.UpDownButtons.UpDownEventArgs e)
		{
			ControlForm.ClockGroup clockGroup = m_clockGroupList.Search(sender as UpDownButtons);
			if (clockGroup == null)
				return;
			double value = clockGroup.m_indicator.Value;
			clockGroup.m_indicator.Value = (value == clockGroup.m_min) ? clockGroup.m_max : value - 1.0;
			m_clockModified = true;
			UpdateInterface();
		}

		/// <summary>
		/// Wraps at the top: minute 59 becomes 0, day 31 becomes 1.
		/// </summary>
		private void OnUpDownButtons_Increment(object sender, LORRIRIA.Controls.UpDownButtons.UpDownEventArgs e)
		{
			ControlForm.ClockGroup clockGroup = m_clockGroupList.Search(sender as UpDownButtons);
			if (clockGroup == null)
				return;
			double value = clockGroup.m_indicator.Value;
			clockGroup.m_indicator.Value = (value == clockGroup.m_max) ? clockGroup.m_min : value + 1.0;
			m_clockModified = true;
			UpdateInterface();
		}
		#endregion

		#region IModbusResponseHandler Members

		/// <summary>
		/// Cancellation, error and timeout all go through ProcessRequestError.
		/// </summary>
		void IModbusResponseHandler.OnModbusRequestCancelled(RequestPacket request, object requestData)
		{
			ProcessRequestError(requestData as ControlForm.RequestData);
		}

		void IModbusResponseHandler.OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response)
		{
			// Requests that do not carry this form's tag are ignored.
			ControlForm.RequestData myData = requestData as ControlForm.RequestData;
			if (myData == null)
				return;

			switch (myData.Type)
			{
			  case RequestType.ReadSetpoints:
				{
					// A frame of another type leaves the block untouched, timestamps included.
					ReadHoldingRegisters.Response frame = response as ReadHoldingRegisters.Response;
					if (frame != null)
					{
						lock (m_lock)
						{
							// A poll response that arrives while a write is pending cannot
							// overwrite the values queued for sending.
							ushort[] values = frame.Values;
							if (m_setpointRegs.Writing == false)
								for (int i = 0; i < m_setpointRegs.Count; ++i)
									m_setpointRegs[i] = values[i];

							// The timestamp and failure count are refreshed even when a pending
							// write caused the values to be skipped, so Valid stays true during
							// writes.
							m_setpointRegs.LastReadTime = DateTime.Now;

							m_setpointRegs.ReadFailures = 0;

						}
					}
					break;
				}

			  // The buffer already holds what was sent, so the confirmed write counts as a fresh
			  // read. Equal read and write times let UpdateSetpoints pass its age check.
			  case RequestType.WriteSetpoints:
				{
					lock (m_lock)
					{
						DateTime when = DateTime.Now;
						m_setpointRegs.Writing = false;
						m_setpointRegs.LastWriteTime = when;
						m_setpointRegs.WriteFailures = 0;

						m_setpointRegs.LastReadTime = when;
						m_setpointRegs.ReadFailures = 0;
					}
					break;
				}

			  case RequestType.ReadClock:
				{
					ReadInputRegisters.Response frame = response as ReadInputRegisters.Response;
					if (frame != null)
					{
						lock (m_lock)
						{
							ushort[] values = frame.Values;
							// Copies m_clockRegs.Count (7) values; a shorter frame would throw an
							// index exception here.
							for (int i = 0; i < m_clockRegs.Count; ++i)
								m_clockRegs[i] = values[i];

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
						DateTime when = DateTime.Now;
						m_setClockRegs.Writing = false;
						m_setClockRegs.LastWriteTime = when;
						m_setClockRegs.WriteFailures = 0;

						// Puts the written time (indexes 0..6, including day of week) into the
						// read buffer, so the display shows the new time without waiting for the
						// next poll.
						for (int i = 0; i < m_clockRegs.Count; ++i)
							m_clockRegs[i] = m_setClockRegs[i];
						m_clockRegs.LastReadTime = when;
						m_clockRegs.ReadFailures = 0;
					}
					break;
				}

			}
		}

		void IModbusResponseHandler.OnModbusResponseError(RequestPacket request, object requestData, ModbusError error)
		{
			ProcessRequestError(requestData as ControlForm.RequestData);
		}

		void IModbusResponseHandler.OnModbusResponseTimeout(RequestPacket request, object requestData)
		{
			ProcessRequestError(requestData as ControlForm.RequestData);
		}
		#endregion

		/// <summary>
		/// Sets each range before its value. Chart axes span the knob extremes: air -35..90, water
		/// 60..220. The timer starts even without a data channel; its Modbus steps then return
		/// early.
		/// </summary>
		private void InitializeControls()
		{
			// Left knobs
			m_heatSetpointTempKnob.Minimum = 40.0;
			m_heatSetpointTempKnob.Maximum = 220.0;
			m_heatSetpointTempKnob.Value = 160.0;

			m_heatOnCheckBox.Checked = false;
			m_heatOffCheckBox.Checked = true;
			UpdateOnOffCheckBoxes(m_heatOnCheckBox, m_heatOffCheckBox);

			m_resetOnCheckBox.Checked = false;
			m_resetOffCheckBox.Checked = true;
			UpdateOnOffCheckBoxes(m_resetOnCheckBox, m_resetOffCheckBox);

			// Bottom knobs
			m_oarSetpointTempKnob.Minimum = 40.0;
			m_oarSetpointTempKnob.Maximum = 100.0;
			m_oarSetpointTempKnob.Value = 68.0;

			m_oarWaterAtLowAirTempKnob.Minimum = 70.0;
			m_oarWaterAtLowAirTempKnob.Maximum = 220.0;
			m_oarWaterAtLowAirTempKnob.Value = 180.0;

			m_oarLowAirTempKnob.Minimum = -35.0;
			m_oarLowAirTempKnob.Maximum = 40.0;
			m_oarLowAirTempKnob.Value = 10.0;

			m_oarWaterAtHighAirTempKnob.Minimum = 60.0;
			m_oarWaterAtHighAirTempKnob.Maximum = 150.0;
			m_oarWaterAtHighAirTempKnob.Value = 140.0;

			m_oarHighAirTempKnob.Minimum = 50.0;
			m_oarHighAirTempKnob.Maximum = 90.0;
			m_oarHighAirTempKnob.Value = 70.0;

			ChartArea area = m_chart.ChartAreas[0];
			area.AxisX.Minimum = MathTool.RoundDownToInterval(-35.0, CHART_INTERVAL_MAJOR);
			area.AxisX.Maximum = MathTool.RoundUpToInterval(90.0, CHART_INTERVAL_MAJOR);
			area.AxisX.Interval = CHART_INTERVAL_MAJOR;

			area.AxisY.Minimum = MathTool.RoundDownToInterval(60.0, CHART_INTERVAL_MAJOR);
			area.AxisY.Maximum = MathTool.RoundUpToInterval(220.0, CHART_INTERVAL_MAJOR);
			area.AxisY.Interval = CHART_INTERVAL_MAJOR;
			area.AxisY.MinorTickMark.Interval = CHART_INTERVAL_MINOR;

			// The right-hand axis mirrors the left so both show the same scale.
			area.AxisY2.Minimum = area.AxisY.Minimum;
			area.AxisY2.Maximum = area.AxisY.Maximum;
			area.AxisY2.Interval = area.AxisY.Interval;

			m_timer.Interval = TIMER_INTERVAL;
			m_timer.Enabled = true;

			UpdateResetChart();

			this.Refresh();

		}

		/// <summary>
		/// Read failures clear LastReadTime, which makes the block not Valid (so its knobs or clock
		/// fields are disabled) and due for another read on the next tick.
		/// </summary>
		private void ProcessRequestError(ControlForm.RequestData requestData)
		{
			if (requestData == null)
				return;

			lock (m_lock)
			{
				switch (requestData.Type)
				{
					case RequestType.ReadSetpoints:
						m_setpointRegs.LastReadTime = InvalidTime;
						break;

					// After a failed write the buffer still holds the unsent values until the next
					// read replaces them.
					case RequestType.WriteSetpoints:
						// Clearing Writing lets poll responses fill the block again. Resetting
						// LastWriteTime stops it from holding back later reads.
						m_setpointRegs.Writing = false;
						m_setpointRegs.LastWriteTime = InvalidTime;
						break;

					case RequestType.ReadClock:
						m_clockRegs.LastReadTime = InvalidTime;
						break;

					case RequestType.WriteClock:
						m_setClockRegs.Writing = false;
						m_setClockRegs.LastWriteTime = InvalidTime;
						break;
				}
			}
		}

		/// <summary>
		/// Runs at most once successfully. It needs a read that is newer than the last write, with
		/// no write pending.
		/// </summary>
		private void UpdateSetpoints()
		{
			// The controls are loaded from the device once; after that they are what is written,
			// and polls no longer move them.
			if (m_setpointsLoaded)
				return;
			if (m_setpointRegs.LastReadTime == InvalidTime)
				return;
			if (m_setpointRegs.LastReadTime < m_setpointRegs.LastWriteTime)
				return;
			if (m_setpointRegs.Writing == true)
				return;

			// Register 0 and register 3 are on/off flags: zero is off, and any other value is on.
			m_heatOnCheckBox.Checked = m_setpointRegs[0] != 0;
			m_heatOffCheckBox.Checked = m_setpointRegs[0] == 0;
			UpdateOnOffCheckBoxes(m_heatOnCheckBox, m_heatOffCheckBox);
			m_heatSetpointTempKnob.Value = m_setpointRegs[2];

			m_resetOnCheckBox.Checked = m_setpointRegs[3] != 0;
			m_resetOffCheckBox.Checked = m_setpointRegs[3] == 0;
			UpdateOnOffCheckBoxes(m_resetOnCheckBox, m_resetOffCheckBox);
			m_oarSetpointTempKnob.Value = m_setpointRegs[4];
			// The curve is loaded high air first, so no clamp moves a value the device holds.
			m_oarWaterAtHighAirTempKnob.Value = m_setpointRegs[5];
			m_oarHighAirTempKnob.Value = m_setpointRegs[6];
			m_oarWaterAtLowAirTempKnob.Value = m_setpointRegs[7];
			// Low air can be below zero: reading the register as short turns 65526 into -10.
			m_oarLowAirTempKnob.Value = (short)m_setpointRegs[8];

			m_setpointsLoaded = true;
		}

		/// <summary>
		/// Sends all nine registers on every change, one request per call. Setting Writing stops
		/// poll responses from overwriting the buffer before the write is confirmed.
		/// </summary>
		private void WriteSetpoints()
		{
			// Loading the controls raises their ValueChanged; nothing is sent until all are loaded.
			if (this.DataChannel == null || m_setpointsLoaded == false)
				return;

			lock (m_lock)
			{
				m_setpointRegs[0] = (ushort)(m_heatOnCheckBox.Checked ? 1 : 0);
				m_setpointRegs[1] = SETPOINT_TIMER;
				// Knob values are truncated toward zero, so 160.7 is sent as 160.
				m_setpointRegs[2] = (ushort)(int)m_heatSetpointTempKnob.Value;

				m_setpointRegs[3] = (ushort)(m_resetOnCheckBox.Checked ? 1 : 0);
				m_setpointRegs[4] = (ushort)(int)m_oarSetpointTempKnob.Value;
				m_setpointRegs[5] = (ushort)(int)m_oarWaterAtHighAirTempKnob.Value;
				m_setpointRegs[6] = (ushort)(int)m_oarHighAirTempKnob.Value;
				m_setpointRegs[7] = (ushort)(int)m_oarWaterAtLowAirTempKnob.Value;
				// A negative value wraps in the default unchecked cast: -10 becomes 65526, which
				// UpdateSetpoints turns back into -10.
				m_setpointRegs[8] = (ushort)(int)m_oarLowAirTempKnob.Value;

				WriteMultipleRegisters.Request request
					= new WriteMultipleRegisters.Request(this.DataChannel.ModbusAddress, m_setpointRegs.Address, m_setpointRegs.Values, m_setpointRegs.Count);

				request.MaxRetries = 2;
				this.DataChannel.Port.AddRequest(request, new RequestData(RequestType.WriteSetpoints), this, ModbusRequestPriority.Low);

				m_setpointRegs.Writing = true;
			}
		}

		/// <summary>
		/// Shows the device time plus the time since it was read, so the display keeps moving
		/// between five-second polls. For example, 10:15:58 read 3 s ago shows 10:16:01.
		/// </summary>
		private void UpdateClock()
		{
			if (m_clockModified)
				return;
			if (m_clockRegs.LastReadTime == InvalidTime)
				return;
			if (m_setClockRegs.Writing == true)
				return;
			if (m_clockRegs.LastReadTime < m_setClockRegs.LastWriteTime)
				return;

			// The registers must hold a valid date; otherwise the DateTime constructor throws
			// ArgumentOutOfRangeException and the display keeps what it shows.
			int month = m_clockRegs[0] + 1; // register month is 0..11
			int day = m_clockRegs[1];
			int year = m_clockRegs[2];
			int hour = m_clockRegs[3];
			int minute = m_clockRegs[4];
			int second = m_clockRegs[5];

			DateTime now = DateTime.Now;
			// Dropping the last two digits of the PC year places the device's two-digit year in
			// the current century.
			int blockYear = (now.Year / 100) * 100;
			TimeSpan age = DateTime.Now - m_clockRegs.LastReadTime;

			DateTime when;
			try
			{
				when = new DateTime(blockYear + year, month, day, hour, minute, second);
			}
			catch (ArgumentOutOfRangeException)
			{
				return;
			}
			when = when.Add(age);

			m_hourIndicator.Value = when.Hour;
			m_minuteIndicator.Value = when.Minute;
			m_secondIndicator.Value = when.Second;

			m_monthIndicator.Value = when.Month;
			m_dayIndicator.Value = when.Day;
			m_yearIndicator.Value = when.Year % 100;
		}

		/// <summary>
		/// Builds the date from the indicators and checks it by constructing a DateTime. An
		/// impossible date, such as day 31 of month 2, shows "Invalid Date/Time" and sends nothing.
		/// </summary>
		private void WriteClock()
		{
			if (this.DataChannel == null)
				return;

			DateTime now = DateTime.Now;
			int blockYear = (now.Year / 100) * 100;

			int hour = (int)m_hourIndicator.Value;
			int minute = (int)m_minuteIndicator.Value;
			int second = (int)m_secondIndicator.Value;

			int month = (int)m_monthIndicator.Value;
			int day = (int)m_dayIndicator.Value;
			int year = (int)m_yearIndicator.Value;

			// Validate that DateTime doesn't throw
			DateTime when;

			try
			{
				when = new DateTime(blockYear + year, month, day, hour, minute, second);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Invalid Date/Time");
				return;
			}

			lock (m_lock)
			{
				// Stored in device form: month back to 0..11, year as two digits, DayOfWeek with
				// Sunday as 0, and a constant 1 in the last register.
				m_setClockRegs[0] = (ushort)(when.Month - 1); // register month is 0..11
				m_setClockRegs[1] = (ushort)when.Day;
				m_setClockRegs[2] = (ushort)(when.Year % 100);
				m_setClockRegs[3] = (ushort)when.Hour;
				m_setClockRegs[4] = (ushort)when.Minute;
				m_setClockRegs[5] = (ushort)when.Second;
				m_setClockRegs[6] = (ushort)when.DayOfWeek;
				m_setClockRegs[7] = 1;

				WriteMultipleRegisters.Request request
					= new WriteMultipleRegisters.Request(this.DataChannel.ModbusAddress, m_setClockRegs.Address, m_setClockRegs.Values, m_setClockRegs.Count);

				this.DataChannel.Port.AddRequest(request, new RequestData(RequestType.WriteClock), this, ModbusRequestPriority.Low);
				request.MaxRetries = 2;

				m_setClockRegs.Writing = true;
			}
		}

		/// <summary>
		/// Queues nothing while this form still has any request outstanding, writes included.
		/// Otherwise it queues each block that is due.
		/// </summary>
		private void ReadRegisters()
		{
			if (this.DataChannel == null)
				return;

			DateTime now = DateTime.Now;

			// Don't bombard the port
			if (this.DataChannel.Port.OutstandingRequestCount(this) > 0)
				return;

			// A block that has never been read, or whose last read failed, compares as overdue.
			if (m_setpointRegs.LastReadTime.AddSeconds(READ_INTERVAL) < now)
			{
				ReadHoldingRegisters.Request setPointRequest
					= new ReadHoldingRegisters.Request(this.DataChannel.ModbusAddress, m_setpointRegs.Address, m_setpointRegs.Count);

				setPointRequest.MaxRetries = 2;
				this.DataChannel.Port.AddRequest(setPointRequest, new RequestData(RequestType.ReadSetpoints), this, ModbusRequestPriority.Medium);
			}
			
			if (m_clockRegs.LastReadTime.AddSeconds(READ_INTERVAL) < now)
			{
				ReadInputRegisters.Request statusRequest
					= new ReadInputRegisters.Request(this.DataChannel.ModbusAddress, m_clockRegs.Address, m_clockRegs.Count);

				statusRequest.MaxRetries = 2;
				this.DataChannel.Port.AddRequest(statusRequest, new RequestData(RequestType.ReadClock), this, ModbusRequestPriority.Medium);
			}
		}

		/// <summary>
		/// Afterwards exactly one of the pair is checked, whatever the state beforehand.
		/// </summary>
		private void ToggleOnOffCheckBoxes(CheckBox on, CheckBox off)
		{
			on.Checked = !on.Checked;
			off.Checked = !on.Checked;

			UpdateOnOffCheckBoxes(on, off);
		}

		/// <summary>
		/// Only colours are changed: a lit Off is maroon, a lit On is green, and the other button
		/// returns to plain.
		/// </summary>
		private void UpdateOnOffCheckBoxes(CheckBox on, CheckBox off)
		{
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
		/// Draws the reset curve: flat at water-at-low-air from the axis minimum to low air, a
		/// slope to water-at-high-air at high air, then flat to the axis maximum. With the defaults
		/// the slope runs from (10, 180) to (70, 140).
		/// </summary>
		private void UpdateResetChart()
		{
			Series series = m_chart.Series[0];
			ChartArea area = m_chart.ChartAreas[0];

			double airMin = m_oarLowAirTempKnob.Value;
			double airMax = m_oarHighAirTempKnob.Value;
			double waterMin = m_oarWaterAtHighAirTempKnob.Value;
			double waterMax = m_oarWaterAtLowAirTempKnob.Value;

			series.Points.Clear();
			series.Points.AddXY(area.AxisX.Minimum, waterMax);
			series.Points.AddXY(airMin, waterMax);
			series.Points.AddXY(airMax, waterMin);
			series.Points.AddXY(area.AxisX.Maximum, waterMin);
			m_chart.ResetAutoValues();
			m_chart.Update();
		}

		private void UpdateInterface()
		{
			bool setpointRegsValid = m_setpointRegs.Valid;

			// Knobs take input only while the setpoint block is Valid.
			m_heatSetpointTempKnob.InputEnabled = setpointRegsValid;
			m_oarSetpointTempKnob.InputEnabled = setpointRegsValid;
			m_oarWaterAtHighAirTempKnob.InputEnabled = setpointRegsValid;
			m_oarWaterAtLowAirTempKnob.InputEnabled = setpointRegsValid;
			m_oarHighAirTempKnob.InputEnabled = setpointRegsValid;
			m_oarLowAirTempKnob.InputEnabled = setpointRegsValid;

			// Clock fields are editable when no clock write is pending and the setpoint block has
			// been read. When they are not editable, every call resets the indicators to NaN.
			bool clockEditable = (m_setClockRegs.Writing == false) && (m_setpointRegs.LastReadTime != InvalidTime);
			m_clockGroupList.SetEnabled(clockEditable);

			m_clockSyncButton.Enabled = (m_clockModified == false) && (m_setClockRegs.Writing == false);

			m_clockSaveButton.Enabled = (m_clockModified == true) && (m_setClockRegs.Writing == false);
			m_clockCancelButton.Enabled = m_clockSaveButton.Enabled;
		}
		#endregion

		#region Properties

		/// <summary>
		/// The timer runs only while a data channel is attached.
		/// </summary>
		protected override void OnDataChannelChanged()
		{
			base.OnDataChannelChanged();

			m_timer.Enabled = (this.DataChannel != null);
		}
		#endregion
	}
}
