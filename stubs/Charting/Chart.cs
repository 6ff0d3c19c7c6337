// Stand-in for the chart control of System.Windows.Forms.DataVisualization, whose Mono build
// throws NotImplementedException. It keeps the areas, axes, series and points that the analyses
// set, and draws them simply: points, lines, columns, ranges and pie slices on one area, with the
// legend texts and labels.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartValueType { Auto, Double, Single, Int32, Int64, String, DateTime, Date }

    public enum SeriesChartType { Point, FastPoint, Line, Column, Range, Pie }

    public enum MarkerStyle { None, Square, Circle }

    public class Chart : Control
    {
        public Chart()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
        }

        public ChartAreaCollection ChartAreas { get; }

        public SeriesCollection Series { get; }

        public Color BorderlineColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.Clear(BackColor);
            if (ChartAreas.Count == 0) return;
            // Only the first area is drawn in this stub; the framework chart lays out and draws
            // every area in ChartAreas.
            ChartArea area = ChartAreas[0];
            var plot = new Rectangle(60, 20, Math.Max(10, Width - 240), Math.Max(10, Height - 60));
            using (var back = new SolidBrush(area.BackColor)) g.FillRectangle(back, plot);
            var pies = Series.Where(s => s.ChartType == SeriesChartType.Pie).ToList();
            // A pie series here replaces all other series, and only the first pie is drawn,
            // whereas the framework places each series in its own chart area.
            if (pies.Count > 0) DrawPie(g, pies[0], plot);
            else DrawXY(g, area, plot);
            DrawLegend(g, new Point(plot.Right + 10, plot.Top));
        }

        private void DrawXY(Graphics g, ChartArea area, Rectangle plot)
        {
            var points = Series.SelectMany(s => s.Points).ToList();
            double xMin = area.AxisX.Bounds(points.Select(p => p.XValue), out double xMax);
            double yMin = area.AxisY.Bounds(points.SelectMany(p => p.YValues), out double yMax);
            Func<double, float> px = x => plot.Left + (float)((x - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> py = y => plot.Bottom - (float)((y - yMin) / (yMax - yMin) * plot.Height);
            using (var axisX = new Pen(area.AxisX.LineColor)) g.DrawLine(axisX, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            using (var axisY = new Pen(area.AxisY.LineColor)) g.DrawLine(axisY, plot.Left, plot.Top, plot.Left, plot.Bottom);
            using (var text = new SolidBrush(area.AxisY.LabelStyle.ForeColor))
            {
                g.DrawString(yMax.ToString(area.AxisY.LabelStyle.Format ?? "N0"), Font, text, 0, plot.Top);
                g.DrawString(yMin.ToString(area.AxisY.LabelStyle.Format ?? "N0"), Font, text, 0, plot.Bottom - Font.Height);
            }
            g.SetClip(plot);
            float barWidth = Math.Max(2, plot.Width / Math.Max(1, points.Count * 2));
            foreach (Series series in Series)
            {
                var visible = series.Points.Where(p => p.YValues.Length > 0).ToList();
                for (int i = 0; i < visible.Count; i++)
                {
                    DataPoint p = visible[i];
                    float x = px(p.XValue), y = py(p.YValues[0]);
                    using (var brush = new SolidBrush(p.Color.IsEmpty ? series.Color : p.Color))
                    using (var pen = new Pen(brush.Color, 2))
                    {
                        switch (series.ChartType)
                        {
                            case SeriesChartType.Line:
                                if (i > 0) g.DrawLine(pen, px(visible[i - 1].XValue), py(visible[i - 1].YValues[0]), x, y);
                                g.FillRectangle(brush, x - 3, y - 3, 6, 6);
                                break;
                            case SeriesChartType.Column:
                                float zero = py(Math.Max(yMin, 0));
                                g.FillRectangle(brush, x - barWidth / 2, Math.Min(y, zero), barWidth, Math.Abs(zero - y));
                                break;
                            case SeriesChartType.Range:
                                float top = py(p.YValues[0] + (p.YValues.Length > 1 ? p.YValues[1] : 0));
                                g.FillRectangle(brush, x - barWidth / 2, top, barWidth, Math.Max(1, y - top));
                                break;
                            default:
                                g.FillRectangle(brush, x - 2, y - 2, 4, 4);
                                break;
                        }
                    }
                    string label = p.Label ?? (series.IsValueShownAsLabel ? p.YValues[0].ToString("N0") : series.Label);
                    if (label != null)
                        using (var text = new SolidBrush(series.LabelForeColor)) g.DrawString(label, series.Font ?? Font, text, x + 3, y - Font.Height);
                }
            }
            g.ResetClip();
        }

        private void DrawPie(Graphics g, Series series, Rectangle plot)
        {
            double total = series.Points.Sum(p => p.YValues.Length > 0 ? p.YValues[0] : 0);
            int size = Math.Min(plot.Width, plot.Height) - 40;
            var pie = new Rectangle(plot.Left + (plot.Width - size) / 2, plot.Top + 20, size, size);
            float start = -90;
            for (int i = 0; i < series.Points.Count && total > 0; i++)
            {
                DataPoint p = series.Points[i];
                float sweep = (float)(p.YValues[0] / total * 360);
                Color color = p.Color.IsEmpty ? Palette(i) : p.Color;
                using (var brush = new SolidBrush(color)) g.FillPie(brush, pie, start, sweep);
                using (var border = new Pen(series.BorderColor.IsEmpty ? BackColor : series.BorderColor)) g.DrawPie(border, pie, start, sweep);
                double middle = (start + sweep / 2) * Math.PI / 180;
                float lx = pie.Left + pie.Width / 2f + (float)Math.Cos(middle) * (size / 2f + 10);
                float ly = pie.Top + pie.Height / 2f + (float)Math.Sin(middle) * (size / 2f + 10);
                using (var text = new SolidBrush(series.LabelForeColor)) g.DrawString(p.Label ?? p.AxisLabel, series.Font ?? Font, text, lx, ly);
                start += sweep;
            }
        }

        private void DrawLegend(Graphics g, Point at)
        {
            int i = 0;
            foreach (Series series in Series.Where(s => s.LegendText != null))
            {
                int y = at.Y + i * (Font.Height + 4);
                using (var brush = new SolidBrush(series.Color.IsEmpty ? Palette(i) : series.Color)) g.FillRectangle(brush, at.X, y + 2, 10, 10);
                using (var text = new SolidBrush(Color.White)) g.DrawString(series.LegendText, Font, text, at.X + 14, y);
                i++;
            }
        }

        private static Color Palette(int i) => new[] { Color.FromArgb(65, 140, 240), Color.Orange, Color.MediumSeaGreen, Color.Tomato, Color.Orchid, Color.Gold, Color.Turquoise, Color.Silver }[i % 8];
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
        private readonly Control owner;

        internal ChartAreaCollection(Control owner) => this.owner = owner;

        protected override void InsertItem(int index, ChartArea item)
        {
            base.InsertItem(index, item);
            owner.Invalidate();
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Control owner;

        internal SeriesCollection(Control owner) => this.owner = owner;

        /// <summary>Series names are unique within a chart, as in the framework's chart.</summary>
        protected override void InsertItem(int index, Series item)
        {
            if (item.Name == null) item.Name = "Series" + (Count + 1);
            if (this.Any(s => s.Name == item.Name)) throw new ArgumentException("A series named " + item.Name + " is already in the chart.");
            base.InsertItem(index, item);
            owner.Invalidate();
        }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        /// <summary>
        /// The cursor settings are only stored; this stub draws no cursor and offers no selection,
        /// unlike the framework.
        /// </summary>
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        /// <summary>
        /// Enable3D and Inclination are kept but ignored, so drawing is always flat.
        /// </summary>
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
    }

    public class Cursor
    {
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public Color LineColor { get; set; }
    }

    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
        public int Inclination { get; set; }
    }

    public class Axis
    {
        public Color LineColor { get; set; } = Color.Black;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public bool IsStartedFromZero { get; set; } = true;
        public double Maximum { get; set; } = double.NaN;
        public double Minimum { get; set; } = double.NaN;

        /// <summary>The drawn range: the set limits, else the data's, from zero when so asked.</summary>
        internal double Bounds(IEnumerable<double> values, out double max)
        {
            // Limits come from the raw data extremes, or the set ones; the framework also rounds
            // them to a tidy interval and draws grid lines and tick labels, while this stub labels
            // only the Y minimum and maximum.
            var list = values.Where(v => !double.IsNaN(v)).DefaultIfEmpty(0).ToList();
            double min = double.IsNaN(Minimum) ? (IsStartedFromZero ? Math.Min(0, list.Min()) : list.Min()) : Minimum;
            max = double.IsNaN(Maximum) ? list.Max() : Maximum;
            if (max <= min) max = min + 1;
            return min;
        }
    }

    public class LabelStyle
    {
        public Color ForeColor { get; set; } = Color.Black;
        public string Format { get; set; }
    }

    /// <summary>
    /// This stub's Legend has no members; the legend is drawn from each series' LegendText.
    /// </summary>
    public class Legend
    {
    }

    public class Series
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();

        public Series() { }

        public Series(string name) => Name = name;

        public string Name { get; set; }
        public string Legend { get; set; }
        public string LegendText { get; set; }
        public string Label { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public ChartValueType XValueType { get; set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        /// <summary>
        /// MarkerStyle is ignored; points and line markers are always drawn as small squares.
        /// </summary>
        public MarkerStyle MarkerStyle { get; set; }
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public Color LabelForeColor { get; set; } = Color.Black;
        public Font Font { get; set; }
        public List<DataPoint> Points { get; } = new List<DataPoint>();

        public string this[string name]
        {
            get => customProperties.TryGetValue(name, out string value) ? value : null;
            set => customProperties[name] = value;
        }
    }

    public class DataPoint
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();

        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[0];
        public string AxisLabel { get; set; } = "";
        public string Label { get; set; }
        public Color Color { get; set; }

        /// <summary>
        /// A date is kept as an OLE automation date, a number as itself; any other value is shown
        /// as the axis label of a point at X 0.
        /// </summary>
        public void SetValueXY(object xValue, params object[] yValue)
        {
            if (xValue is DateTime date) XValue = date.ToOADate();
            else if (xValue is string || xValue is Enum) { XValue = 0; AxisLabel = xValue.ToString(); }
            else XValue = Convert.ToDouble(xValue, CultureInfo.InvariantCulture);
            YValues = yValue.Select(y => y is DateTime d ? d.ToOADate() : Convert.ToDouble(y, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>
        /// Custom properties are stored but never read when drawing, so they change nothing in this
        /// stub.
        /// </summary>
        public void SetCustomProperty(string name, string propertyValue) => customProperties[name] = propertyValue;
    }
}
