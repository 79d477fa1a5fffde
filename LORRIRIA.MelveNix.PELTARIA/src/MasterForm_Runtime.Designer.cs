using Dundas.Charting.WinControl;
using DundasWinChart = Dundas.Charting.WinControl;
namespace LORRIRIA.MelveNix.PELTARIA
{
    partial class MasterForm_Runtime
    {
        /// <summary> 
        /// 필요한 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Dundas.Charting.WinControl.Chart m_chart;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
			ChartArea chartArea1 = new ChartArea();
			ChartArea chartArea2 = new ChartArea();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			Series series2 = new Series();
			this.m_chart = new DundasWinChart.Chart();
			((System.ComponentModel.ISupportInitialize)(this.m_chart)).BeginInit();
			this.SuspendLayout();
			// 
			// m_chart
			// 
			this.m_chart.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
			this.m_chart.BackGradientType = DundasWinChart.GradientType.TopBottom;
			chartArea1.AxisX.Enabled = DundasWinChart.AxisEnabled.True;
			chartArea1.AxisX.LabelsAutoFit = false;
			chartArea1.AxisX.LabelsAutoFitStyle = DundasWinChart.LabelsAutoFitStyle.LabelsAngleStep30;
			chartArea1.AxisX.LabelStyle.FontAngle = 45;
			chartArea1.AxisX.LabelStyle.Interval = 1;
			chartArea1.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX.LabelStyle.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisX.LabelStyle.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.Enabled = false;
			chartArea1.AxisX.MajorGrid.Interval = 0;
			chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX.MajorGrid.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.Interval = 1;
			chartArea1.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX.MajorTickMark.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.Enabled = DundasWinChart.AxisEnabled.True;
			chartArea1.AxisX2.LabelStyle.Enabled = false;
			chartArea1.AxisX2.LabelStyle.Interval = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.LabelStyle.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.Enabled = false;
			chartArea1.AxisX2.MajorGrid.Interval = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.Enabled = false;
			chartArea1.AxisX2.MajorTickMark.Interval = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY.Enabled = DundasWinChart.AxisEnabled.True;
			chartArea1.AxisY.LabelsAutoFit = false;
			chartArea1.AxisY.LabelStyle.Format = "#######.0";
			chartArea1.AxisY.LabelStyle.Interval = 0;
			chartArea1.AxisY.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisY.LabelStyle.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.Interval = 0;
			chartArea1.AxisY.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisY.MajorGrid.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.Interval = 0;
			chartArea1.AxisY.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisY.MajorTickMark.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY.Title = "Hours";
			chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			chartArea1.AxisY2.Enabled = DundasWinChart.AxisEnabled.True;
			chartArea1.AxisY2.LabelStyle.Enabled = false;
			chartArea1.AxisY2.LabelStyle.Interval = 0;
			chartArea1.AxisY2.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisY2.LabelStyle.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.LabelStyle.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.Interval = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.Enabled = false;
			chartArea1.AxisY2.MajorTickMark.Interval = 0;
			chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea1.BackColor = System.Drawing.Color.PaleGoldenrod;
			chartArea1.BackGradientEndColor = System.Drawing.Color.Beige;
			chartArea1.BackGradientType = DundasWinChart.GradientType.DiagonalLeft;
			chartArea1.Name = "Runtime";
			chartArea1.ShadowOffset = 5;
			chartArea2.AlignWithChartArea = "Runtime";
			chartArea2.AxisX.Enabled = DundasWinChart.AxisEnabled.True;
			chartArea2.AxisX.LabelsAutoFit = false;
			chartArea2.AxisX.LabelsAutoFitStyle = DundasWinChart.LabelsAutoFitStyle.LabelsAngleStep30;
			chartArea2.AxisX.LabelStyle.FontAngle = 45;
			chartArea2.AxisX.LabelStyle.Interval = 1;
			chartArea2.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea2.AxisX.LabelStyle.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisX.LabelStyle.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisX.MajorGrid.Enabled = false;
			chartArea2.AxisX.MajorGrid.Interval = 0;
			chartArea2.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea2.AxisX.MajorGrid.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisX.MajorGrid.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisX.MajorTickMark.Interval = 1;
			chartArea2.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea2.AxisX.MajorTickMark.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisX.MajorTickMark.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisX2.Enabled = DundasWinChart.AxisEnabled.True;
			chartArea2.AxisX2.LabelStyle.Enabled = false;
			chartArea2.AxisX2.LabelStyle.Interval = 0;
			chartArea2.AxisX2.LabelStyle.IntervalOffset = 0;
			chartArea2.AxisX2.LabelStyle.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisX2.LabelStyle.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisX2.MajorGrid.Enabled = false;
			chartArea2.AxisX2.MajorGrid.Interval = 0;
			chartArea2.AxisX2.MajorGrid.IntervalOffset = 0;
			chartArea2.AxisX2.MajorGrid.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisX2.MajorGrid.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisX2.MajorTickMark.Enabled = false;
			chartArea2.AxisX2.MajorTickMark.Interval = 0;
			chartArea2.AxisX2.MajorTickMark.IntervalOffset = 0;
			chartArea2.AxisX2.MajorTickMark.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisX2.MajorTickMark.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY.Enabled = DundasWinChart.AxisEnabled.True;
			chartArea2.AxisY.LabelsAutoFit = false;
			chartArea2.AxisY.LabelStyle.Format = "#######.0";
			chartArea2.AxisY.LabelStyle.Interval = 0;
			chartArea2.AxisY.LabelStyle.IntervalOffset = 0;
			chartArea2.AxisY.LabelStyle.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY.LabelStyle.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY.MajorGrid.Interval = 0;
			chartArea2.AxisY.MajorGrid.IntervalOffset = 0;
			chartArea2.AxisY.MajorGrid.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY.MajorGrid.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY.MajorTickMark.Interval = 0;
			chartArea2.AxisY.MajorTickMark.IntervalOffset = 0;
			chartArea2.AxisY.MajorTickMark.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY.MajorTickMark.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY.Title = "Cycles";
			chartArea2.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			chartArea2.AxisY2.Enabled = DundasWinChart.AxisEnabled.True;
			chartArea2.AxisY2.LabelStyle.Enabled = false;
			chartArea2.AxisY2.LabelStyle.Interval = 0;
			chartArea2.AxisY2.LabelStyle.IntervalOffset = 0;
			chartArea2.AxisY2.LabelStyle.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY2.LabelStyle.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY2.MajorGrid.Interval = 0;
			chartArea2.AxisY2.MajorGrid.IntervalOffset = 0;
			chartArea2.AxisY2.MajorGrid.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY2.MajorGrid.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY2.MajorTickMark.Enabled = false;
			chartArea2.AxisY2.MajorTickMark.Interval = 0;
			chartArea2.AxisY2.MajorTickMark.IntervalOffset = 0;
			chartArea2.AxisY2.MajorTickMark.IntervalOffsetType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.AxisY2.MajorTickMark.IntervalType = DundasWinChart.DateTimeIntervalType.Auto;
			chartArea2.BackColor = System.Drawing.Color.PaleGoldenrod;
			chartArea2.BackGradientEndColor = System.Drawing.Color.Beige;
			chartArea2.BackGradientType = DundasWinChart.GradientType.DiagonalLeft;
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
			this.m_chart.Palette = DundasWinChart.ChartColorPalette.Dundas;
			series1.BorderColor = System.Drawing.Color.Black;
			series1.ChartArea = "Runtime";
			series1.CustomAttributes = "DrawingStyle=Cylinder";
			series1.Name = "Runtime";
			series1.Palette = DundasWinChart.ChartColorPalette.Dundas;
			series2.BorderColor = System.Drawing.Color.Black;
			series2.ChartArea = "Cycles";
			series2.CustomAttributes = "DrawingStyle=Cylinder";
			series2.Name = "Cycles";
			series2.Palette = DundasWinChart.ChartColorPalette.Dundas;
			this.m_chart.Series.Add(series1);
			this.m_chart.Series.Add(series2);
			this.m_chart.Size = new System.Drawing.Size(507, 388);
			this.m_chart.TabIndex = 0;
			// 
			// MasterForm_Runtime
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_chart);
			this.Name = "MasterMonitorForm_Runtime";
			this.Size = new System.Drawing.Size(507, 388);
			((System.ComponentModel.ISupportInitialize)(this.m_chart)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion
    }
}
