// Stand-in for Dundas.Charting.WinControl (Dundas Chart for Windows Forms, a commercial control no
// registry serves). Only the types and members the tree calls (014 MelveNixDataFileChart; 017/019
// ControlForm, MasterForm_StripChart, MasterForm_Runtime, MemberForm_StripChart). It keeps every value
// it is given and paints plainly: each chart area as a box, its series as lines, legend and title text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
    public enum AxisEnabled { True }
    public enum ChartColorPalette { None, Dundas, Pastel, Heatmap, Custom, PaletteCustom }
    public enum ChartDashStyle { Solid, Dash, Dot }
    /// <summary>What HitTest found; 0 when it found nothing.</summary>
    public enum ChartElementType { DataPoint = 1 }
    public enum ChartValueTypes { Auto, DateTime }
    public enum DateTimeIntervalType { Auto, Number, Seconds }
    public enum GradientType { DiagonalLeft, LeftRight, TopBottom }
    [Flags] public enum LabelsAutoFitStyle { OffsetLabels = 1, LabelsAngleStep30 = 2, WordWrap = 4, StaggeredLabels = 8 }
    public enum SeriesChartType { Line }
    public enum MarkerStyle { Circle }
    public enum LabelRow { First }
    public enum LabelMark { None }
    [Flags] public enum GridTick { TickMark = 1, Gridline = 2, All = 3 }

    /// <summary>A list whose items are also found by name.</summary>
    public class NamedCollection<T> : List<T> where T : class
    {
        private readonly Func<T, string> m_name;
        internal NamedCollection(Func<T, string> name) { m_name = name; }
        public new int Add(T item) { base.Add(item); return Count - 1; }
        public T this[string name]
        {
            get { return this.FirstOrDefault(i => m_name(i) == name) ?? throw new ArgumentException("No element named " + name); }
        }
        public new T this[int index] { get { return base[index]; } set { base[index] = value; } }
    }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
        public Font Font { get; set; }
        public int FontAngle { get; set; }
        public string Format { get; set; } = "";
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class TickMark
    {
        public bool Enabled { get; set; } = true;
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class Grid : TickMark
    {
        public bool Disabled { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineStyle { get; set; } = ChartDashStyle.Solid;
    }

    public class CustomLabel
    {
        internal double From, To;
        internal string Text;
        internal LabelRow Row;
        internal LabelMark Mark;
        internal GridTick GridTicks;
    }

    public class CustomLabelsCollection : List<CustomLabel>
    {
        public CustomLabel Add(double from, double to, string text)
        {
            return Add(from, to, text, LabelRow.First, LabelMark.None, 0);
        }
        public CustomLabel Add(double from, double to, string text, LabelRow row, LabelMark mark, GridTick gridTick)
        {
            CustomLabel label = new CustomLabel { From = from, To = to, Text = text, Row = row, Mark = mark, GridTicks = gridTick };
            base.Add(label);
            return label;
        }
    }

    public class AxisScrollBar
    {
        public Color BackColor { get; set; }
        public Color ButtonColor { get; set; }
        public double Size { get; set; } = 14;
    }

    public class AxisDataView
    {
        public bool IsZoomed { get; private set; }
        public void ZoomReset(int numberOfViews) { IsZoomed = false; }
    }

    public class Axis
    {
        public AxisEnabled Enabled { get; set; }
        public double Interval { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public bool LabelsAutoFit { get; set; } = true;
        public int LabelsAutoFitMaxFontSize { get; set; } = 10;
        public LabelsAutoFitStyle LabelsAutoFitStyle { get; set; }
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid { Enabled = false };
        public TickMark MajorTickMark { get; } = new TickMark();
        public TickMark MinorTickMark { get; } = new TickMark { Enabled = false };
        public bool Margin { get; set; } = true;
        public double Maximum { get; set; } = double.NaN;
        public double Minimum { get; set; } = double.NaN;
        public bool StartFromZero { get; set; } = true;
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; }
        public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public AxisDataView View { get; } = new AxisDataView();
    }

    public class ChartCursor
    {
        public double Interval { get; set; } = 1;
        public DateTimeIntervalType IntervalType { get; set; }
        public Color LineColor { get; set; } = Color.Red;
        public ChartDashStyle LineStyle { get; set; } = ChartDashStyle.Solid;
        public Color SelectionColor { get; set; }
        public bool UserEnabled { get; set; }
        public bool UserSelection { get; set; }
    }

    public class ChartArea
    {
        public string Name { get; set; } = "";
        public string AlignWithChartArea { get; set; } = "";
        public Axis AxisX { get; } = new Axis();
        public Axis AxisX2 { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
        public Color BackColor { get; set; } = Color.White;
        public Color BackGradientEndColor { get; set; }
        public GradientType BackGradientType { get; set; }
        public ChartCursor CursorX { get; } = new ChartCursor();
        public ChartCursor CursorY { get; } = new ChartCursor();
        public bool EquallySizedAxesFont { get; set; }
        public ElementPosition Position { get; } = new ElementPosition();
        public int ShadowOffset { get; set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
        internal string AxisLabel = "";
        public bool Empty { get; set; }
        public string ToolTip { get; set; } = "";
        public string LabelToolTip { get; set; } = "";
        public MarkerStyle MarkerStyle { get; set; }

        /// <summary>Sets X (a number, a DateTime as its OLE date, or a label) and the Y values.</summary>
        public void SetValueXY(object xValue, params object[] yValue)
        {
            if (xValue is string label)
                AxisLabel = label;
            else
                XValue = ToDouble(xValue);
            YValues = yValue.Select(ToDouble).ToArray();
        }

        internal static double ToDouble(object value)
        {
            return value is DateTime time ? time.ToOADate() : Convert.ToDouble(value);
        }
    }

    public class DataPointCollection : List<DataPoint>
    {
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            point.SetValueXY(xValue, yValue);
            Add(point);
            return Count - 1;
        }
    }

    public class Series
    {
        public Series() { }
        public Series(string name) { Name = name; }
        public string Name { get; set; } = "";
        public string ChartArea { get; set; } = "";
        public Color BorderColor { get; set; } = Color.Empty;
        public ChartDashStyle BorderStyle { get; set; } = ChartDashStyle.Solid;
        public int BorderWidth { get; set; } = 1;
        public SeriesChartType Type { get; set; }
        /// <summary>The chart type by name ("Line", "StepLine"); every series is drawn as a line.</summary>
        public string ChartType { get; set; } = "Line";
        public string CustomAttributes { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public string LegendText { get; set; } = "";
        public ChartColorPalette Palette { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
        public int ShadowOffset { get; set; }
        public ChartValueTypes XValueType { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; } = "";
        public bool AutoFitText { get; set; } = true;
        public Color BackColor { get; set; } = Color.Empty;
        public GradientType BackGradientType { get; set; }
        public Color BorderColor { get; set; } = Color.Empty;
        public bool Enabled { get; set; } = true;
        public ElementPosition Position { get; } = new ElementPosition();
        public int ShadowOffset { get; set; }
    }

    public class Title
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public Font Font { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public Series Series { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
    }

    public class ChartGraphics
    {
        internal ChartGraphics(Graphics graphics) { Graphics = graphics; }
        internal Graphics Graphics { get; }
        public SizeF MeasureString(string text, Font font) { return Graphics.MeasureString(text, font); }
        public void DrawString(string text, Font font, Brush brush, PointF point, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, point, format);
        }
    }

    public class ChartPaintEventArgs : EventArgs
    {
        internal ChartPaintEventArgs(ChartGraphics chartGraphics) { ChartGraphics = chartGraphics; }
        public ChartGraphics ChartGraphics { get; }
    }

    public class PrintingManager
    {
        private readonly Chart m_chart;
        internal PrintingManager(Chart chart)
        {
            m_chart = chart;
            PrintDocument.PrintPage += (s, e) =>
            {
                using (Bitmap bitmap = new Bitmap(Math.Max(1, chart.Width), Math.Max(1, chart.Height)))
                {
                    chart.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                    e.Graphics.DrawImage(bitmap, e.MarginBounds.Location);
                }
            };
        }
        public PrintDocument PrintDocument { get; } = new PrintDocument();
        public void Print(bool showPrintDialog)
        {
            using (PrintDialog dialog = new PrintDialog { Document = PrintDocument })
                if (!showPrintDialog || dialog.ShowDialog(m_chart) == DialogResult.OK)
                    PrintDocument.Print();
        }
    }

    public class Chart : Control, System.ComponentModel.ISupportInitialize
    {
        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            ChartAreas = new NamedCollection<ChartArea>(a => a.Name);
            Series = new NamedCollection<Series>(s => s.Name);
            Legends = new NamedCollection<Legend>(l => l.Name);
            Titles = new NamedCollection<Title>(t => t.Name);
            Printing = new PrintingManager(this);
            BackColor = Color.White;
        }

        public NamedCollection<ChartArea> ChartAreas { get; }
        public NamedCollection<Series> Series { get; }
        public NamedCollection<Legend> Legends { get; }
        public NamedCollection<Title> Titles { get; }
        public PrintingManager Printing { get; }
        public ChartColorPalette Palette { get; set; } = ChartColorPalette.Dundas;
        public Color[] PaletteCustomColors { get; set; } = new Color[0];
        public Color BackGradientEndColor { get; set; }
        public GradientType BackGradientType { get; set; }
        public Color BorderLineColor { get; set; } = Color.Empty;
        public ChartDashStyle BorderLineStyle { get; set; }
        public int BorderLineWidth { get; set; } = 1;

        public event EventHandler<ChartPaintEventArgs> PrePaint;
        public event EventHandler<ChartPaintEventArgs> PostPaint;

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }
        public void AlignDataPointsByAxisLabel() { Invalidate(); }
        public void ResetAutoValues() { Invalidate(); }

        private static readonly Color[] s_colors = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Teal, Color.Magenta };

        private Color SeriesColor(Series series)
        {
            if (!series.BorderColor.IsEmpty) return series.BorderColor;
            int index = Series.IndexOf(series);
            return Palette == ChartColorPalette.PaletteCustom || Palette == ChartColorPalette.Custom
                ? PaletteCustomColors.Length > 0 ? PaletteCustomColors[index % PaletteCustomColors.Length] : Color.Black
                : s_colors[index % s_colors.Length];
        }

        /// <summary>The area's rectangle in pixels: its Position in percent, else the areas stacked.</summary>
        private RectangleF AreaBounds(ChartArea area)
        {
            if (!area.Position.Auto)
                return new RectangleF(area.Position.X * Width / 100f, area.Position.Y * Height / 100f,
                    area.Position.Width * Width / 100f, area.Position.Height * Height / 100f);
            int index = ChartAreas.IndexOf(area);
            float h = Height / (float)Math.Max(1, ChartAreas.Count);
            return new RectangleF(0, index * h, Width * 0.75f, h);
        }

        private IEnumerable<Series> SeriesOf(ChartArea area)
        {
            return Series.Where(s => s.Enabled && (s.ChartArea == area.Name || (s.ChartArea == "" && ChartAreas.IndexOf(area) == 0)));
        }

        private static double X(Series series, int index)
        {
            DataPoint point = series.Points[index];
            return point.AxisLabel.Length > 0 && point.XValue == 0 ? index + 1 : point.XValue;
        }

        /// <summary>Each point of an area's series mapped to pixels.</summary>
        private IEnumerable<Tuple<Series, int, PointF>> Plot(ChartArea area)
        {
            RectangleF r = AreaBounds(area);
            r.Inflate(-4, -4);
            List<Series> list = SeriesOf(area).Where(s => s.Points.Count > 0).ToList();
            if (list.Count == 0) yield break;
            IEnumerable<double> xs = list.SelectMany(s => Enumerable.Range(0, s.Points.Count).Select(i => X(s, i)));
            IEnumerable<double> ys = list.SelectMany(s => s.Points.Where(p => !p.Empty && p.YValues.Length > 0).Select(p => p.YValues[0]));
            double xMin = double.IsNaN(area.AxisX.Minimum) ? xs.Min() : area.AxisX.Minimum;
            double xMax = double.IsNaN(area.AxisX.Maximum) ? xs.Max() : area.AxisX.Maximum;
            double yMin = double.IsNaN(area.AxisY.Minimum) ? (ys.Any() ? ys.Min() : 0) : area.AxisY.Minimum;
            double yMax = double.IsNaN(area.AxisY.Maximum) ? (ys.Any() ? ys.Max() : 1) : area.AxisY.Maximum;
            if (xMax <= xMin) xMax = xMin + 1;
            if (yMax <= yMin) yMax = yMin + 1;
            foreach (Series s in list)
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint p = s.Points[i];
                    if (p.Empty || p.YValues.Length == 0 || double.IsNaN(p.YValues[0])) continue;
                    float px = (float)(r.Left + (X(s, i) - xMin) / (xMax - xMin) * r.Width);
                    float py = (float)(r.Bottom - (p.YValues[0] - yMin) / (yMax - yMin) * r.Height);
                    yield return Tuple.Create(s, i, new PointF(px, py));
                }
        }

        public HitTestResult HitTest(int x, int y)
        {
            foreach (ChartArea area in ChartAreas)
                foreach (var plotted in Plot(area))
                    if (Math.Abs(plotted.Item3.X - x) <= 4 && Math.Abs(plotted.Item3.Y - y) <= 4)
                        return new HitTestResult { ChartElementType = ChartElementType.DataPoint, Series = plotted.Item1, PointIndex = plotted.Item2 };
            return new HitTestResult();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ChartPaintEventArgs args = new ChartPaintEventArgs(new ChartGraphics(e.Graphics));
            PrePaint?.Invoke(this, args);
            Graphics g = e.Graphics;
            float top = 0;
            foreach (Title title in Titles.Where(t => t.Visible && t.Text.Length > 0))
            {
                Font font = title.Font ?? Font;
                g.DrawString(title.Text, font, Brushes.Black, Width / 2f - g.MeasureString(title.Text, font).Width / 2, top);
                top += font.Height;
            }
            foreach (ChartArea area in ChartAreas)
            {
                RectangleF r = AreaBounds(area);
                using (Brush back = new SolidBrush(area.BackColor.IsEmpty || area.BackColor.A == 0 ? BackColor : area.BackColor))
                    g.FillRectangle(back, r);
                g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width - 1, r.Height - 1);
                foreach (var points in Plot(area).GroupBy(t => t.Item1))
                    using (Pen pen = new Pen(SeriesColor(points.Key), Math.Max(1, points.Key.BorderWidth)))
                    {
                        PointF[] line = points.Select(t => t.Item3).ToArray();
                        if (line.Length > 1) g.DrawLines(pen, line);
                        else g.DrawEllipse(pen, line[0].X - 2, line[0].Y - 2, 4, 4);
                    }
                PostPaint?.Invoke(area, args);
            }
            Legend legend = Legends.FirstOrDefault();
            if (legend != null && legend.Enabled)
            {
                float x = legend.Position.Auto ? Width * 0.77f : legend.Position.X * Width / 100f;
                float y = legend.Position.Auto ? top : legend.Position.Y * Height / 100f;
                foreach (Series s in Series.Where(s => s.Enabled))
                {
                    using (Brush brush = new SolidBrush(SeriesColor(s)))
                        g.DrawString(s.LegendText.Length > 0 ? s.LegendText : s.Name, Font, brush, x, y);
                    y += Font.Height;
                }
            }
            if (!BorderLineColor.IsEmpty && BorderLineWidth > 0)
                using (Pen pen = new Pen(BorderLineColor, BorderLineWidth))
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            PostPaint?.Invoke(this, args);
        }
    }
}
