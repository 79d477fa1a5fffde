/*
 * Charts each boiler's accumulated runtime in hours and its cycle count, in two chart areas that
 * share the same boiler columns. UpdateDisplay reads the data channel through UpdateRuntimes into
 * m_runtimes, a sorted list keyed by boiler index, and rebuilds the points only when that pass
 * reports a change. Roles are decided during the pass. Once the master slot reports its master
 * bit, every boiler read after it is labelled as a member, and these role names become the X
 * labels. The list totals give the percentages shown in each point's tooltip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.Modbus;
using LORRIRIA.Controls;
using LORRIRIA.MelveNix;
using Dundas.Charting.WinControl;

namespace LORRIRIA.MelveNix.KNSX
{
	/// <summary>
	/// Hosts one chart with two areas, Runtime and Cycles, and each area holds a series of the same
	/// name. UpdateDisplay looks these series up by name, so the names set in InitializeComponent
	/// must stay in step with those lookups.
	/// </summary>
	internal class MasterForm_Runtime : MelveNixFormUserControl
	{
		private Dundas.Charting.WinControl.Chart m_chart;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		/// <summary>
		/// The Cycles area aligns itself to the Runtime area by name, and each series binds to its
		/// area by name. Renaming an area means updating AlignWithChartArea, Series.ChartArea and
		/// the lookups in UpdateDisplay together. Both Y axes format their labels with one decimal
		/// place.
		/// </summary>
		private void InitializeComponent()
		{
			Dundas.Charting.WinControl.ChartArea     chartArea1 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.ChartArea     chartArea2 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.Legend        legend1    = new Dundas.Charting.WinControl.Legend();
			Dundas.Charting.WinControl.Series        series1    = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series        series2    = new Dundas.Charting.WinControl.Series();

			this.m_chart = new Dundas.Charting.WinControl.Chart();

			((System.ComponentModel.ISupportInitialize)(this.m_chart)).BeginInit();
			this.SuspendLayout();
			this.m_chart.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
			this.m_chart.BackGradientType = Dundas.Charting.WinControl.GradientType.DiagonalLeft;
			chartArea1.AxisX.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
			chartArea1.AxisX.LabelsAutoFit = false;
			chartArea1.AxisX.LabelsAutoFitStyle = Dundas.Charting.WinControl.LabelsAutoFitStyle.StaggeredLabels;
			chartArea1.AxisX.LabelStyle.FontAngle = 45;
			chartArea1.AxisX.LabelStyle.Interval = 1;
			chartArea1.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisX.MajorGrid.Enabled = false;
			chartArea1.AxisX.MajorGrid.Interval = 0;
			chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisX.MajorTickMark.Interval = 1;
			chartArea1.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisX2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
			chartArea1.AxisX2.LabelStyle.Enabled = false;
			chartArea1.AxisX2.LabelStyle.Interval = 0D;
			chartArea1.AxisX2.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisX2.MajorGrid.Enabled = false;
			chartArea1.AxisX2.MajorGrid.Interval = 0D;
			chartArea1.AxisX2.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisX2.MajorTickMark.Enabled = false;
			chartArea1.AxisX2.MajorTickMark.Interval = 0D;
			chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
			chartArea1.AxisY.LabelsAutoFit = false;
			chartArea1.AxisY.LabelStyle.Format = "#######.0";
			chartArea1.AxisY.LabelStyle.Interval = 0;
			chartArea1.AxisY.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY.MajorGrid.Interval = 0D;
			chartArea1.AxisY.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY.MajorTickMark.Interval = 0D;
			chartArea1.AxisY.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY.Title = "Hours";
			chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			chartArea1.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
			chartArea1.AxisY2.LabelStyle.Enabled = false;
			chartArea1.AxisY2.LabelStyle.Interval = 0D;
			chartArea1.AxisY2.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY2.MajorGrid.Interval = 0D;
			chartArea1.AxisY2.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY2.MajorTickMark.Enabled = false;
			chartArea1.AxisY2.MajorTickMark.Interval = 0D;
			chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea1.BackColor = System.Drawing.Color.PaleGoldenrod;
			chartArea1.BackGradientEndColor = System.Drawing.Color.Beige;
			chartArea1.BackGradientType = Dundas.Charting.WinControl.GradientType.LeftRight;
			chartArea1.Name = "Runtime";
			chartArea1.ShadowOffset = 5;
			chartArea2.AlignWithChartArea = "Runtime";
			chartArea2.AxisX.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
			chartArea2.AxisX.LabelsAutoFit = false;
			chartArea2.AxisX.LabelsAutoFitStyle = Dundas.Charting.WinControl.LabelsAutoFitStyle.StaggeredLabels;
			chartArea2.AxisX.LabelStyle.FontAngle = 45;
			chartArea2.AxisX.LabelStyle.Interval = 1;
			chartArea2.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea2.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisX.MajorGrid.Enabled = false;
			chartArea2.AxisX.MajorGrid.Interval = 0;
			chartArea2.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea2.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisX.MajorTickMark.Interval = 1;
			chartArea2.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea2.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisX2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
			chartArea2.AxisX2.LabelStyle.Enabled = false;
			chartArea2.AxisX2.LabelStyle.Interval = 0D;
			chartArea2.AxisX2.LabelStyle.IntervalOffset = 0D;
			chartArea2.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisX2.MajorGrid.Enabled = false;
			chartArea2.AxisX2.MajorGrid.Interval = 0D;
			chartArea2.AxisX2.MajorGrid.IntervalOffset = 0D;
			chartArea2.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisX2.MajorTickMark.Enabled = false;
			chartArea2.AxisX2.MajorTickMark.Interval = 0D;
			chartArea2.AxisX2.MajorTickMark.IntervalOffset = 0D;
			chartArea2.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
			chartArea2.AxisY.LabelsAutoFit = false;
			chartArea2.AxisY.LabelStyle.Format = "#######.0";
			chartArea2.AxisY.LabelStyle.Interval = 0;
			chartArea2.AxisY.LabelStyle.IntervalOffset = 0D;
			chartArea2.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY.MajorGrid.Interval = 0D;
			chartArea2.AxisY.MajorGrid.IntervalOffset = 0D;
			chartArea2.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY.MajorTickMark.Interval = 0D;
			chartArea2.AxisY.MajorTickMark.IntervalOffset = 0D;
			chartArea2.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY.Title = "Cycles";
			chartArea2.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			chartArea2.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
			chartArea2.AxisY2.LabelStyle.Enabled = false;
			chartArea2.AxisY2.LabelStyle.Interval = 0D;
			chartArea2.AxisY2.LabelStyle.IntervalOffset = 0D;
			chartArea2.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY2.MajorGrid.Interval = 0D;
			chartArea2.AxisY2.MajorGrid.IntervalOffset = 0D;
			chartArea2.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY2.MajorTickMark.Enabled = false;
			chartArea2.AxisY2.MajorTickMark.Interval = 0D;
			chartArea2.AxisY2.MajorTickMark.IntervalOffset = 0D;
			chartArea2.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Number;
			chartArea2.BackColor = System.Drawing.Color.PaleGoldenrod;
			chartArea2.BackGradientEndColor = System.Drawing.Color.Beige;
			chartArea2.BackGradientType = Dundas.Charting.WinControl.GradientType.LeftRight;
			chartArea2.Name = "Cycles";
			chartArea2.ShadowOffset = 5;
			this.m_chart.ChartAreas.Add(chartArea1);
			this.m_chart.ChartAreas.Add(chartArea2);
			this.m_chart.Dock = System.Windows.Forms.DockStyle.Fill;
			legend1.Enabled = false;
			legend1.Name = "Default";
			this.m_chart.Legends.Add(legend1);
			this.m_chart.Location = new System.Drawing.Point(0, 0);
			this.m_chart.Name = "m_chart";
			this.m_chart.Palette = Dundas.Charting.WinControl.ChartColorPalette.Pastel;
			series1.BorderColor = System.Drawing.Color.Black;
			series1.ChartArea = "Runtime";
			series1.CustomAttributes = "DrawingStyle=Cylinder";
			series1.Name = "Runtime";
			series1.Palette = Dundas.Charting.WinControl.ChartColorPalette.Pastel;
			series2.BorderColor = System.Drawing.Color.Black;
			series2.ChartArea = "Cycles";
			series2.CustomAttributes = "DrawingStyle=Cylinder";
			series2.Name = "Cycles";
			series2.Palette = Dundas.Charting.WinControl.ChartColorPalette.Pastel;
			this.m_chart.Series.Add(series1);
			this.m_chart.Series.Add(series2);
			this.m_chart.Size = new System.Drawing.Size(672, 432);
			this.m_chart.TabIndex = 0;
			// 
			// MasterForm_Runtime
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_chart);
			this.Name = "MasterForm_Runtime";
			((System.ComponentModel.ISupportInitialize)(this.m_chart)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		private System.ComponentModel.IContainer components = null;

		public MasterForm_Runtime()
		{
			InitializeComponent();
			// Lines up the points of both series by their axis label, so each boiler sits in the
			// same column in both areas.
			m_chart.AlignDataPointsByAxisLabel();

			// The list starts empty and is filled by the first UpdateRuntimes pass. It must exist
			// before UpdateDisplay runs.
			m_runtimes = new RuntimeInfoList();
		}


		/// <summary>
		/// ToString of these values is used directly as the display label. Boiler is what every
		/// boiler keeps when the master slot does not report the master bit.
		/// </summary>
		private enum Role
		{
			Boiler,
			Master,
			Member,
		}

		/// <summary>
		/// Holds the last values read for one boiler. Runtime is stored in hours, already rounded,
		/// while Cycles is the raw count. The two Valid flags decide whether UpdateDisplay marks
		/// the boiler's points empty.
		/// </summary>
		private class RuntimeInfo
		{
			private byte m_boiler;
			private Role m_role;
			private double m_runtime;
			private bool m_runtimeValid;
			private uint m_cycles;
			private bool m_cyclesValid;

			public RuntimeInfo(byte boiler)
			{
				m_boiler = boiler;

				m_role = Role.Boiler;

				m_runtime = 0.0F;
				m_runtimeValid = false;

				m_cycles = 0;
				m_cyclesValid = false;
			}

			public byte Boiler
			{
				get { return m_boiler; }
			}

			public override bool Equals(object obj)
			{
				return Equals(obj as RuntimeInfo);
			}

			/// <summary>
			/// All six fields take part in the comparison, so two entries match only when their
			/// role, values and Valid flags all agree.
			/// </summary>
			public bool Equals(RuntimeInfo info)
			{
				if (info == null)
					return false;

				bool result = true;

				result &= m_boiler == info.m_boiler;

				result &= m_role == info.m_role;
				result &= m_runtime == info.m_runtime;
				result &= m_runtimeValid == info.m_runtimeValid;
				result &= m_cycles == info.m_cycles;
				result &= m_cyclesValid == info.m_cyclesValid;

				return result;
			}

			/// <summary>
			/// Only members carry a number, and it is one-based: the boiler at index 3 is shown as
			/// "Member 4".
			/// </summary>
			public string GetBoilerName()
			{
				if (m_role != Role.Member)
					return m_role.ToString();

				return string.Format("{0} {1}", m_role.ToString(), m_boiler + 1);
			}

			public override int GetHashCode()
			{
				return base.GetHashCode();
			}

			public uint Cycles
			{
				get { return m_cycles; }
				set { m_cycles = value; }
			}

			public bool CyclesValid
			{
				get { return m_cyclesValid; }
				set { m_cyclesValid = value; }
			}

			public Role Role
			{
				get { return m_role; }
				set { m_role = value; }
			}

			public double Runtime
			{
				get { return m_runtime; }
				set { m_runtime = value; }
			}

			public bool RuntimeValid
			{
				get { return m_runtimeValid; }
				set { m_runtimeValid = value; }
			}
		}

		/// <summary>
		/// Keyed by boiler index, so Keys and Values enumerate in ascending boiler order. The
		/// capacity passed to the base is only a starting size, and the list grows past it.
		/// </summary>
		private class RuntimeInfoList : SortedList<byte, RuntimeInfo>
		{
			public RuntimeInfoList()
				: base(15)
			{
			}

			public override bool Equals(object obj)
			{
				return Equals(obj as RuntimeInfoList);
			}

			/// <summary>
			/// The count check comes first, so the key loop only needs to look one way. Every key
			/// of this list must exist in the other, with an entry that is equal field by field.
			/// </summary>
			public bool Equals(RuntimeInfoList list)
			{
				if (list == null)
					return false;

				if (list.Count != Count)
					return false;

				foreach (byte boiler in Keys)
				{
					if (!list.ContainsKey(boiler))
						return false;

					RuntimeInfo info1 = base[boiler];
					RuntimeInfo info2 = list[boiler];

					if (!info1.Equals(info2))
						return false;
				}

				return true;
			}

			public override int GetHashCode()
			{
				return base.GetHashCode();
			}

			/// <summary>
			/// Sums the stored counts of every entry. It is zero for an empty list, and an invalid
			/// reading adds nothing because it was stored as zero.
			/// </summary>
			public double TotalCycles
			{
				get
				{
					double cycles = 0.0F;

					foreach (RuntimeInfo info in Values)
						cycles += info.Cycles;

					return cycles;
				}
			}

			/// <summary>
			/// Sums the rounded hour values, so the total can differ slightly from the sum of the
			/// raw seconds divided by 3600.
			/// </summary>
			public double TotalRuntime
			{
				get
				{
					double runtime = 0.0F;

					foreach (RuntimeInfo info in Values)
						runtime += info.Runtime;

					return runtime;
				}
			}
		}

		/// <summary>
		/// Kept between calls so that UpdateRuntimes can compare fresh readings with the last ones
		/// and decide whether a redraw is needed.
		/// </summary>
		private RuntimeInfoList m_runtimes;

		/// <summary>
		/// Reads sixteen boilers and refreshes their entries in the list, returning true when any
		/// entry was added or any role, cycle count or runtime changed. Returns false without
		/// reading when either argument is null.
		/// </summary>
		private bool UpdateRuntimes(RuntimeInfoList list, MelveNixDataChannel channel)
		{
			if (list == null)
				return false;

			if (channel == null)
				return false;

			bool changed = false;

			// Carries the master bit from the master slot to the boilers read after it in the same
			// pass. It starts false on every call.
			bool master = false;

			// Both objects are reused for every boiler. Each iteration overwrites their values
			// before any bit is tested.
			Bits status1 = new Bits();
			Bits status2 = new Bits();

			// The order matters: members are only labelled once the master slot has been read
			// earlier in this pass, so boilers before Boilers.Master keep Role.Boiler.
			for (byte boiler = 0; boiler <= Boilers.Max; ++boiler)
			{
				ModbusDataPoint point_status1 = channel[MelveNixDataPointInfoList.BoilerNStatus1(boiler)];
				ModbusDataPoint point_status2 = channel[MelveNixDataPointInfoList.BoilerNStatus2(boiler)];
				ModbusDataPoint point_runtime = channel[MelveNixDataPointInfoList.BoilerNRuntime(boiler)];
				ModbusDataPoint point_cycles = channel[MelveNixDataPointInfoList.BoilerNCycles(boiler)];

				status1.Value = point_status1.AsUInt16;
				status2.Value = point_status2.AsUInt16;

				// An entry is added only once per boiler, so the first pass always reports a
				// change and forces the first draw.
				if (!list.ContainsKey(boiler))
				{
					list.Add(boiler, new RuntimeInfo(boiler));
					changed = true;
				}

				RuntimeInfo info = list[boiler];

				Role boilerrole = Role.Boiler;
				bool valid = point_status1.IsValid && point_status2.IsValid;

				// Runtime and cycles count only when both status words, the value itself and the
				// Detected bit are all valid.
				info.RuntimeValid = valid && point_runtime.IsValid && status1[BoilerStatus1Bit.Detected];
				info.CyclesValid = valid && point_cycles.IsValid && status1[BoilerStatus1Bit.Detected];

				if (boiler == Boilers.Master)
				{
					master = status1[BoilerStatus1Bit.Master];

					if (master)
						boilerrole = Role.Master;
				}
				else
				{
					if (master)
						boilerrole = Role.Member;
				}
				
				// An invalid reading is stored as zero, so it still adds nothing to the totals
				// used for the percentages.
				uint rawRuntime = (uint)(info.RuntimeValid ? point_runtime.AsUInt32 : 0);
				// The raw runtime is in seconds, shown as hours to one decimal: 9000 s becomes 2.5
				// h. Because the rounded value is stored, a change of under a tenth of an hour
				// does not trigger a redraw.
				double dispRuntime = Math.Round(rawRuntime / 3600.0, 1);

				uint rawCycles = (uint)(info.CyclesValid ? point_cycles.AsUInt32 : 0);

				// Changes are detected before the new values are written. Only role, cycles and
				// runtime are compared, so a Valid flag that flips on its own does not set
				// changed. It is reported only when the stored value also moves, for example from
				// a nonzero count to zero.
				changed |= info.Role != boilerrole;
				changed |= info.Cycles != rawCycles;
				changed |= info.Runtime != dispRuntime;

				info.Role = boilerrole;
				info.Runtime = dispRuntime;
				info.Cycles = rawCycles;
			}

			return changed;
		}

		protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
		{
			base.OnDisplayUnitsChanged(category, units);
		}

		protected override void OnDisplayUnitsListChanged()
		{
			base.OnDisplayUnitsListChanged();
		}

		/// <summary>
		/// Rebuilds both charts from scratch, but only when UpdateRuntimes reports a change.
		/// </summary>
		public void UpdateDisplay()
		{
			MelveNixDataChannel channel = DataChannel;

			if (channel == null)
				return;

			bool changed = UpdateRuntimes(m_runtimes, channel);

			if (!changed)
				return;

			Dundas.Charting.WinControl.Series runtime = m_chart.Series["Runtime"];
			Dundas.Charting.WinControl.Series cycles = m_chart.Series["Cycles"];

			// Points are cleared and added again in boiler order, so the columns follow ascending
			// boiler index.
			runtime.Points.Clear();
			cycles.Points.Clear();

			double totalruntime = m_runtimes.TotalRuntime;
			double totalcycles = m_runtimes.TotalCycles;

			for (byte boiler = 0; boiler <= Boilers.Max; ++boiler)
			{
				if (!m_runtimes.ContainsKey(boiler))
					continue;

				RuntimeInfo info = m_runtimes[boiler];

				// This tests the slot rather than the stored role, so the master slot stays drawn
				// even when it is labelled Boiler.
				bool master = boiler == Boilers.Master;

				string roleboilername = info.GetBoilerName();

				double runtimevalue = info.Runtime;
				// When the total is zero, this is 0/0, which gives NaN in double arithmetic.
				double runtimepercent = 100.0F * (runtimevalue / totalruntime);

				DataPoint datapoint;

				// Runtime
				datapoint = new DataPoint();

				// The master slot is never marked empty, so it is always drawn, at zero when its
				// reading is invalid.
				if (!master)
					datapoint.Empty = !info.RuntimeValid;

				datapoint.SetValueXY(roleboilername, runtimevalue);
				// For example, a runtime of 2.5 out of a total of 10 gives a tooltip of "Master:
				// 2.5 hours (25.0%)".
				datapoint.ToolTip = string.Format("{0}: {1:F1} hours ({2:F1}%)", roleboilername, runtimevalue, runtimepercent);

				runtime.Points.Add(datapoint);

				// Cycles
				uint cyclesvalue = info.Cycles;
				// The uint count is divided by a double, so the result keeps its fraction.
				double cyclespercent = 100.0F * (cyclesvalue / totalcycles);

				datapoint = new DataPoint();

				if (!master)
					datapoint.Empty = !info.CyclesValid;

				datapoint.SetValueXY(roleboilername, cyclesvalue);
				// The count is a uint but is formatted with F1, so 40 out of 200 shows as "Member
				// 2: 40.0 cycles (20.0%)" for the boiler at index 1.
				datapoint.ToolTip = string.Format("{0}: {1:F1} cycles ({2:F1}%)", roleboilername, cyclesvalue, cyclespercent);

				cycles.Points.Add(datapoint);
			}

			// Lets the axes rescale to the new values instead of keeping the old ranges.
			m_chart.ResetAutoValues();
			m_chart.Update();
		}
	}
}
