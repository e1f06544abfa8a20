// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's copy is not implemented).
// It holds only what MiriRio calls: here, axes with their view, labels, grid, strip lines and
// custom labels.

using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Axis : ChartElement
    {
        private double minimum = double.NaN, maximum = double.NaN, interval;
        private bool isReversed;

        internal Axis(ChartArea area, bool isX)
        {
            parent = area;
            IsX = isX;
            ScaleView = new AxisScaleView(this);
            LabelStyle = new LabelStyle();
            MajorGrid = new Grid();
            ScrollBar = new AxisScrollBar();
            StripLines = new StripLinesCollection(this);
            CustomLabels = new CustomLabelsCollection(this);
            Title = "";
        }

        internal bool IsX { get; private set; }

        internal ChartArea Area
        {
            get { return (ChartArea)parent; }
        }

        // Set by the chart's layout: the range from the points (or from Minimum/Maximum) and
        // whether the values are OLE automation dates.
        internal double autoMin = 0, autoMax = 1;
        internal bool isDateTime;

        /// <summary>NaN means automatic; once drawn, an automatic bound reads the computed value.</summary>
        public double Minimum
        {
            get { return double.IsNaN(minimum) && Area.laidOut ? autoMin : minimum; }
            set { minimum = value; Invalidate(); }
        }

        public double Maximum
        {
            get { return double.IsNaN(maximum) && Area.laidOut ? autoMax : maximum; }
            set { maximum = value; Invalidate(); }
        }

        internal bool IsMinimumAuto { get { return double.IsNaN(minimum); } }
        internal bool IsMaximumAuto { get { return double.IsNaN(maximum); } }
        internal double UserMinimum { get { return minimum; } }
        internal double UserMaximum { get { return maximum; } }

        /// <summary>0 or NaN means automatic.</summary>
        public double Interval { get { return interval; } set { interval = value; Invalidate(); } }
        public DateTimeIntervalType IntervalType { get; set; } = DateTimeIntervalType.Auto;
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; } = DateTimeIntervalType.Auto;
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public bool IsReversed { get { return isReversed; } set { isReversed = value; Invalidate(); } }
        public bool IsMarginVisible { get; set; } = true;
        public bool IsStartedFromZero { get; set; } = true;
        public double Crossing { get; set; } = double.NaN;
        public string Title { get; set; }
        public Color TitleForeColor { get; set; } = Color.Black;
        public Font TitleFont { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color LineColor { get; set; } = Color.Black;

        public AxisScaleView ScaleView { get; private set; }
        public LabelStyle LabelStyle { get; private set; }
        public Grid MajorGrid { get; private set; }
        public AxisScrollBar ScrollBar { get; private set; }
        public StripLinesCollection StripLines { get; private set; }
        public CustomLabelsCollection CustomLabels { get; private set; }

        internal double ViewMin
        {
            get { return ScaleView.IsZoomed ? ScaleView.Position : autoMin; }
        }

        internal double ViewMax
        {
            get { return ScaleView.IsZoomed ? ScaleView.Position + ScaleView.Size : autoMax; }
        }

        /// <summary>Pixel (chart client coordinates) of an axis value, from the last layout.</summary>
        public double ValueToPixelPosition(double axisValue)
        {
            EnsureLayout();
            RectangleF r = Area.plotRect;
            double span = ViewMax - ViewMin;
            double f = span == 0 ? 0 : (axisValue - ViewMin) / span;
            if (IsX) return isReversed ? r.Right - f * r.Width : r.Left + f * r.Width;
            return isReversed ? r.Top + f * r.Height : r.Bottom - f * r.Height;
        }

        public double PixelPositionToValue(double position)
        {
            EnsureLayout();
            RectangleF r = Area.plotRect;
            double f;
            if (IsX) f = r.Width == 0 ? 0 : (isReversed ? r.Right - position : position - r.Left) / r.Width;
            else f = r.Height == 0 ? 0 : (isReversed ? position - r.Top : r.Bottom - position) / r.Height;
            return ViewMin + f * (ViewMax - ViewMin);
        }

        private void EnsureLayout()
        {
            if (!Area.laidOut && Chart != null) Chart.DoLayout();
        }

        /// <summary>Converts an interval to axis units: time units become days on a date axis.</summary>
        internal double ToAxisUnits(double value, DateTimeIntervalType type)
        {
            if (!isDateTime) return value;
            switch (type)
            {
                case DateTimeIntervalType.Milliseconds: return value / 86400000.0;
                case DateTimeIntervalType.Seconds: return value / 86400.0;
                case DateTimeIntervalType.Minutes: return value / 1440.0;
                // Hours and all longer types pass through unchanged in this stub, so they count as
                // days. The real date axis converts them to their own length.
                default: return value;
            }
        }

        /// <summary>Grid and label positions within the current view.</summary>
        internal List<double> Ticks()
        {
            List<double> ticks = new List<double>();
            double min = ViewMin, max = ViewMax;
            if (double.IsNaN(min) || double.IsNaN(max) || max <= min) return ticks;
            double step = (interval > 0 && !double.IsNaN(interval)) ? ToAxisUnits(interval, IntervalType) : 0;
            if (!(step > 0) || (max - min) / step > 200) step = AutoInterval(max - min);
            double offset = ToAxisUnits(IntervalOffset, IntervalOffsetType == DateTimeIntervalType.Auto ? IntervalType : IntervalOffsetType);
            double first = Math.Ceiling((min - offset) / step - 1e-9) * step + offset;
            for (double v = first; v <= max + step * 1e-9 && ticks.Count < 500; v += step) ticks.Add(v);
            return ticks;
        }

        /// <summary>A round step giving about five intervals over the range.</summary>
        internal double AutoInterval(double range)
        {
            if (!(range > 0)) return 1;
            if (isDateTime && range < 2)
            {
                double[] steps = { 1 / 86400.0, 2 / 86400.0, 5 / 86400.0, 10 / 86400.0, 15 / 86400.0, 30 / 86400.0,
                                   1 / 1440.0, 2 / 1440.0, 5 / 1440.0, 10 / 1440.0, 15 / 1440.0, 30 / 1440.0,
                                   1 / 24.0, 2 / 24.0, 3 / 24.0, 6 / 24.0, 12 / 24.0, 1 };
                foreach (double s in steps)
                    if (range / s <= 6) return s;
                return 1;
            }
            double raw = range / 5;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double n = raw / mag;
            return (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * mag;
        }

        internal string FormatValue(double v)
        {
            string format = LabelStyle.Format ?? "";
            try
            {
                if (isDateTime)
                {
                    if (format.Length == 0) format = (ViewMax - ViewMin) < 2 ? "HH:mm:ss" : "d";
                    return DateTime.FromOADate(v).ToString(format);
                }
                return Math.Round(v, 10).ToString(format);
            }
            catch (Exception)
            {
                return v.ToString();
            }
        }
    }

    /// <summary>The zoomed part of an axis: Position and Size in axis units, NaN when not zoomed.</summary>
    public class AxisScaleView
    {
        private readonly Axis axis;
        private readonly Stack<double[]> history = new Stack<double[]>();
        private double position = double.NaN, size = double.NaN;

        internal AxisScaleView(Axis axis)
        {
            this.axis = axis;
        }

        public bool Zoomable { get; set; } = true;
        public double MinSize { get; set; } = double.NaN;
        public DateTimeIntervalType MinSizeType { get; set; } = DateTimeIntervalType.Auto;
        public double SmallScrollSize { get; set; } = double.NaN;
        public DateTimeIntervalType SmallScrollSizeType { get; set; } = DateTimeIntervalType.Auto;
        public double SmallScrollMinSize { get; set; } = 1;
        public DateTimeIntervalType SmallScrollMinSizeType { get; set; } = DateTimeIntervalType.Auto;

        public double Position { get { return position; } set { position = value; axis.Invalidate(); } }
        public double Size { get { return size; } set { size = value; axis.Invalidate(); } }

        public bool IsZoomed
        {
            get { return !double.IsNaN(position) && !double.IsNaN(size) && size > 0; }
        }

        public double ViewMinimum { get { return axis.ViewMin; } }
        public double ViewMaximum { get { return axis.ViewMax; } }

        /// <summary>Shows viewStart..viewEnd; the previous view is kept for ZoomReset.</summary>
        public void Zoom(double viewStart, double viewEnd)
        {
            history.Push(new double[] { position, size });
            position = Math.Min(viewStart, viewEnd);
            size = Math.Abs(viewEnd - viewStart);
            axis.Invalidate();
        }

        /// <summary>Goes back one zoom level.</summary>
        public void ZoomReset()
        {
            if (history.Count > 0)
            {
                double[] last = history.Pop();
                position = last[0];
                size = last[1];
            }
            else
            {
                position = double.NaN;
                size = double.NaN;
            }
            axis.Invalidate();
        }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
        public string Format { get; set; } = "";
        public Color ForeColor { get; set; } = Color.Black;
        public double IntervalOffset { get; set; }
        public bool IsEndLabelVisible { get; set; } = true;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    public class AxisScrollBar
    {
        public bool Enabled { get; set; } = true;
        public Color BackColor { get; set; } = Color.White;
        public Color ButtonColor { get; set; } = Color.LightGray;
        public bool IsPositionedInside { get; set; } = true;
    }

    /// <summary>A band across the plot from IntervalOffset to IntervalOffset + StripWidth.</summary>
    public class StripLine : ChartElement
    {
        public double IntervalOffset { get; set; }
        public double StripWidth { get; set; }
        public DateTimeIntervalType StripWidthType { get; set; } = DateTimeIntervalType.Auto;
        public Color BackColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
    }

    /// <summary>Text shown on an axis between FromPosition and ToPosition.</summary>
    public class CustomLabel : ChartElement
    {
        public CustomLabel()
        {
            Text = "";
        }

        /// <summary>The label row and mark style are not kept: nothing reads them.</summary>
        public CustomLabel(double fromPosition, double toPosition, string text, int labelRow, LabelMarkStyle markStyle)
        {
            FromPosition = fromPosition;
            ToPosition = toPosition;
            Text = text;
        }

        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public string Text { get; set; }
    }
}
