// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's copy is not implemented).
// It holds only what MiriRio calls: here, chart areas, their positions and their cursors.

using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea : ChartNamedElement
    {
        private Color backColor = Color.Empty;

        public ChartArea()
        {
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
            CursorX = new Cursor(AxisX);
            CursorY = new Cursor(AxisY);
            Position = new ElementPosition(this);
            InnerPlotPosition = new ElementPosition(this);
            AlignWithChartArea = "";
        }

        public ChartArea(string name)
            : this()
        {
            Name = name;
        }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Cursor CursorX { get; private set; }
        public Cursor CursorY { get; private set; }

        /// <summary>Place of the area in percent of the chart.</summary>
        public ElementPosition Position { get; private set; }

        /// <summary>Place of the plotting rectangle in percent of the area.</summary>
        public ElementPosition InnerPlotPosition { get; private set; }

        public Color BackColor { get { return backColor; } set { backColor = value; Invalidate(); } }
        public Color BackSecondaryColor { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public string AlignWithChartArea { get; set; }
        public AreaAlignmentOrientations AlignmentOrientation { get; set; } = AreaAlignmentOrientations.Vertical;
        public AreaAlignmentStyles AlignmentStyle { get; set; } = AreaAlignmentStyles.All;

        // Set by the chart's layout: the whole area and the plotting rectangle, in pixels.
        internal RectangleF areaRect;
        internal RectangleF plotRect;
        internal bool laidOut;
        internal Dictionary<Series, double[][]> values;
        internal Dictionary<Series, int> columnSlot;
        internal int columnSlots;
        internal double columnSpacing = 1;

        /// <summary>Recomputes the automatic axis ranges and the layout now.</summary>
        public void RecalculateAxesScale()
        {
            Chart c = Chart;
            if (c != null) c.DoLayout();
        }
    }

    /// <summary>
    /// X, Y, Width and Height in percent. Setting any of them turns Auto off; while Auto is on they
    /// read what the last layout computed.
    /// </summary>
    public class ElementPosition
    {
        private readonly ChartElement owner;
        private bool auto = true;
        private float x, y, width, height;

        internal ElementPosition(ChartElement owner)
        {
            this.owner = owner;
        }

        public bool Auto { get { return auto; } set { auto = value; owner.Invalidate(); } }
        public float X { get { return x; } set { x = value; Auto = false; } }
        public float Y { get { return y; } set { y = value; Auto = false; } }
        public float Width { get { return width; } set { width = value; Auto = false; } }
        public float Height { get { return height; } set { height = value; Auto = false; } }
        public float Bottom { get { return y + height; } }

        internal void SetComputed(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>The user cursor and range selection of one axis.</summary>
    public class Cursor
    {
        private double position = double.NaN, selectionStart = double.NaN, selectionEnd = double.NaN;

        internal Cursor(Axis axis)
        {
            Axis = axis;
        }

        internal Axis Axis { get; private set; }

        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public double Interval { get; set; } = 1;
        public DateTimeIntervalType IntervalType { get; set; } = DateTimeIntervalType.Auto;
        public Color LineColor { get; set; } = Color.Red;
        public Color SelectionColor { get; set; } = Color.LightGray;
        public bool AutoScroll { get; set; } = true;

        // The axis belongs to the cursor's area, so it repaints the same chart.
        public double Position { get { return position; } set { position = value; Axis.Invalidate(); } }
        public double SelectionStart { get { return selectionStart; } set { selectionStart = value; Axis.Invalidate(); } }
        public double SelectionEnd { get { return selectionEnd; } set { selectionEnd = value; Axis.Invalidate(); } }

        /// <summary>Rounds a value to the cursor interval, in axis units.</summary>
        internal double Snap(double v)
        {
            double step = Axis.ToAxisUnits(Interval, IntervalType);
            if (step > 0 && !double.IsNaN(step) && !double.IsInfinity(step)) v = Math.Round(v / step) * step;
            return v;
        }
    }
}
