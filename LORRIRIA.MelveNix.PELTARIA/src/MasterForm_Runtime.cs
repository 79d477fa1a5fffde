/*
 * Reads per-boiler status, runtime and cycle data points from the control's data channel, caches
 * them in a list sorted by boiler index, and redraws a runtime-hours series and a cycles series in
 * two aligned chart areas. UpdateDisplay calls UpdateRuntimes first and rebuilds the chart only
 * when that call reports a change. The cached list persists between calls, so each pass compares
 * fresh readings against the previous pass. Roles depend on loop order: the master flag is read at
 * index Boilers.Master, and only higher indices can become Member.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.PELTARIA
{
    internal partial class MasterForm_Runtime : MelveNixFormUserControl
    {
        #region Nested Enumerations

        /// <summary>
        /// Role names become the x-axis labels through GetBoilerName.
        /// </summary>
        private enum Role
        {
            Boiler,
            Master,
            Member
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// Cached snapshot of one boiler: Runtime holds hours rounded to one decimal, Cycles holds
        /// the raw count, and each has a flag saying whether its reading was usable.
        /// </summary>
        private class RuntimeInfo
        {
            #region Fields

            private byte m_boiler;
            private Role m_role;
            private double m_runtime;
            private bool m_runtimeValid;
            private uint m_cycles;
            private bool m_cyclesValid;

            #endregion

            #region Constructors

            /// <summary>
            /// Starts as a plain Boiler with zero values and both flags false until UpdateRuntimes
            /// fills it.
            /// </summary>
            public RuntimeInfo(byte boiler)
            {
                m_boiler = boiler;
                m_role = Role.Boiler;
                m_runtime = 0;
                m_runtimeValid = false;
                m_cycles = 0;
                m_cyclesValid = false;
            }

            #endregion

            #region Properties

            public byte Boiler
            {
                get
                {
                    return m_boiler;
                }
            }

            public uint Cycles
            {
                get
                {
                    return m_cycles;
                }
                set
                {
                    m_cycles = value;
                }
            }

            public bool CyclesValid
            {
                get
                {
                    return m_cyclesValid;
                }
                set
                {
                    m_cyclesValid = value;
                }
            }

            public Role Role
            {
                get
                {
                    return m_role;
                }
                set
                {
                    m_role = value;
                }
            }

            public double Runtime
            {
                get
                {
                    return m_runtime;
                }
                set
                {
                    m_runtime = value;
                }
            }

            public bool RuntimeValid
            {
                get
                {
                    return m_runtimeValid;
                }
                set
                {
                    m_runtimeValid = value;
                }
            }

            #endregion

            #region Overrides

            public override bool Equals(object obj)
            {
                return Equals(obj as RuntimeInfo);
            }

            /// <summary>
            /// Equal only when all six fields match, including role and both validity flags.
            /// </summary>
            public bool Equals(RuntimeInfo info)
            {
                if (info == null)
                {
                    return false;
                }

                bool equal = true;

                equal &= m_boiler == info.m_boiler;
                equal &= m_role == info.m_role;
                equal &= m_runtime == info.m_runtime;
                equal &= m_runtimeValid == info.m_runtimeValid;
                equal &= m_cycles == info.m_cycles;
                equal &= m_cyclesValid == info.m_cyclesValid;

                return equal;
            }

            #endregion

            /// <summary>
            /// Only Member gets a one-based suffix: boiler index 2 as Member gives "Member 3",
            /// while Master and Boiler return just the role name.
            /// </summary>
            public string GetBoilerName()
            {
                if (m_role == Role.Member)
                {
                    return string.Format("{0} {1}", m_role.ToString(), m_boiler + 1);
                }

                return m_role.ToString();
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// Keyed by boiler index, so Values enumerate in ascending index order; 15 is only an
        /// initial capacity, and the list grows past it.
        /// </summary>
        private class RuntimeInfoList : SortedList<byte, RuntimeInfo>
        {
            #region Constructors

            public RuntimeInfoList() : base(15)
            {
            }

            #endregion

            #region Properties

            /// <summary>
            /// Summing in double means adding many large uint counts cannot wrap around; an empty
            /// list gives 0.
            /// </summary>
            public double TotalCycles
            {
                get
                {
                    double value = 0;
                    foreach (RuntimeInfo info in Values)
                    {
                        value += (double)info.Cycles;
                    }

                    return value;
                }
            }

            public double TotalRuntime
            {
                get
                {
                    double value = 0;
                    foreach (RuntimeInfo info in Values)
                    {
                        value += (double)info.Runtime;
                    }

                    return value;
                }
            }

            #endregion

            #region Overrides

            public override bool Equals(object obj)
            {
                return Equals(obj as RuntimeInfoList);
            }

            /// <summary>
            /// After the count check, finding every key of this list in the other one proves the
            /// key sets match, so only per-entry equality remains to test.
            /// </summary>
            public bool Equals(RuntimeInfoList list)
            {
                if (list == null)
                {
                    return false;
                }

                if (list.Count != Count)
                {
                    return false;
                }

                foreach (byte key in this.Keys)
                {
                    if (!list.ContainsKey(key))
                    {
                        return false;
                    }

                    RuntimeInfo thisInfo = this[key];
                    RuntimeInfo thatInfo = list[key];

                    if (!thisInfo.Equals(thatInfo))
                    {
                        return false;
                    }
                }

                return true;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            #endregion
        }

        #endregion

        #region Fields

        /// <summary>
        /// Kept across UpdateDisplay calls so UpdateRuntimes can detect changes against the
        /// previous readings.
        /// </summary>
        private RuntimeInfoList m_runtimes;

        #endregion

        #region Constructors

        public MasterForm_Runtime()
        {
			InitializeComponent();

			// Lines up points of the runtime and cycles series by their boiler-name labels.
			m_chart.AlignDataPointsByAxisLabel();

            m_runtimes = new RuntimeInfoList();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Refreshes or creates one entry per index from 0 to Boilers.Max inclusive and returns
        /// true if any entry was added or had its role, cycles or hours change; a null list or
        /// channel returns false without touching anything.
        /// </summary>
        private bool UpdateRuntimes(RuntimeInfoList list, MelveNixDataChannel channel)
        {
            if (list == null)
            {
                return false;
            }

            if (channel == null)
            {
                return false;
            }

            bool updated = false;
            // Carries the master bit read at index Boilers.Master to the later loop iterations.
            bool boilerMaster = false;

            // Both Bits objects are reused for each boiler by overwriting Value.
            Bits status1 = new Bits();
            Bits status2 = new Bits();

            for (byte i = 0; i <= Boilers.Max; i++)
            {
                ModbusDataPoint status1Point = channel[MelveNixDataPointInfoList.BoilerNStatus1(i)];
                ModbusDataPoint status2Point = channel[MelveNixDataPointInfoList.BoilerNStatus2(i)];

                ModbusDataPoint runtimePoint = channel[MelveNixDataPointInfoList.BoilerNRuntime(i)];
                ModbusDataPoint cyclesPoint = channel[MelveNixDataPointInfoList.BoilerNCycles(i)];

                status1.Value = status1Point.AsUInt16;
                status2.Value = status2Point.AsUInt16;

                // A newly added entry counts as a change, which forces the first redraw even if
                // all readings are zero.
                if (!list.ContainsKey(i))
                {
                    list.Add(i, new RuntimeInfo(i));
                    updated = true;
                }

                RuntimeInfo runtime = list[i];

                Role role = Role.Boiler;

                // A reading is usable only if both status points, its own data point and the
                // Detected bit are all valid or set.
                bool valid = status1Point.IsValid && status2Point.IsValid;

                runtime.RuntimeValid = valid && runtimePoint.IsValid && status1[BoilerStatus1Bit.Detected];
                runtime.CyclesValid = valid && cyclesPoint.IsValid && status1[BoilerStatus1Bit.Detected];

                // Indices below Boilers.Master run before boilerMaster is set, so they stay
                // Boiler; higher indices become Member only when the master bit was set.
                if (i == Boilers.Master)
                {
                    boilerMaster = status1[BoilerStatus1Bit.Master];

                    if (boilerMaster)
                    {
                        role = Role.Master;
                    }
                }
                else if (boilerMaster)
                {
                    role = Role.Member;
                }

                // Converts seconds to hours: 9000 s gives 2.5 h, and 5430 s gives 1.508, rounded
                // to 1.5; an unusable reading is stored as 0.
                uint r = runtime.RuntimeValid ? runtimePoint.AsUInt32 : (uint)0;
                double hours = Math.Round((double)r / 3600.0, 1);

                uint c = runtime.CyclesValid ? cyclesPoint.AsUInt32 : (uint)0;

                // Compared before assignment, since the assignments below overwrite the old
                // values.
                updated |= (runtime.Role != role);
                updated |= (runtime.Cycles != c);
                updated |= (runtime.Runtime != hours);

                runtime.Role = role;
                runtime.Runtime = hours;
                runtime.Cycles = c;
            }

            return updated;
        }

        protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
        {
            base.OnDisplayUnitsChanged(category, units);
            return;
        }

        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();
            return;
        }

        /// <summary>
        /// Nothing is redrawn when there is no channel or no reading changed, so calling this
        /// repeatedly is cheap.
        /// </summary>
        public void UpdateDisplay()
        {
            MelveNixDataChannel channel = this.DataChannel;

            if (channel == null)
            {
                return;
            }

            if (!UpdateRuntimes(m_runtimes, channel))
            {
                return;
            }

            // These names must match the series names set in InitializeComponent, or the indexer
            // lookup fails.
            Dundas.Charting.WinControl.Series runtimeSeries = m_chart.Series["Runtime"];
            Dundas.Charting.WinControl.Series cyclesSeries = m_chart.Series["Cycles"];
            runtimeSeries.Points.Clear();
            cyclesSeries.Points.Clear();

            // Totals are taken once for the percentages; for example, 2.5 of 10 total hours shows
            // as 25.0%.
            double totalRuntimes = m_runtimes.TotalRuntime;
            double totalCycles = m_runtimes.TotalCycles;

            double hours;
            uint cycles;
            Dundas.Charting.WinControl.DataPoint point;
            bool master;
            string boilerName;
            double hoursPercent;
            double cyclesPercent;

            // Walks indices in ascending order, so points are added in boiler order and keep the
            // label order stable.
            for (byte i = 0; i <= Boilers.Max; i++)
            {
                if (m_runtimes.ContainsKey(i))
                {
                    RuntimeInfo info = m_runtimes[i];

                    master = (i == Boilers.Master);
                    boilerName = info.GetBoilerName();

                    hours = info.Runtime;
                    hoursPercent = 100.0 * (hours / totalRuntimes);

                    point = new Dundas.Charting.WinControl.DataPoint();

                    // The master index's point is always drawn; other boilers' points are marked
                    // empty when their reading was unusable.
                    if (!master)
                    {
                        point.Empty = !info.RuntimeValid;
                    }

                    point.SetValueXY(boilerName, hours);
                    point.ToolTip = string.Format("{0}: {1:F1} hours ({2:F1}%)", boilerName, hours, hoursPercent);
                    runtimeSeries.Points.Add(point);

                    cycles = info.Cycles;
                    cyclesPercent = 100.0 * ((double)cycles / totalCycles);

                    point = new Dundas.Charting.WinControl.DataPoint();

                    if (!master)
                    {
                        point.Empty = !info.CyclesValid;
                    }

                    point.SetValueXY(boilerName, cycles);
                    // Cycles are formatted with F1 as well, so a count of 120 shows as "120.0
                    // cycles".
                    point.ToolTip = string.Format("{0}: {1:F1} cycles ({2:F1}%)", boilerName, cycles, cyclesPercent);
                    cyclesSeries.Points.Add(point);

                }
            }

            // Recomputes the automatic axis ranges from the new points before repainting.
            m_chart.ResetAutoValues();
            m_chart.Update();
        }

        #endregion
    }
}
