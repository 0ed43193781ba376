// Stand-in for System.Windows.Forms.DataVisualization.Charting, built only where the framework's own
// assembly is missing (Mono's is empty). It holds just the members that EleCon calls and draws plainly:
// the title, the axis titles, each series as a line (an Area series filled) on its own Y scale, empty
// points left out, and the X axis's two ends labelled with LabelStyle.Format.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line, Area }
    public enum MarkerStyle { None, Star4 }
    public enum ChartDashStyle { Dash }
    public enum ChartValueType { DateTime }
    public enum AxisType { Primary, Secondary }
    public enum IntervalAutoMode { VariableCount }
    public enum DateTimeIntervalType { Minutes }

    public class Chart : Control, ISupportInitialize
    {
        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public Collection<Legend> Legends { get; } = new Collection<Legend>();
        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();
        public TitleCollection Titles { get; } = new TitleCollection();
        public PrintingManager Printing { get; }

        public Chart()
        {
            Printing = new PrintingManager(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            // Only adding or removing a whole series repaints here. Points added to an existing
            // series do not invalidate the control, unlike the library's chart, which repaints
            // when its points change.
            Series.CollectionChanged += (s, e) => Invalidate();
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle, false);
        }

        internal void Draw(Graphics g, Rectangle bounds, bool printing)
        {
            // Mono's printer graphics scales the positions of DrawString, so printed text is drawn
            // as outlines, with the size in hundredths of an inch.
            void Text(string text, Font textFont, float x, float y, StringAlignment alignment = StringAlignment.Near)
            {
                using (StringFormat format = new StringFormat { Alignment = alignment })
                {
                    if (!printing)
                    {
                        g.DrawString(text, textFont, Brushes.Black, x, y, format);
                        return;
                    }
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        path.AddString(text, textFont.FontFamily, (int)textFont.Style, textFont.SizeInPoints * 100 / 72, new PointF(x, y), format);
                        g.FillPath(Brushes.Black, path);
                    }
                }
            }

            using (Font font = new Font(Font.FontFamily, 9))
            {
                float top = bounds.Top + 4;
                foreach (Title title in Titles)
                {
                    Text(title.Text, font, bounds.Left + 4, top);
                    top += font.Height;
                }
                ChartArea area = ChartAreas.FirstOrDefault();
                if (area == null)
                {
                    return;
                }
                RectangleF plot = RectangleF.FromLTRB(bounds.Left + 60, top + 10, bounds.Right - 60, bounds.Bottom - 70);
                if (plot.Width <= 0 || plot.Height <= 0)
                {
                    return;
                }
                g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);

                DataPoint[] all = Series.SelectMany(s => s.Points).Where(p => !p.IsEmpty).ToArray();
                double xMin = double.IsNaN(area.AxisX.Minimum) ? (all.Length > 0 ? all.Min(p => p.XValue) : 0) : area.AxisX.Minimum;
                double xMax = double.IsNaN(area.AxisX.Maximum) ? (all.Length > 0 ? all.Max(p => p.XValue) : 1) : area.AxisX.Maximum;
                if (xMax <= xMin)
                {
                    xMax = xMin + 1;
                }
                foreach (AxisType axisType in new[] { AxisType.Primary, AxisType.Secondary })
                {
                    Series[] onAxis = Series.Where(s => s.YAxisType == axisType).ToArray();
                    double[] ys = onAxis.SelectMany(s => s.Points).Where(p => !p.IsEmpty).Select(p => p.YValues[0]).ToArray();
                    if (ys.Length == 0)
                    {
                        continue;
                    }
                    double yMin = Math.Min(0, ys.Min());
                    double yMax = ys.Max() > yMin ? ys.Max() : yMin + 1;
                    foreach (Series series in onAxis)
                    {
                        PointF[] line = series.Points.Where(p => !p.IsEmpty).Select(p => new PointF(
                            plot.Left + (float)((p.XValue - xMin) / (xMax - xMin) * plot.Width),
                            plot.Bottom - (float)((p.YValues[0] - yMin) / (yMax - yMin) * plot.Height))).ToArray();
                        if (line.Length < 2)
                        {
                            continue;
                        }
                        if (series.ChartType == SeriesChartType.Area)
                        {
                            PointF[] polygon = line.Concat(new[] { new PointF(line.Last().X, plot.Bottom), new PointF(line[0].X, plot.Bottom) }).ToArray();
                            using (Brush brush = new SolidBrush(series.Color))
                            {
                                g.FillPolygon(brush, polygon);
                            }
                        }
                        using (Pen pen = new Pen(series.BorderColor.IsEmpty ? series.Color : series.BorderColor))
                        {
                            g.DrawLines(pen, line);
                        }
                    }
                    float yLabelX = axisType == AxisType.Primary ? bounds.Left + 4 : plot.Right + 4;
                    if (axisType == AxisType.Primary)
                    {
                        Text(area.AxisY.Title, area.AxisY.TitleFont ?? font, yLabelX, plot.Top);
                    }
                    Text(yMax.ToString("0.###"), font, yLabelX, plot.Top + font.Height * 2);
                    Text(yMin.ToString("0.###"), font, yLabelX, plot.Bottom - font.Height);
                }
                string format = area.AxisX.LabelStyle.Format;
                Text(DateTime.FromOADate(xMin).ToString(format), font, plot.Left, plot.Bottom + 2);
                Text(DateTime.FromOADate(xMax).ToString(format), font, plot.Right, plot.Bottom + 2, StringAlignment.Far);
                Text(area.AxisX.Title, area.AxisX.TitleFont ?? font, plot.Left + plot.Width / 2, plot.Bottom + 2, StringAlignment.Center);
            }
        }
    }

    public class PrintingManager
    {
        private readonly Chart chart;

        public PrintingManager(Chart chart)
        {
            this.chart = chart;
        }

        public void PrintPaint(Graphics graphics, Rectangle position)
        {
            chart.Draw(graphics, position, true);
        }
    }

    public class Title
    {
        public string Text { get; set; }
    }

    public class TitleCollection : Collection<Title>
    {
        public Title Add(string text)
        {
            Title title = new Title { Text = text };
            Add(title);
            return title;
        }
    }

    public class Legend
    {
        public string Name { get; set; }
        /// <summary>
        /// Legends are kept but Draw never paints one, whereas the library draws every enabled
        /// legend.
        /// </summary>
        public bool Enabled { get; set; } = true;
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        /// <summary>
        /// Null until set, unlike the library, whose axes start with a default title font; Draw
        /// then falls back to its own 9-point font.
        /// </summary>
        public Font TitleFont { get; set; }
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public bool IsLabelAutoFit { get; set; } = true;
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public double IntervalOffset { get; set; }
        /// <summary>
        /// Grid settings are stored but no grid lines are drawn, while the library draws major grid
        /// lines by default.
        /// </summary>
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class DataPointCustomProperties
    {
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
    }

    public class Series : DataPointCustomProperties
    {
        public Series(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        /// <summary>
        /// Defaults to Line here, the enum's first value, whereas a new library Series starts as
        /// Column.
        /// </summary>
        public SeriesChartType ChartType { get; set; }
        /// <summary>
        /// Markers are stored but never drawn in this stub, unlike the library, which draws them at
        /// MarkerSize.
        /// </summary>
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; }
        public ChartValueType XValueType { get; set; }
        public AxisType YAxisType { get; set; }
        public DataPointCustomProperties EmptyPointStyle { get; } = new DataPointCustomProperties();
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public bool IsEmpty { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public int AddXY(object xValue, object yValue)
        {
            double x = xValue is DateTime ? ((DateTime)xValue).ToOADate() : Convert.ToDouble(xValue);
            Add(new DataPoint { XValue = x, YValues = new[] { Convert.ToDouble(yValue) } });
            return Count - 1;
        }
    }
}
